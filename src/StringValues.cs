/*
 * Holds game-wide state in static fields shared by every scene and persists a subset of it through
 * PlayerPrefs. LoadData replaces eight fields with saved values, and SaveData writes those same
 * eight keys and flushes them. Other fields, such as CurrentLevel and Count, last only for the
 * session.
 */
using UnityEngine;

public class StringValues : MonoBehaviour {
    public static int Score;
    public static int Count;
	public static int CurrentLevel;
	public static int RemoveAds;
	/// <summary>
	/// Reward flags use 0 for unclaimed and 1 for claimed.
	/// </summary>
	public static int FBShareDone;
	public static int TwitterShareDone;
	public static int RateAppDone;
	public static int AppVersion=1;
	public static int Language=1;
	public static int LevelUnlocked=1;
	/// <summary>
	/// After LoadData with no saved value this becomes 1, not 10, because the default passed to
	/// GetInt differs from this initializer.
	/// </summary>
	public static int LevelPackUnlocked=10;
	public static int TotalHintRemain=10;
	public static bool store_gameobject_initialized=false;
	public static int CurrentLevelPack=1;
	public static int LevelsInCurrentlevelPack=10;
	public static string CurretLevelPackTitle=string.Empty;

	public static string arrangement=string.Empty;
	public static string answer=string.Empty;
	public static bool test=false;
	public static int NoAds;
	public static int NoInter;

	public static bool SoundEnable=true;
				





	public static string AndroidBannerId="ca-app-pub-0000000000000000/0000000000";
	public static string IosBannerId="ca-app-pub-0000000000000000/0000000001";

	public static string AndroidInterId="ca-app-pub-0000000000000000/0000000002";
	public static string IosInterId="ca-app-pub-0000000000000000/0000000003";


	public static string fb="fb://page/000000000000000";
	public static string facebook="https://www.facebook.com/example-page-000000000000000/";

	public static void SaveData(){

		PlayerPrefs.SetInt ("FBShareDone", FBShareDone);
		PlayerPrefs.SetInt ("RateAppDone", RateAppDone);
		PlayerPrefs.SetInt ("TwitterShareDone", TwitterShareDone);
		PlayerPrefs.SetInt ("RemoveAds", RemoveAds);
		PlayerPrefs.SetInt ("Score", StringValues.Score);
		PlayerPrefs.SetInt ("LevelUnlocked", StringValues.LevelUnlocked);
		PlayerPrefs.SetInt ("LevelPackUnlocked", StringValues.LevelPackUnlocked);
		PlayerPrefs.SetInt ("TotalHintRemain", StringValues.TotalHintRemain);
		// Save writes to disk at once instead of waiting for the application to quit.
		PlayerPrefs.Save ();


	}
	public static void LoadData(){

		FBShareDone = PlayerPrefs.GetInt ("FBShareDone",0);
		RateAppDone = PlayerPrefs.GetInt ("RateAppDone",0);
		TwitterShareDone = PlayerPrefs.GetInt ("TwitterShareDone",0);
		RemoveAds = PlayerPrefs.GetInt ("RemoveAds", 0);
		StringValues.Score = PlayerPrefs.GetInt ("Score", 0);
		StringValues.LevelUnlocked = PlayerPrefs.GetInt ("LevelUnlocked", 1);
		StringValues.LevelPackUnlocked = PlayerPrefs.GetInt ("LevelPackUnlocked", 1);
		// The default is the current value, so on first launch 10 hints stay 10, and a later load
		// without a saved key keeps whatever count the session had.
		StringValues.TotalHintRemain = PlayerPrefs.GetInt ("TotalHintRemain",TotalHintRemain);
	}

}
