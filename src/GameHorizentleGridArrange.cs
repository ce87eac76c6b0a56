/*
 * Keeps this UI element flat by forcing its local z position back to zero every frame, while x and
 * y stay as they are.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameHorizentleGridArrange : MonoBehaviour {
	private Text text;
	string wordGrouping=string.Empty;
	string ButtonsInGame="ButtonInGame";

	void Awake(){
		
	}

	void Update () {
		Vector3 pos = GetComponent<RectTransform> ().localPosition;
		pos.z=0;
		GetComponent<RectTransform> ().localPosition = pos;
	}
}
