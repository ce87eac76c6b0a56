using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour {

	private int LanguageSelected ;
	public Image SoundBtnImage;
    [SerializeField]
    Text Sound_Button_Text;
    public Sprite[] SoundSprite;
	private int BackScene;

	string[] Language = new string[]{"Deutsch","English","Espanol","Français","Italiano","Norsk","Português","Türk","русский"};

	GameObject HowToPlayPanel;
	GameObject SelectLanguagePanel;
	Text LanguageSelected_Text;
	public Text[] LanguageSelectColor;

	Vector4 color1 = new Vector4 (0f,0f,0f,1f);
	Vector4 color2 = new Vector4 (1f, 0f, 0f, 1f);

	// Use this for initialization
	void Awake () {
		
		//Assigning the variable values such as color, language etc.
		changeLanguageTextColor (StringValues.Language);
		LanguageSelected = StringValues.Language;
		HowToPlayPanel = GameObject.Find ("HowToPlayPanel");
		SelectLanguagePanel = GameObject.Find ("LanguagePanelMain");
		LanguageSelected_Text = GameObject.Find ("LanguageSelected").GetComponent<Text>();

		for (int a =0; a< LanguageSelectColor.Length; a++) {
			
			LanguageSelectColor [a].color = color1;
		}


		// StringValues.Language indexes both LanguageSelectColor and the Language names, so it
		// must stay within both arrays, which hold nine entries here.
		LanguageSelectColor[StringValues.Language].color = color2;
		HowToPlayPanel.SetActive (false);

		SelectLanguagePanel.SetActive (false);

		if(StringValues.SoundEnable){

			SoundBtnImage.sprite = SoundSprite[0];
			Sound_Button_Text.text = "Sound On";

		}else {

			SoundBtnImage.sprite = SoundSprite[1];
			Sound_Button_Text.text = "Sound Off";

		}

		LanguageSelected_Text.text = Language [StringValues.Language];
		

	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
	}

    public void GameSound()
    {

        StringValues.SoundEnable = !StringValues.SoundEnable;           // Enabling and disabling the player sount

        if (StringValues.SoundEnable)
        {
            SoundBtnImage.sprite = SoundSprite[0];
            Sound_Button_Text.text = "Sound On";                            // Changing the text based on the sound enable and disable

        }
        else {
            SoundBtnImage.sprite = SoundSprite[1];
            Sound_Button_Text.text = "Sound Off";
        }
    }

    // To change the game language
	public void SelectGameLanguage(){
		LanguageSelected_Text.text = Language [StringValues.Language];
		SelectLanguagePanel.SetActive (true);
	}

	 // function to display the help.
    public void HowToPlay(){
		
		HowToPlayPanel.SetActive (true);
		
	}

    //To store the player progress 
    public void SynchronizeProgress()
    {
        StringValues.SaveData();
    }
        
	// function to rate the application in the app store
	public void RateUS(){

        Application.OpenURL("https://itunes.apple.com/us/app/word-crack-a-word-puzzle-game/id1039752155?ls=1&mt=8");

    }
	
	public void MoreApps(){

        Application.OpenURL(string.Empty);

    }

	public void CloseHelp(){
		HowToPlayPanel.SetActive (false);
		SelectLanguagePanel.SetActive (false);
	}

    /// <summary>
    /// To submit the selected language as the game language
    /// </summary>
	public void SubmitSelectedLanguage(){

		StringValues.Language = LanguageSelected;
        SelectLanguagePanel.SetActive(false);
		LanguageSelected_Text.text = Language [StringValues.Language];

	}

	/// <summary>
	/// Only highlights the chosen language; StringValues.Language does not change until
	/// SubmitSelectedLanguage is called.
	/// </summary>
	public void LanguagePanelSelectLanguage(int select){

		LanguageSelected = select;
		changeLanguageTextColor (select);

	}

    //Highlight the selection of the language by changing the color to red
	void changeLanguageTextColor(int value){
		for (int a =0; a< LanguageSelectColor.Length; a++) {

			LanguageSelectColor[a].color = color1;

		}

		LanguageSelectColor [value].color = color2;
	}

	public void BackToHome(){
        // BackScene is never assigned here, so it stays 0 and this loads scene 0.
        Application.LoadLevel(BackScene);
	}
}
