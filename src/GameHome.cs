using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System;

public class GameHome : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;		// Instance variable for integrating the G.A Analytics
	Text TotalHintRemain;

	Text LevelPackCompleted;
	public Text Score;
	public GameObject hintsPanel;
    public GameObject ads_prefab;
    public GameObject initializestore;

	string message;
	/// <summary>
	/// Static, so the ads prefab is created only on the first home visit in each app run.
	/// </summary>
	public static bool ad_load = true;
	public static string amazon = "amzn://apps/android?p=";
    public static string google = "market://details?id=";

	// Use this for initialization
	void Start () {

        // The store object is created once per run and kept by StoreInitializeScript across scene
        // loads, so returning home does not create a second one.
        if (StringValues.store_gameobject_initialized == false)       // Condition to check the second time comming towards the home
        {

            GameObject obj = Instantiate(initializestore, Vector3.zero, Quaternion.identity) as GameObject;
            obj.name = "InitializeStore";
            StringValues.store_gameobject_initialized = true;

        }
        Score.text = StringValues.Score + string.Empty;

        if (ad_load)
        {

            ad_load = false;
            Instantiate(ads_prefab);
        }

        // Google analytics logging the no of times the player visits the home
        googleAnalytics.LogScreen(new AppViewHitBuilder()
            .SetScreenName("GameHome")
            .SetCustomDimension(1, "GameHome"));

    }


	void LateUpdate(){

        TotalHintRemain.text = StringValues.TotalHintRemain + string.Empty;

        // Faded buttons mark rewards that were already claimed; the flags are read every frame, so
        // changes made from coroutines show up right away.
        if (StringValues.FBShareDone == 0)
        {

            FBShareCanvas.alpha = 1.0f;
        }
        else
        {

            FBShareCanvas.alpha = 0.5f;
        }

        if (StringValues.RateAppDone == 0)
        {

            RateUsCanvas.alpha = 1.0f;
        }
        else
        {

            RateUsCanvas.alpha = 0.5f;
        }

        if (StringValues.TwitterShareDone == 0)
        {

            TwitterShareCanvas.alpha = 1.0f;
        }
        else
        {

            TwitterShareCanvas.alpha = 0.5f;
        }
 	}

	void Awake(){

		StringValues.LoadData ();

        // Text component assingment to set the details of the player
		TotalHintRemain = GameObject.Find ("TotalHintRemain").GetComponent<Text> ();
		TotalHintRemain.text = StringValues.TotalHintRemain + string.Empty;
	}

	// Update is called once per frame
	void Update () {

		// Back closes the hints panel if it is open; otherwise it quits the app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(!hintsPanel.activeSelf){
				Application.Quit();
			}else{
				hintsPanel.SetActive(false);
			}
		}
	}

	public void PlayGame(){
		Application.LoadLevel (2);
	}

	public void GetMoreHint(){
		hintsPanel.SetActive (true);
	}
	
	public void Settings(){
		Application.LoadLevel (1);
	}

    // To open the in-app purchase store
	public void OpenStore(){
		hintsPanel.SetActive (true);
	}

	public void hideStore(){
		hintsPanel.SetActive (false);
	}

    // Function to open the store
	public void StoreClick()
	{
		Application.LoadLevel ("PurchaseStore");
	}


    /// <summary>
    /// 
    /// Facebook share functions
    /// 
    /// </summary>
	
    public Texture2D texture;

    [SerializeField]
    CanvasGroup FBShareCanvas;
    [SerializeField]
    CanvasGroup TwitterShareCanvas;
    [SerializeField]
    CanvasGroup RateUsCanvas;
    [SerializeField]
    Sprite Spr;

    int fb_clicked = 0;
    int rate_clicked = 0;

    /// <summary>
    /// Set by OnApplicationPause when the opened store or page moves the app into the background;
    /// the open coroutines read it to decide whether to try a fallback URL.
    /// </summary>
    bool leftApp;
    bool isconnected;
    public CanvasGroup panel;

    // Coroutine to show the warning of no internet
    IEnumerator warning1(){

        panel.alpha = 1;
        yield return new WaitForSeconds (2);
        panel.alpha = 0;
    }

    /// <summary>
    /// Event to perform when the facebook screen is left.
    /// </summary>
    void OnApplicationPause()
    {
        leftApp = true;
    }

    /// <summary>
    /// Event to open the facebook Android app to like the game.
    /// </summary>
    public void FBLike()
    {
        string url = "http://www.google.com";      // URL to check for network prompt
        WWW www = new WWW(url);                       // Initializing the www object with the url
        // Coroutine to check for the network
        StartCoroutine(WaitForRequest1(www, 1));

        googleAnalytics.LogEvent(new EventHitBuilder()         // google analytics is used to increment the liked event on click
        .SetEventCategory("ButtonClick")
        .SetEventAction("LikeUs"));
    }

    /// <summary>
    /// Event to open the facebook page of the game.
    /// </summary>
    public void fb()
    {
        Application.OpenURL(StringValues.facebook);
        googleAnalytics.LogEvent(new EventHitBuilder()
        .SetEventCategory("ButtonClick")
        .SetEventAction("LikeUs"));
    }

    /// <summary>
    /// Event to reward the player for sharing the game.
    /// </summary>
    public void clickedShare()
    {
        if (StringValues.FBShareDone == 0)
        {
            StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5;
            StringValues.FBShareDone = 1;
            FBShareCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
    }

    /// <summary>
    /// Event to go back to the previous page.
    /// </summary>
    public void GoBack(){

        Application.LoadLevel ("HomeScene");		// Loading the previous scene
    }

    public void clickedBack(){

        Application.LoadLevel ("Home");
    }

    /// <summary>
    /// Event to open the Android application store to rate the game.
    /// </summary>
    public void RateUs(){
		string url = "http://www.google.com";						// URL to check for network prompt
		WWW www = new WWW (url);									// Initializing the www object with the url
																	// Coroutine to check for the network
		StartCoroutine (WaitForRequest1 (www, 0));
		
		googleAnalytics.LogEvent (new EventHitBuilder()				// google analytics is used to increment the rate us event.
		                          .SetEventCategory("ButtonClick")
		                          .SetEventAction("RateUs"));
		
		if (StringValues.RateAppDone == 0) {						// condition to check the rate us finished or not
			
			StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5;						// incrementing the hints reward
			StringValues.RateAppDone = 1;
			RateUsCanvas.alpha = 0.5f;
			StringValues.SaveData ();
		}
	}

    /// <summary>
    /// 
    /// Function to implement the android functionality of opening the AppStore based on clickevent.
    /// 
    /// </summary>
    /// <returns>void</returns>
    public void rate()
    {

        Application.OpenURL(amazon + Application.bundleIdentifier);      // Opening the amazon store to download the game
        googleAnalytics.LogEvent(new EventHitBuilder()
        .SetEventCategory("ButtonClick")
        .SetEventAction("RateUs"));
    }

	// Url approach to share on Facebook
	public void FBShareApplication(){

		// The reward is paid before the page is opened, whether or not the player actually shares.
		if(StringValues.FBShareDone == 0){

			StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5; 
			StringValues.FBShareDone = 1;
			FBShareCanvas.alpha = 0.5f;
			StringValues.SaveData();
		}

		// If the Facebook app package is installed, the app link is used; otherwise the web link
		// is opened.
		if (CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana")){
			
			Application.OpenURL (StringValues.fb);
			
		} else if(!CheckFacebookAppInstall.checkPackageAppIsPresent("com.facebook.katana")){
			
			Application.OpenURL (StringValues.facebook);
			
		}

	}

    // Share the game image
    public void Share()
    {
        ShareImage(texture);
        googleAnalytics.LogEvent(new EventHitBuilder()
        .SetEventCategory("ButtonClick")
        .SetEventAction("ShareUs"));
    }

   
    // Coroutine to check the network connection is there or not
    IEnumerator WaitForRequest1(WWW www, int i)
    {

        yield return www;           // Wait for the given delay time.

        if (www.error == null)              // Condition to check the erroe related the network connection.
        {
            // no error
            isconnected = true;
            Debug.LogWarning("T");
            if (i == 0)
            {
                if (rate_clicked == 0)                                     // Condition to check the click is registered or not
                {

                    StartCoroutine(OpenRateUsPage());                    // Starting the coroutine to open the store rating page
                    rate_clicked = 1;                                       // setting the clicked to 1

                }

            }

            else
            {

                if (fb_clicked == 0)
                {

                    StartCoroutine(OpenFacebookPage());
                    fb_clicked = 1;

                }

            }

        }
        else
        {

            isconnected = false;
            Debug.LogWarning("F");
            StartCoroutine(warning1());
        }
    }
    // Coroutine to open the Amazon application in the android platform.
    IEnumerator OpenAmazonePage()
    {

        leftApp = false;
        Application.OpenURL(amazon + Application.bundleIdentifier);    // Opening the amazon access network URL
        yield return new WaitForSeconds(0.5f);                                  // waiting to finish the task

        if (leftApp)                                                            // Condition to check the click has already left fo
        {

            leftApp = false;

        }
        else
        {

            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);          // Opening the amazon access network URL

        }
        //Coroutine to check the next task is done or not using the IEnumerator done
        if (!StringValues.test)
        {

            StartCoroutine(done(0));                        // Starting coroutine to check the work is finished or not

        }
        rate_clicked = 0;                                                           // setting the rate clicked to 0.

    }

    // Coroutine to open the Google Play rating page in the android platform.
    IEnumerator OpenRateUsPage()
    {

        leftApp = false;
        Application.OpenURL(google + Application.bundleIdentifier);
        yield return new WaitForSeconds(0.5f);

        if (leftApp)
        {

            leftApp = false;
            if (!StringValues.test)
            {
                StartCoroutine(done(0));
            }

        }
        else
        {

            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
            if (!StringValues.test)
            {
                StartCoroutine(done(0));
            }

        }
        rate_clicked = 0;
    }

    /// <summary>
    /// 
    /// Function to open the facebook application in the android platform.
    /// 
    /// </summary>
    /// <returns>IEnumerator</returns>
    IEnumerator OpenFacebookPage()
    {

        leftApp = false;
        Application.OpenURL(StringValues.fb);                                  // Opening the fb page of the app
        yield return new WaitForSeconds(0.5f);                                    // waiting to finish the task

        if (leftApp)                                                              // Condition to check the click has already left for
        {

            leftApp = false;

        }
        else
        {

            Application.OpenURL(StringValues.facebook);                                // Opening the facebook link

        }
        //Coroutine to check the next task is done or not using the IEnumerator done
        if (!StringValues.test)
        {

            StartCoroutine(done(1));                       // Starting coroutine to check the work is finished or not

        }
        fb_clicked = 0;                                                                       // setting the fb facebook page clicked to 0
    }


    /// <summary>
    /// 
    /// Coroutine to check wheather the registering of the 
    /// rate us changed the share status and that the user downloaded the app.
    /// 
    /// </summary>
    /// <returns>IEnumerator</returns>
    /// <param name="i">Rate us share.</param>
    IEnumerator done(int i)
    {

        yield return new WaitForSeconds(2);                                                 // Waiting for 2 sec for the download

        if (i == 0)
        {
            print("rate");
            if (StringValues.RateAppDone == 0)
            {
                StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5;                                                  // incrementing the hints reward
                StringValues.RateAppDone = 1;                                      // changing the share flag to 1
                RateUsCanvas.alpha = 0.5f;                                                // changing the rate us canvas alpha value
                StringValues.SaveData();                                                              // Save the changed data
            }

        }
        else if (i == 1)
        {
            print("like");
            if (StringValues.FBShareDone == 0)
            {
                StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5;                                                  // incrementing the hints reward
                StringValues.FBShareDone = 1;                                  // changing the share flag to 1

                print(StringValues.FBShareDone);
                FBShareCanvas.alpha = 0.5f;                                               // changing the facebook share canvas alpha value
                StringValues.SaveData();                                                              // Save the changed data
            }
        }

    }

    // Android configuration for the Twitter.
    public void ShareImage(Texture2D texture)
	{
		// The message string have been given in the details message for posting on the twitter
		string twitterUrl = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
		print("called");
		message = "I have got " + StringValues.Score + " Points. Let's see if you could beat mine. ";
		try{
			// The image is written to a timestamped file in persistent data, and the share intent
			// refers to it with a file URI.
			byte[] bytes = texture.EncodeToPNG();
			string path = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+ ".png");
			File.WriteAllBytes( path, bytes);
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" +path);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),string.Empty +  message +"\n"+twitterUrl);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),"SUBJECT");
			// This second setType overrides the earlier "text/plain" one, so the intent is sent
			// with the image type.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		catch{
		}finally{

			if(!StringValues.test && StringValues.TwitterShareDone == 0){
				print("share");
				StringValues.TotalHintRemain = StringValues.TotalHintRemain + 5; 
				StringValues.TwitterShareDone = 1;
				TwitterShareCanvas.alpha = 0.5f;
				StringValues.SaveData();
			}
		}
		
	}
}                   
