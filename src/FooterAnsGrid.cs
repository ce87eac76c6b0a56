/*
 * When another script raises AddObject, builds one masked answer slot per expected answer, then
 * reports completion through ObjectAdded.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterAnsGrid : MonoBehaviour {

	public static bool ObjectAdded=false;
	public static bool AddObject=false;
	private string AnsPrefab="Answer";
	public void RestartCurrentLevel(){
		// Reloads the scene that is loaded now, and Awake then resets AddObject.
		Application.LoadLevel(Application.loadedLevel);
	}


	void Awake(){
		AddObject=false;

	}
	// Update is called once per frame
	void Update () {
		// Polled every frame; clearing AddObject at the end means each request builds the slots
		// only once.
		if(AddObject){
			int[] arrLength=new int[StringComparison.TotalNoOfAns];
			for(int i=0;i<arrLength.Length;i++){
				arrLength[i]=((string)StringComparison.AnsList[i]).Length;
			}

			for(int i=0;i<StringComparison.TotalNoOfAns;i++){
				string S=string.Empty;
				GameObject answerObj=Instantiate(Resources.Load(AnsPrefab),Vector3.zero,Quaternion.identity) as GameObject;
				answerObj.transform.SetParent(transform);
				Vector2 ob=answerObj.GetComponent<RectTransform>().sizeDelta;
				// Width grows 45 units per letter, so a five-letter answer gets 225 and shows
				// "*****".
				ob.x=45*arrLength[i];
				answerObj.GetComponent<RectTransform>().sizeDelta=ob;
				answerObj.transform.localScale=Vector3.one;
				for(int j=0;j<arrLength[i];j++){
					S+="*";
				}
					
				answerObj.GetComponentInChildren<Text>().text=S;
			}
			ObjectAdded=true;
			AddObject=false;
		}
	}
} 
