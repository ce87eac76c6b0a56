/*
 * Shows the application's product name in this object's Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class appNameSet : MonoBehaviour {

	
	void Start () {
        
        GetComponent<Text>().text = Application.productName;


	}

	void Update () {

	}
	
	
}
