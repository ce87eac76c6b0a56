/*
 * Shows the level pack title and number, fades the header out while the shared static
 * ButtonClicked is set and back in otherwise, and mirrors the letters being entered each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCanvas : MonoBehaviour {
	[SerializeField]
	Text LevelPackName;
	[SerializeField]
	Text ReadLeter;
	public static bool ButtonClicked = false;
	public GameObject TopHeader;

	// Use this for initialization
	void Start () {
		TopHeader.GetComponent<CanvasGroup> ().alpha = 1;
		ButtonClicked = false;
		if (LevelPackName) {
			// CurrentLevel is shown plus one, so level 0 reads as 1.
			LevelPackName.text = StringValues.CurretLevelPackTitle + " - " + (StringValues.CurrentLevel + 1);
		}


	}

	// Update is called once per frame
	void Update () {

		if (ButtonClicked) {
			float alpha = TopHeader.GetComponent<CanvasGroup> ().alpha;
			// At 0.075 per frame, a full fade from 1 to 0 takes 14 frames.
			alpha = alpha - 0.075f;
			alpha = Mathf.Clamp (alpha, 0, 1);
			TopHeader.GetComponent<CanvasGroup> ().alpha = alpha;
		} else {
			float alpha = TopHeader.GetComponent<CanvasGroup> ().alpha;
			alpha = alpha + 0.075f;
			alpha = Mathf.Clamp (alpha, 0, 1);
			TopHeader.GetComponent<CanvasGroup> ().alpha = alpha;
		}
		if(ReadLeter){
			ReadLeter.text = StringComparison.ReadString;
		}
	}

	public void GoBack(){
		Application.LoadLevel (3);
	}
}
