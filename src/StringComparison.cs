using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//
// StringComparison.cs
// Script handles the comparison of the answer given by the user to the actual 
// answer.
//
public class StringComparison : MonoBehaviour {

	// Public reference to the canvas for the in-app purchase store.
	[SerializeField]
	GameObject storecanvas;
	// Length of the last correct answer given by the user.
	public static int CorrectAnsLength;
	// Public reference to the number of the correct answer.
	public static int CorrectAnsNumber;

	public GoogleAnalyticsV3 googleAnalytics;	// Instance variable for integrating the G.A Analytics
	public Text HintRemainText;
	private int HintAnsIndex = 1;
	private int HintAnsNO;
	
	// Public reference to the sound of the app when the letters are swapped.
    public AudioClip[] SwapeSound;
	// Public reference to the sound of the app when the level is completed.
    public AudioClip[] WinSound;
	// Public reference to the sound of the app when a correct answer is unlocked.
    public AudioClip WordOkSound;
	// Public reference to the sound of the app when a wrong answer is given.
    public AudioClip WrongSound;
	
	PlaySound playSound = new PlaySound();		// Instance variable for the playSound class.

	Text[] AnsText;							// Reference to the array of text.
	int ansCompleted;			// Integer number of the correct answer completed.
	// Public reference to the answer group gameobject for the object instantiation.
	public GameObject AnsGridParrent;
	// Reference to the header gameobject.
	public GameObject HeaderPanel;
	// Reference to the button group gameobject.
	public GameObject ButtonsGropPanel;
	// Total number of answer.
	public static int TotalNoOfAns;
	// Flag for checking the correct answer.
	public static bool AnsCorrect;
	// Reference for getting the list of all the answers.
	public static ArrayList AnsList;
	public static ArrayList solvedList;
	public static string ReadString = string.Empty;		// Temp variable to read the user entered letter sequence.

	// Reference to the hint panel game object.
	public GameObject HintPanel;


	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		HintPanel.SetActive (false);
		HeaderPanel.GetComponent<Animator>().SetInteger("State",0);		// setting the animation to state 0 for the header
		AnsCorrect = false;					// setting the bool flag to false
		AnsList = new ArrayList ();				// allocating the array list
		solvedList = new ArrayList();
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		
		StoreButtonsClick.StoreCanvas = storecanvas; //referencing the store pannel
		HintRemainText.text = StringValues.TotalHintRemain + string.Empty;
		// SubData fills AnsList and solvedList in step, so index N in each refers to the same
		// answer; TotalNoOfAns must be read only after it returns.
		SubData (DownloadSQL.WordOfGame);			// calling the recursive function to get the number of answers
		TotalNoOfAns = AnsList.Count;				// setting the total number of answers
		ReadString = string.Empty;					// empty the string 

		// The answer grid is built elsewhere from this flag; AnsText stays null until
		// FooterAnsGrid reports ObjectAdded, so a comparison before that point would fail on
		// AnsText.
		FooterAnsGrid.AddObject = true;				// True to fill the answer grid with the answers of the current level.

		googleAnalytics.LogScreen (new AppViewHitBuilder ()
			.SetScreenName ("GameScene")
			.SetCustomDimension (1,"GameScene"));	// Google analytics calculate the no of time the gameplay happens
		
	}

	void Update () {

		// condition to play the sound when the letters are swapped.
		if (ButtonClick.PlaySwapeSound) {
			playSound.PlaySwapeSound (SwapeSound [Random.Range (0, SwapeSound.Length)],transform.position);
			ButtonClick.PlaySwapeSound = false;

		}

		// Only the end of the first touch triggers a comparison, so each finger lift checks the
		// letters gathered so far and then clears them.
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
				// On the touch of the letters comparison will call
				DoCompareStrings ();
			}
		}

		// The answer Text components are collected once the grid reports it was filled, so AnsText
		// index N lines up with AnsList index N only if the grid children are created in answer
		// order.
		if (FooterAnsGrid.ObjectAdded) {
			AnsText = AnsGridParrent.GetComponentsInChildren<Text> ();
			FooterAnsGrid.ObjectAdded = false;
		}

		// closing the running scene and loading the level selection page.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("SubLevelPack");
		}

	}

	/// <summary>
	/// Recursive method to calculate the number of answers for the current level.
	/// </summary>
	/// <param name="data">Data.</param>
	void SubData ( string data ){

		// Condition to check for the "," in the answer.
		if (data.IndexOf (",") != -1) {

			// it takes the answer till the comma.
			string s = data.Substring (0, data.IndexOf (","));
			print ("answers1 a" + s + "a");
			s = s.Replace (" ", string.Empty);
			print ("answers1 b" + s + "b");
			AnsList.Add (s);
			// A 0 marks the answer as unsolved; DoCompareStrings sets it to 1, and it and GetHint
			// skip answers marked 1.
			solvedList.Add (0);
			data = data.Substring (data.IndexOf (",") + 1);
			SubData (data);

		} else {
			
			// String contain only the answer.
			print ("answers2 a" + data + "a");
			string answer = data.Replace (" ", string.Empty);
			print ("answers2 b" + data + "b");
			// Add the answer to the answer list of the current level
			AnsList.Add (answer);
			solvedList.Add (0);

		}

	}

	/// <summary>
	/// Performs the comparison of the user entered letter sequence with the set of answers.
	/// </summary>

	public void DoCompareStrings(){
	
		for (int ansIndex = 0; ansIndex < AnsList.Count; ansIndex++) {
			
			//comparing the answers with the user string
			if (ReadString.Equals (AnsList [ansIndex]) && (int)solvedList[ansIndex] == 0) {

				ansCompleted++;							// incrementing the answer counter
				
				CorrectAnsNumber = ansIndex;			// setting the hint answer number to the number of correct answer
				
				solvedList[ansIndex] = 1;						// set the solved flag n the solvelist to true
				
				AnsCorrect = true;						// setting the answer correct flag to true
				
				AnsText[ansIndex].text = AnsList [ansIndex].ToString();	// add the text to the answer group an first add to the listing before this it should be shown in blank

				CorrectAnsLength = ReadString.Length;	// storing the length of the correct answer for the hints.
				
				playSound.PlayWordOKSound (WordOkSound,transform.position);					// play the correct answer sound
				
				// The level counts as complete once every answer has been matched.
				if(ansCompleted == AnsList.Count)			// Condition for checking the level is completed or not.
					StartCoroutine (LevelComplete(0.5f));	// Coroutine to delay the completion complete.
				
				break;										// break the loop after finding the correct answer.
			}else if(ansIndex == AnsList.Count-1){			// if it is last iteration then setting the correct answer flag as false
				AnsCorrect = false;								
			}
		
		}
		
		if(!AnsCorrect)			// Condition to play the wrong answer sound.
			playSound.PlayWrongSound (WrongSound,transform.position);

		// Clears the input after every check, whether it matched or not, so the next touch starts
		// a new word.
		ReadString = string.Empty;				// emptying the user entered string after the each comparison.
	}

	/// <summary>
	/// Routine to complete the level. 
	/// </summary>
	/// <returns>The complete.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator LevelComplete(float delay){	
		// Waiting for the time before the complete.
		yield return new WaitForSeconds (delay);
		// Playing the animation to show the completion panel 
		ButtonsGropPanel.GetComponent<Animator>().SetInteger("State",1);
		// Playing the animation to show the score of the completion panel.
		HeaderPanel.GetComponent<Animator>().SetInteger("State",1);
		playSound.PlayWinSound (WinSound [Random.Range (0, WinSound.Length)],transform.position);	// the sound of the completed level

		// The highest unlocked level unlocks the next one and earns the pack's points per level.
		if (StringValues.CurrentLevel == StringValues.LevelUnlocked - 1) {
			StringValues.LevelUnlocked++;
			StringValues.Score += LevelPackSelectScript.AddPoint;
			StringValues.SaveData ();
		}
			
		//additing score to the game center
		GameCenter.uploadDataToGameCenter (StringValues.Score);
            

	}

	public void GetHint(){				// function to get the hint for the player

		bool avail = false;
		
		// A hint is available while at least one answer is at least HintAnsIndex letters long;
		// this check does not look at solved answers.
		for (int a=0; a < AnsList.Count; a++) {
			
			if(HintAnsIndex <=(((string)AnsList[a]).Length)){
				
				avail = true;
				break;
			}else{
				
				avail = false;
			}
			
		}
		
		// One hint is charged only on the branch that writes letters; the recursive calls that
		// skip an answer do not charge a hint.
		if (avail && StringValues.TotalHintRemain > 0) {
			
			// Condition for the choosing the answers and setting the given hint letter to them.
			if(HintAnsNO < AnsList.Count){
				
				if(HintAnsIndex <= (((string)AnsList[HintAnsNO]).Length)&& (int)solvedList[HintAnsNO] == 0){
					//Change the total hint remain
					StringValues.TotalHintRemain--;
					
					//Save the player data
					StringValues.SaveData ();
					
					//Change the UI text
					HintRemainText.text = StringValues.TotalHintRemain + string.Empty;
					string tempAns = ((string)AnsList[HintAnsNO]).Substring (0,HintAnsIndex);
					string replace = ReturnStar (HintAnsIndex, ((string)AnsList[HintAnsNO]).Length);
					AnsText[HintAnsNO].text = tempAns + replace;
					HintAnsNO++;
					
				}else{
					HintAnsNO++;
					GetHint();
					
				}
				
			}else{
				//Variables value changed
				HintAnsNO = 0;
				HintAnsIndex++;
				GetHint();
			}
			
			//Save the no of hint use by user
			googleAnalytics.LogEvent (new EventHitBuilder()
				.SetEventCategory("Hints")
				.SetEventAction(StringValues.TotalHintRemain + string.Empty));
		} else if (StringValues.TotalHintRemain <= 0) {
			
			googleAnalytics.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("Hints")
				.SetEventAction ("HintZero"));
		}
	}

	/// <summary>
	/// Returns one "*" for each hidden letter from start up to length. For example start 1 and
	/// length 4 gives "***", and start 4 and length 4 gives an empty string.
	/// </summary>
	string ReturnStar(int start, int length){
		string str = string.Empty;
		
		for (int a = start; a < length; a++) {
			
			str += "*";
		}
		return str;
	}
	public void GoToStore()
	{
		storecanvas.SetActive (true);
	}

	public void CloseHintPanel(){
		HintPanel.SetActive (false);
	}
}
