// The rules, branches and error paths that the jobs rest on.
using System;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// The cases cover both sides of the boundary between 20 and 21 and one high level. Each case
	/// expects the pack that LoadNextLevel records for the given unlocked level.
	/// </summary>
	[Theory]
	[InlineData (20, 1)]
	[InlineData (21, 2)]
	[InlineData (547, 23)]
	public void ThePackEndUnlocksThePackOfTheHighestUnlockedLevel (int levelUnlocked, int pack)
	{
		Game.Start ();
		// The unlocked level is set directly and not played up to, so LoadNextLevel computes the
		// pack from this value alone.
		StringValues.LevelUnlocked = levelUnlocked;
		new GameVerticalArragnge ().LoadNextLevel ();
		Assert.Equal (pack, StringValues.LevelPackUnlocked);
		Assert.True (AdBanner.needInter);
	}

	[Fact]
	public void AShortArrangementIsPaddedToASquareAndThePaddingHiddenAfterASecond ()
	{
		Game.Start ();
		// Both the word and its arrangement are "CAT". Three letters are padded to four cells, and
		// the empty padding cell comes first.
		Game.Level (1, "CAT", "CAT");
		Game.Play (1);
		Assert.Equal (new[] { string.Empty, "C", "A", "T" }, Game.Letters ());
		// After one second the padding cell is gone from the letters, and the three real letters
		// stay in order.
		Game.Run ("wait 1");
		Assert.Equal (new[] { "C", "A", "T" }, Game.Letters ());
	}

	[Fact]
	public void HintsSkipSolvedAnswersAndStopWhenAllLettersAreShown ()
	{
		Game.Start ();
		Game.Play (1);
		// The swipe solves the first answer, so the hint goes to the next unsolved answer and
		// shows only its first letter.
		string log = Game.Run ("swipe 0,0 0,1", "call StringComparison.GetHint", "screen");
		Assert.Contains ("Text \"U*\"", log);
		// Three hint calls are made in all, but hints fall only from 10 to 8. The third call finds
		// every letter shown and spends nothing.
		log = Game.Run ("call StringComparison.GetHint", "call StringComparison.GetHint", "screen");
		Assert.Contains ("Text \"UP\"", log);
		Assert.Equal (8, StringValues.TotalHintRemain);
	}

	[Fact]
	public void NoHintIsShownOrSpentWhenNoneIsLeft ()
	{
		// The extra argument sets a saved pref before the game starts, here so that the player has
		// no hints.
		Game.Start (null, "TotalHintRemain=0");
		Game.Play (1);
		string log = Game.Run ("call StringComparison.GetHint", "screen");
		Assert.Contains ("Analytics event Hints HintZero", log);
		// Both answers stay fully masked, so the failed hint revealed nothing.
		Assert.Equal (2, Game.Count (log, "Text \"**\""));
		Assert.Equal (0, StringValues.TotalHintRemain);
	}

	[Fact]
	public void ASocialRewardIsGrantedOnceAcrossHomeAndStoreAndSaved ()
	{
		Game.Start ();
		// Sharing runs through both the home screen and the store, yet hints rise only once, from
		// 10 to 15.
		Game.Run ("call GameHome.clickedShare", "call GameHome.FBShareApplication", "call GameHome.StoreClick", "call StoreScript.clickedShare", "call StoreScript.FBShareApplication");
		Assert.Equal (15, StringValues.TotalHintRemain);
		Assert.Contains ("FBShareDone=1", Game.Prefs ());
	}

	[Fact]
	public void LikeOpensThePageAndRewardsWhenConnected ()
	{
		Game.Start ();
		// Web fakes the connection check with the given status until it is disposed.
		using (new Web ("200 OK")) {
			string log = Game.Run ("call GameHome.FBLike", "wait 3");
			Assert.Contains ("OpenURL " + StringValues.fb, log);
			Assert.Contains ("OpenURL " + StringValues.facebook, log);
		}
		Assert.Equal (15, StringValues.TotalHintRemain);
		Assert.Equal (1, StringValues.FBShareDone);
	}

	[Fact]
	public void RateUsWithoutAConnectionShowsTheWarningForTwoSeconds ()
	{
		Game.Start ();
		// A 503 status counts as no connection, so the panel shows and no URL opens.
		using (new Web ("503 Service Unavailable")) {
			string log = Game.Run ("call GameHome.RateUs", "screen");
			Assert.Contains ("NoInternetPanel alpha 1", log);
			Assert.DoesNotContain ("OpenURL", log);
		}
		// After two seconds the warning panel is hidden again.
		Assert.Contains ("NoInternetPanel alpha 0", Game.Run ("wait 2", "screen"));
	}

	[Fact]
	public void TheShareMessageHasTheSavedScore ()
	{
		Game.Start (null, "Score=12");
		Assert.Contains ("I have got 12 Points", Game.Run ("call GameHome.Share"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelScoresAndUnlocksNothing ()
	{
		// Level 1 is below the unlocked level 3, so solving both answers must leave the score at 8
		// and the unlocked level at 3.
		Game.Start (null, "LevelUnlocked=3", "Score=8");
		Game.Play (1);
		Game.Run ("swipe 0,0 0,1", "swipe 1,0 1,1", "wait 0.5");
		Assert.Equal (8, StringValues.Score);
		Assert.Equal (3, StringValues.LevelUnlocked);
	}

	[Fact]
	public void NoSoundPlaysWhenSoundIsOff ()
	{
		Game.Start ();
		// The sound is toggled in settings, and Escape leaves the settings screen.
		Game.Run ("call GameHome.Settings", "call GameSettings.GameSound", "key Escape");
		Game.Play (1);
		Assert.DoesNotContain ("PlayClipAtPoint", Game.Run ("swipe 0,0 0,1", "swipe 1,1 1,0"));
	}

	[Fact]
	public void ACellAddsItsLetterOncePerSwipe ()
	{
		Game.Start ();
		Game.Play (1);
		// The swipe returns to its first cell, and the word read is "GO", not "GOG".
		Assert.Contains ("ReadLeter \"GO\"", Game.Run ("swipe 0,0 0,1 0,0", "screen"));
	}

	[Fact]
	public void ARowOfTheWrongLengthIsRefusedAndAMissingColumnIsNull ()
	{
		DataTable table = new DataTable ();
		table.Columns.Add ("ID");
		// The row has two values for one column. It throws and is not added, so the table stays
		// empty.
		Assert.Throws<IndexOutOfRangeException> (() => table.AddRow (new object[] { 1, "A" }));
		Assert.Empty (table.Rows);
		table.AddRow (new object[] { 1 });
		Assert.Null (table [0] ["WORD"]);
	}

	[Fact]
	public void ALevelRowIsReadByItsIdAndAMissingOneIsEmpty ()
	{
		Game.Start ();
		SqliteManager manager = new SqliteManager ();
		Assert.Equal ("FISH", manager.GetWordString (2));
		Assert.Equal ("FIHS", manager.GetGroupingString (2));
		Assert.Equal (string.Empty, manager.GetWordString (99));
		Assert.Equal (string.Empty, manager.GetGroupingString (99));
	}

	[Fact]
	public void AFailedInsertLogsADatabaseError ()
	{
		Game.Start ();
		SqliteManager manager = new SqliteManager ();
		// Game.Log captures the log output of the action. The second insert reuses id 1, and its
		// failure is logged with that id and word.
		string log = Game.Log (() => {
			manager.SetSqliteString (1, "A", "A");
			manager.SetSqliteString (1, "B", "B");
		});
		Assert.Contains ("DB ERROR  1 Word = B", log);
	}

	[Fact]
	public void AFirstRunStartsWithOnePackOneLevelAndTenHints ()
	{
		Game.Start ();
		Assert.Equal (1, StringValues.LevelPackUnlocked);
		Assert.Equal (1, StringValues.LevelUnlocked);
		Assert.Equal (10, StringValues.TotalHintRemain);
	}

	[Fact]
	public void AnUnpaidPurchaseGrantsNothing ()
	{
		Game.Start ();
		// The market does not pay here, so both purchases log "was not paid" and change no hints,
		// ads flag or banner.
		string log = Game.Run ("call GameHome.OpenStore", "call StoreButtonsClick.Hints_45_Pack_Click", "call StoreButtonsClick.RemoveAds_Click");
		Assert.Equal (2, Game.Count (log, "was not paid"));
		Assert.Equal (10, StringValues.TotalHintRemain);
		Assert.Equal (0, StringValues.RemoveAds);
		Assert.True (AdBanner.IsBannerVissible);
	}

	[Fact]
	public void RestoreBringsBackRemovedAds ()
	{
		Game.Start ();
		StoreInventory.MarketPays = true;
		Game.Run ("call GameHome.OpenStore", "call StoreButtonsClick.RemoveAds_Click");
		// The flag is cleared locally, so only the restore can set it back to 1.
		StringValues.RemoveAds = 0;
		Game.Run ("call StoreButtonsClick.Restore_Transactions_Click");
		Assert.Equal (1, StringValues.RemoveAds);
	}

	[Fact]
	public void RemovedAdsShowNoBannerAndNoInterstitial ()
	{
		string log = Game.Start (null, "RemoveAds=1");
		// An interstitial is forced as pending, yet no "Ads " line may appear.
		AdBanner.needInter = true;
		log += Game.Run ("wait 0.1", "screen");
		Assert.DoesNotContain ("Ads ", log);
		Assert.Contains ("Canvas state 0", log);
	}
}
