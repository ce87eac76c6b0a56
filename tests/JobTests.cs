// One test a job of the game, run from the console player as a person would.
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Game.Start, which resets the scripts' statics and, with no folder given,
/// makes a fresh data folder, so no test depends on another's progress. Tests read live engine and
/// script statics, which is why Game.cs turns off parallel runs.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartShowsTheHomeAndMakesTheStoreAndAdsOnce ()
	{
		// Going to Settings and back shows the home twice, so the analytics screen event doubles,
		// while the store and ads start once and a single InitializeStore root remains.
		string log = Game.Start () + Game.Run ("call GameHome.Settings", "call GameSettings.BackToHome", "screen");
		Assert.Contains ("Score \"0\"", log);
		Assert.Contains ("TotalHintRemain \"10\"", log);
		Assert.Equal (1, Game.Count (log, "Soomla Inititalized Successfully"));
		Assert.Equal (1, Game.Count (log, "Ads CreateBannerView"));
		Assert.Equal (2, Game.Count (log, "Analytics screen GameHome"));
		Assert.Single (Engine.roots, root => root.name == "InitializeStore");
	}

	[Fact]
	public void HomeButtonsOpenTheScenesAndTheHintsPanel ()
	{
		Game.Start ();
		Game.Run ("call GameHome.PlayGame");
		Assert.Equal ("LevelPackSelect", Application.loadedLevelName);
		Game.Run ("key Escape", "call GameHome.Settings");
		Assert.Equal ("Settings", Application.loadedLevelName);
		Game.Run ("key Escape", "call GameHome.StoreClick");
		Assert.Equal ("PurchaseStore", Application.loadedLevelName);
		Game.Run ("call StoreScript.GoBack", "call GameHome.OpenStore");
		Assert.NotNull (GameObject.Find ("hintsPanel"));
		Game.Run ("call GameHome.hideStore");
		Assert.Null (GameObject.Find ("hintsPanel"));
		Game.Run ("call GameHome.GetMoreHint");
		Assert.NotNull (GameObject.Find ("hintsPanel"));
		Game.Run ("key Escape");
		Assert.Null (GameObject.Find ("hintsPanel"));
		// On the home with no panel open, Escape quits: the log shows Quit and Engine.quit is set.
		Assert.Contains ("Quit", Game.Run ("key Escape"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void HomeSharesAreRewardedOnceAndDimmed ()
	{
		Game.Start ();
		string log = Game.Run ("call GameHome.Share", "call GameHome.clickedShare", "call GameHome.rate", "call GameHome.fb", "screen");
		// Share leaves exactly one PNG in the data folder. The stub Texture2D encodes blank
		// pixels, so only the signature is checked.
		Assert.Equal ("PNG", Encoding (Directory.GetFiles (Game.Data, "*.png").Single ()));
		Assert.Contains ("currentActivity Call startActivity(android.content.Intent)", log);
		Assert.Contains ("OpenURL amzn://apps/android?p=com.example.wordpuzzle", log);
		Assert.Contains ("OpenURL " + StringValues.facebook, log);
		Assert.Contains ("TwitterShare alpha 0.5", log);
		Assert.Contains ("FBShare alpha 0.5", log);
		// From the 10 hints a fresh run starts with, these four calls leave 20 and dim both share
		// buttons to alpha 0.5.
		Assert.Equal (20, StringValues.TotalHintRemain);
	}

	static string Encoding (string file)
	{
		// Reads bytes 1 to 3 as ASCII; a PNG signature spells PNG there, after its first byte.
		return System.Text.Encoding.ASCII.GetString (File.ReadAllBytes (file), 1, 3);
	}

	[Fact]
	public void SettingsChangeTheSoundAndTheLanguage ()
	{
		Game.Start ();
		// Language 3 is Français. The language panel closes on submit, How to Play stays open, and
		// SynchronizeProgress writes the prefs with LevelUnlocked=1 on a new run.
		string log = Game.Run ("call GameHome.Settings", "call GameSettings.GameSound", "call GameSettings.SelectGameLanguage", "call GameSettings.LanguagePanelSelectLanguage 3", "call GameSettings.SubmitSelectedLanguage", "call GameSettings.HowToPlay", "call GameSettings.RateUS", "call GameSettings.MoreApps", "call GameSettings.SynchronizeProgress", "screen");
		Assert.False (StringValues.SoundEnable);
		Assert.Contains ("SoundText \"Sound Off\"", log);
		Assert.Equal (3, StringValues.Language);
		Assert.Contains ("LanguageSelected \"Français\"", log);
		Assert.Null (GameObject.Find ("LanguagePanelMain"));
		Assert.NotNull (GameObject.Find ("HowToPlayPanel"));
		Assert.Contains ("OpenURL https://itunes.apple.com/", log);
		Assert.Contains ("OpenURL \n", log);
		Assert.Contains ("LevelUnlocked=1", Game.Prefs ());
		Game.Run ("call GameSettings.CloseHelp", "key Escape");
		Assert.Equal ("HomeScene", Application.loadedLevelName);
		// Submitting again without a pick keeps language 3.
		Game.Run ("call GameHome.Settings", "call GameSettings.SelectGameLanguage", "call GameSettings.SubmitSelectedLanguage");
		Assert.Equal (3, StringValues.Language);
	}

	[Fact]
	public void PackSelectListsThePacksAndOpensOnlyUnlockedOnes ()
	{
		Game.Start ();
		string log = Game.Run ("call GameHome.PlayGame", "screen");
		// All 23 packs show a Point label; the first is FISH, 2x2, 80 points.
		Assert.Equal (23, Game.Count (log, "Point \""));
		Assert.Contains ("Title \"FISH\"\n        SIZE \"Size 2x2\"\n        Point \"80\"", log);
		Assert.Equal ("LevelPack23", GameObject.Find ("23").GetComponentsInChildren<UnityEngine.UI.Image> () [1].sprite.name);
		OnlyTheFirstOpens ("LevelPackSelect", "SubLevelPack");
		Game.Run ("call LvPackGridArrangement.GoBack", "call LevelPackSelectScript.BackScene");
		Assert.Equal ("HomeScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectListsThePackLevelsAndOpensOnlyUnlockedOnes ()
	{
		Game.Start ();
		string log = Game.Run ("call GameHome.PlayGame", "click 1", "screen");
		Assert.Contains ("LvPackTitle \"Fish\"", log);
		// Pack 1 has 20 levels.
		Assert.Equal (20, Game.Count (log, "Title \"Level "));
		Assert.Equal ("LevelPack1", GameObject.Find ("20").GetComponentsInChildren<UnityEngine.UI.Image> () [1].sprite.name);
		OnlyTheFirstOpens ("SubLevelPack", "GameScene");
		Game.Run ("key Escape", "key Escape");
		Assert.Equal ("LevelPackSelect", Application.loadedLevelName);
	}

	/// <summary>
	/// Button 1 is unlocked and opens the next scene; button 2 is faded and does nothing.
	/// </summary>
	static void OnlyTheFirstOpens (string scene, string opened)
	{
		// A disabled fade image marks an unlocked button. On a new run only item 1 is open, so
		// clicking 2 leaves the scene unchanged.
		Assert.False (Game.Fad ("1").enabled);
		Assert.True (Game.Fad ("2").enabled);
		Game.Run ("click 2");
		Assert.Equal (scene, Application.loadedLevelName);
		Game.Run ("click 1");
		Assert.Equal (opened, Application.loadedLevelName);
	}

	[Fact]
	public void ALevelStartsWithItsGridSlotsAndHeader ()
	{
		Game.Start ();
		string log = Game.Play (1) + Game.Run ("screen");
		// Level 1 is a 2x2 grid, read row by row as G O / U P, with two answer slots of two stars
		// each.
		Assert.Equal (new[] { "G", "O", "U", "P" }, Game.Letters ());
		Assert.Equal (2, Game.Count (log, "Text \"**\""));
		Assert.Contains ("LevelPackName \"Fish - 1\"", log);
	}

	[Fact]
	public void ARightWordFillsItsSlotAndHidesItsCells ()
	{
		Game.Start ();
		Game.Play (1);
		// Swipes name cells as row,column: 0,0 to 0,1 reads G then O, the word GO, with one swipe
		// sound per cell. Its cells leave the grid, so U and P remain. Then 1,1 to 1,0 reads PU,
		// which is wrong and leaves the grid unchanged.
		string log = Game.Run ("swipe 0,0 0,1", "screen");
		Assert.Contains ("ReadLeter \"GO\"", log);
		Assert.Equal (2, Game.Count (log, "PlayClipAtPoint Swape"));
		Assert.Contains ("PlayClipAtPoint WordOk", log);
		Assert.Contains ("Text \"GO\"", log);
		Assert.Equal (new[] { "U", "P" }, Game.Letters ());
		Assert.True (GameObject.Find ("TopHeader").GetComponent<CanvasGroup> ().alpha < 1);
		Assert.Contains ("PlayClipAtPoint Wrong", Game.Run ("swipe 1,1 1,0"));
		Assert.Equal (new[] { "U", "P" }, Game.Letters ());
	}

	[Fact]
	public void AHintShowsTheFirstLetterAndSpendsOneHint ()
	{
		Game.Start ();
		Game.Play (1);
		// The hint shows G in the first slot and drops the count from 10 to 9, on screen and in
		// the saved prefs.
		string log = Game.Run ("call StringComparison.GetHint", "screen");
		Assert.Contains ("Text \"G*\"", log);
		Assert.Contains ("HintRemainText \"9\"", log);
		Assert.Contains ("TotalHintRemain=9", Game.Prefs ());
	}

	[Fact]
	public void ACompletedLevelScoresUnlocksTheNextAndMovesOn ()
	{
		Game.Start ();
		Game.Play (1);
		// GO and then UP (1,0 to 1,1) finish level 1: score 4 is saved and reported, level 2
		// unlocks and the win sound plays once.
		string log = Game.Run ("swipe 0,0 0,1", "swipe 1,0 1,1", "wait 0.5", "screen");
		Assert.Contains ("ButtonsGropPanel image shown state 1", log);
		Assert.Contains ("HeaderPanel image shown state 1", log);
		Assert.Contains ("Score=4", Game.Prefs ());
		Assert.Contains ("LevelUnlocked=2", Game.Prefs ());
		Assert.Contains ("ReportScore WordsScore 4", log);
		Assert.Equal (1, Game.Count (log, "PlayClipAtPoint Win"));
		// Restarting after moving on replays level 2, not level 1.
		log = Game.Run ("call GameVerticalArragnge.LoadNextLevel", "call FooterAnsGrid.RestartCurrentLevel", "screen");
		Assert.Contains ("LevelPackName \"Fish - 2\"", log);
		Game.Run ("call GameCanvas.GoBack");
		Assert.Equal ("SubLevelPack", Application.loadedLevelName);
		// A fresh folder with level 18 unlocked. Its first two swipes don't win and the third
		// does, so level 18 needs three words.
		Game.Start (null, "LevelUnlocked=18");
		Game.Play (18);
		Assert.DoesNotContain ("PlayClipAtPoint Win", Game.Run ("swipe 0,0 0,1", "swipe 1,1 1,0", "wait 0.5"));
		Assert.Contains ("PlayClipAtPoint Win", Game.Run ("swipe 1,0 1,1", "wait 0.5"));
	}

	[Fact]
	public void TheGameStoreCanvasSellsHintsAndRefreshesTheCount ()
	{
		Game.Start ();
		Game.Play (1);
		// With MarketPays set, purchases succeed. The 10-hint pack lifts the count from 10 to 20,
		// shown once the store canvas is hidden.
		StoreInventory.MarketPays = true;
		Game.Run ("call StringComparison.GoToStore", "call StoreButtonsClick.Hints_10_Pack_Click");
		Assert.NotNull (GameObject.Find ("storecanvas"));
		string log = Game.Run ("call StoreButtonsClick.HideStorePannel", "screen");
		Assert.Null (GameObject.Find ("storecanvas"));
		Assert.Contains ("HintRemainText \"20\"", log);
		StringComparison game = (StringComparison)Object.FindObjectOfType (typeof(StringComparison));
		game.HintPanel.SetActive (true);
		Game.Run ("call StringComparison.CloseHintPanel");
		Assert.False (game.HintPanel.activeSelf);
	}

	[Fact]
	public void PaidPurchasesAddHintsAndRemoveTheBanner ()
	{
		Game.Start ();
		StoreInventory.MarketPays = true;
		string log = Game.Run ("call GameHome.OpenStore", "call StoreButtonsClick.Hints_10_Pack_Click", "call StoreButtonsClick.Hints_25_Pack_Click", "call StoreButtonsClick.Hints_45_Pack_Click", "call StoreButtonsClick.RemoveAds_Click");
		// 90 is the starting 10 plus the 10, 25 and 45 packs. RemoveAds is saved and hides the
		// banner.
		Assert.Equal (90, StringValues.TotalHintRemain);
		Assert.Contains ("RemoveAds=1", Game.Prefs ());
		Assert.Contains ("Ads HideBannerView", log);
		Assert.False (AdBanner.IsBannerVissible);
	}

	[Fact]
	public void ThePurchaseStoreRewardsEachShareOnce ()
	{
		Game.Start ();
		string log = Game.Run ("call GameHome.StoreClick", "call StoreScript.clickedShare", "call StoreScript.RateUs", "call StoreScript.FBShareApplication", "call StoreScript.TwitterShare", "call StoreScript.Share", "call StoreButtonsClick.ShowAdsPannel", "screen");
		// The five share calls take hints from 10 to 40, dim three buttons and write one PNG.
		Assert.Equal (40, StringValues.TotalHintRemain);
		Assert.Equal (3, Game.Count (log, "alpha 0.5"));
		Assert.Contains ("OpenURL " + StringValues.facebook, log);
		Assert.Single (Directory.GetFiles (Game.Data, "*.png"));
		Assert.NotNull (GameObject.Find ("removeadspannel"));
		Game.Run ("call StoreButtonsClick.HideAdsPannel", "call StoreScript.GoBack");
		Assert.Equal ("HomeScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheBannerShiftsTheUIAndAnInterstitialFollowsAPack ()
	{
		// With level 20 unlocked, the banner uses the Android banner id and the canvas is in state
		// 1.
		string log = Game.Start (null, "LevelUnlocked=20");
		Assert.Contains ("Ads CreateBannerView " + StringValues.AndroidBannerId, log);
		Assert.Contains ("Canvas state 1", Game.Run ("screen"));
		Game.Play (20);
		// Level 20's words run down the columns. Completing it, the last of pack 1's 20 levels,
		// shows an interstitial on the next load and unfades pack 2.
		log = Game.Run ("swipe 0,0 1,0", "swipe 0,1 1,1", "wait 0.5", "call GameVerticalArragnge.LoadNextLevel");
		Assert.Contains ("Ads ShowInterstitial " + StringValues.AndroidInterId, log);
		Assert.False (Game.Fad ("2").enabled);
	}

	[Fact]
	public void AuthoringStoresAWordWithItsQuote ()
	{
		Game.Start ();
		Assert.Contains ("Row Inseted  7", Game.Run ("call SqliteManager.SetSqliteString 7 DON'T DONT"));
		DataRow row = new SqliteDatabase ("WORDACADEMY.sqlite").ExecuteQuery ("SELECT * FROM WORDTABLE").Rows.Single ();
		Assert.Equal (7L, row ["ID"]);
		Assert.Equal ("DON'T", row ["WORD"]);
	}

	[Fact]
	public void ProgressSurvivesARestart ()
	{
		Game.Start ();
		Game.Run ("call GameHome.clickedShare");
		Game.Play (1);
		Game.Run ("swipe 0,0 0,1", "swipe 1,0 1,1", "wait 0.5");
		// Start on the same folder resets statics but keeps the prefs: score 4, 15 hints after a
		// home share, the dimmed share button, and level 2 open.
		string log = Game.Start (Game.Data) + Game.Run ("screen");
		Assert.Contains ("Score \"4\"", log);
		Assert.Contains ("TotalHintRemain \"15\"", log);
		Assert.Contains ("FBShare alpha 0.5", log);
		Assert.Contains ("LevelPackName \"Fish - 2\"", Game.Play (2) + Game.Run ("screen"));
	}

	[Fact]
	public void TheAppNameLabelShowsTheProductName ()
	{
		Assert.Contains ("AppName \"" + Application.productName + "\"", Game.Start () + Game.Run ("screen"));
	}
}
