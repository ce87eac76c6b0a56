/*
 * Store screen that grants ten hints once each for a Facebook share, a Twitter share and rating
 * the app. Claimed rewards are remembered in StringValues flags and persisted through SaveData,
 * and each claimed button is dimmed to half alpha, which Awake restores from saved data on load.
 * ShareImage sends a texture and a score message through an Android share intent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour {


	[SerializeField]
	private CanvasGroup FBShareCanvas;
	[SerializeField]
	private CanvasGroup TwitterShareCanvas;
	[SerializeField]
	private CanvasGroup RateUsCanvas;


	private string message;
	private int fb_clicked;

	public Texture2D texture;


	// Use this for initialization
	void Awake () {

		// Loading must come before the checks below, or the flags would hold values from earlier
		// in the session, or zero on first run, instead of saved values.
		StringValues.LoadData();

		if (StringValues.FBShareDone==0) {
			FBShareCanvas.alpha=1.0f;
		} else {
			FBShareCanvas.alpha=0.5f;
		}

		if (StringValues.RateAppDone==0) {
			RateUsCanvas.alpha=1.0f;
		} else {
			RateUsCanvas.alpha=0.5f;
		}

		if (StringValues.TwitterShareDone==0) {
			TwitterShareCanvas.alpha=1.0f;
		} else {
			TwitterShareCanvas.alpha=0.5f;
		}




	}

	public void clickedShare(){

		// clickedShare and FBShareApplication use the same FBShareDone flag, so only one of them
		// can pay the reward.
		if (StringValues.FBShareDone==0) {
			StringValues.TotalHintRemain+=10;
			StringValues.FBShareDone=1;
			FBShareCanvas.alpha=0.5f;
			StringValues.SaveData();
		}

         
		print("share butten is clicked.....");


	}

	public void Share(){
		ShareImage (texture);
	}





	public void ShareImage(Texture2D texture) { 
		string shareURL = "http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier;
		print("Share Method called");
		message = "I have got "+StringValues.Score+" Points. Let's see if you could beat mine. ";
		try {
			byte[] bytes = texture.EncodeToPNG();
			// Names the PNG after the current time, down to the second.
			string tempPath = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
			System.IO.File.WriteAllBytes(tempPath, bytes);
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + tempPath);

			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "text/plain"); 
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), string.Empty + this.message + "\n" + shareURL);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT"); 
			// The later setType call replaces the earlier one, so the intent is sent as image/png.
			intentObject.Call<AndroidJavaObject>("setType", "image/png"); 
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"); 
			currentActivity.Call("startActivity", intentObject); 
		} catch {
			
		} finally{
			// The finally block runs even when the intent fails inside the empty catch, so outside
			// test mode the Twitter reward is granted either way.
			if(StringValues.test==false){
				if (StringValues.TwitterShareDone==0) {
					print("share");
					StringValues.TotalHintRemain += 10;
					StringValues.TwitterShareDone = 1;
					TwitterShareCanvas.alpha = 0.5f;
					StringValues.SaveData ();
				}	
			}	
		}			
	}
	public void GoBack(){
		// Only leaves when the active scene is PurchaseStore; from any other scene the call does
		// nothing.
		if (Application.loadedLevelName=="PurchaseStore") {
			Application.LoadLevel ("HomeScene");
		}
	}

	public void RateUs(){
		if (StringValues.RateAppDone==0) {
			StringValues.TotalHintRemain+=10;
			StringValues.RateAppDone=1;
			RateUsCanvas.alpha=0.5f;
			StringValues.SaveData();
		}
		Application.OpenURL (GameHome.amazon + Application.bundleIdentifier);
	}

	public void FBShareApplication(){
		if (StringValues.FBShareDone==0) {
			StringValues.TotalHintRemain+=10;
			StringValues.FBShareDone=1;
			FBShareCanvas.alpha=0.5f;
			StringValues.SaveData();
		}
		// Opens the Facebook page through the app link when the app package is installed, and
		// through the web address otherwise.
		if (CheckFacebookAppInstall.checkPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL (StringValues.fb);
		} else if (!CheckFacebookAppInstall.checkPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL (StringValues.facebook);
		}

	}
	/// <summary>
	/// Pays the same one-time reward as ShareImage, but without sharing anything.
	/// </summary>
	public void TwitterShare () {
		if (StringValues.TwitterShareDone == 0) {
			StringValues.TotalHintRemain += 10;
			StringValues.TwitterShareDone = 1;
			TwitterShareCanvas.alpha = 0.5f;
			StringValues.SaveData ();
		}
	}
}
