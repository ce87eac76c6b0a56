using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A letter cell of the grid. Pressing it, or dragging onto it while pressed, adds its letter to the
/// word once per swipe. When the touch ends, StringComparison has compared the word in that frame's
/// Update, so the cells of a right word are hidden here, in LateUpdate.
/// </summary>
public class ButtonClick : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler {

	public static bool PlaySwapeSound = false;
	bool selected = false;

	public void OnPointerDown(PointerEventData eventData){
		AddLetter();
	}

	public void OnPointerEnter(PointerEventData eventData){
		if(Input.touchCount > 0){
			AddLetter();
		}
	}

	void AddLetter(){
		if(!selected){
			selected = true;
			StringComparison.ReadString += GetComponentInChildren<Text>().text;
			PlaySwapeSound = true;
		}
		GameCanvas.ButtonClicked = true;
	}

	void LateUpdate(){
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended){
			GameCanvas.ButtonClicked = false;
			if(selected && StringComparison.AnsCorrect){
				gameObject.SetActive(false);
			}
			selected = false;
		}
	}
}
