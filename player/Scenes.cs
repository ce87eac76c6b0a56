// The game's scenes and Resources, built in code as the Unity editor had them: the objects that the
// scripts find by name or through their fields, at their starting active state, with the private
// [SerializeField] fields set as Unity's loader sets them. The art is blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program.Start calls Register before loading scene 0 and points Engine.build at Build, so
/// Resources is filled before any scene script runs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Entry i builds the scene named Engine.levels[i] in Program.Start, so both lists must keep
	/// the same order: Build(4) runs GameScene, the scene named "GameScene".
	/// </summary>
	static Action[] builders = { Home, Settings, LevelPackSelect, SubLevelPack, GameScene, PurchaseStore };

	/// <summary>
	/// Runs the builder for the scene index being loaded; an index outside 0 to 5 throws
	/// IndexOutOfRangeException from the array.
	/// </summary>
	public static void Build (int level)
	{
		builders [level] ();
	}

	/// <summary>
	/// The prefabs and sprites that the scripts load from Resources.
	/// </summary>
	public static void Register ()
	{
		GameObject answer = Prefab ("Answer");
		Label ("Text", answer, string.Empty);
		GameObject cell = Prefab ("ButtonInGame");
		cell.AddComponent<Image> ();
		cell.AddComponent<ButtonClick> ();
		// ButtonClick reads this child with GetComponentInChildren<Text> when it adds the cell's
		// letter to the word.
		Label ("Text", cell, string.Empty);
		GameObject row = Prefab ("HorizentleIngame");
		row.AddComponent<HorizontalLayoutGroup> ();
		row.AddComponent<GameHorizentleGridArrange> ();
		// Resources.Load returns the first element of the stored array, so each prefab is stored
		// as a one-element array under the path it is loaded by.
		Resources.assets ["Answer"] = new UnityEngine.Object[] { answer };
		Resources.assets ["ButtonInGame"] = new UnityEngine.Object[] { cell };
		Resources.assets ["HorizentleIngame"] = new UnityEngine.Object[] { row };
		// Range(1, 23) yields 1 through 23, so LoadAll<Sprite>("LevelPacks") returns 23 sprites,
		// LevelPack1 to LevelPack23, in that order.
		Resources.assets ["LevelPacks"] = Enumerable.Range (1, 23).Select (i => new Sprite { name = "LevelPack" + i }).ToArray ();
	}

	static void Home ()
	{
		GameObject canvas = Make ("Canvas", null);
		Label ("TotalHintRemain", canvas, string.Empty);
		Label ("AppName", canvas, string.Empty).gameObject.AddComponent<appNameSet> ();
		GameHome home = Make ("GameHome", canvas).AddComponent<GameHome> ();
		home.googleAnalytics = Analytics ();
		home.Score = Label ("Score", canvas, string.Empty);
		home.hintsPanel = Panel ("hintsPanel", canvas, false);
		// hintsPanel starts inactive, and its removeadspannel child is made inactive on its own as
		// well, not only through its parent.
		home.hintsPanel.AddComponent<StoreButtonsClick> ().removeadspannel = Panel ("removeadspannel", home.hintsPanel, false);
		// Prefab takes ads_prefab and initializestore out of Engine.roots, so they are held as
		// assets, not as objects of the scene.
		home.ads_prefab = Prefab ("ads_prefab");
		home.ads_prefab.AddComponent<AdBanner> ();
		home.initializestore = Prefab ("initializestore");
		home.initializestore.AddComponent<StoreInitializeScript> ();
		home.texture = new Texture2D (64, 64) { name = "ShareImage" };
		// These four fields are private, so Set writes them by reflection; the three share groups
		// start at alpha 1 and NoInternetPanel at 0.
		Set (home, "FBShareCanvas", Group ("FBShare", canvas, 1));
		Set (home, "TwitterShareCanvas", Group ("TwitterShare", canvas, 1));
		Set (home, "RateUsCanvas", Group ("RateUs", canvas, 1));
		Set (home, "Spr", new Sprite { name = "Spr" });
		home.panel = Group ("NoInternetPanel", canvas, 0);
		canvas.AddComponent<UIArrangeByAds> ().anim = canvas.AddComponent<Animator> ();
	}

	static void Settings ()
	{
		GameObject canvas = Make ("Canvas", null);
		GameSettings settings = Make ("GameSettings", canvas).AddComponent<GameSettings> ();
		settings.SoundBtnImage = Make ("SoundButton", canvas).AddComponent<Image> ();
		// Sound_Button_Text is private, so it is set by reflection; the label is a child of
		// SoundButton and starts as "Sound On".
		Set (settings, "Sound_Button_Text", Label ("SoundText", settings.SoundBtnImage.gameObject, "Sound On"));
		settings.SoundSprite = new Sprite[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
		Panel ("HowToPlayPanel", canvas);
		GameObject languages = Panel ("LanguagePanelMain", canvas);
		string[] names = { "Deutsch", "English", "Espanol", "Français", "Italiano", "Norsk", "Português", "Türk", "русский" };
		// One label per name, each named and showing that name; LanguageSelectColor keeps the
		// order of names, so index 1 is English and index 8 is русский.
		settings.LanguageSelectColor = names.Select (language => Label (language, languages, language)).ToArray ();
		Label ("LanguageSelected", canvas, string.Empty);
	}

	static void LevelPackSelect ()
	{
		GameObject canvas = Make ("Canvas", null);
		LevelPackSelectScript packs = Make ("LevelPackGrid", canvas).AddComponent<LevelPackSelectScript> ();
		packs.googleAnalytics = Analytics ();
		packs.texture = new Texture2D (64, 64) { name = "LevelPacks" };
		packs.levelpackprefab = Prefab ("LevelPack");
		packs.levelpackprefab.AddComponent<Image> ();
		packs.levelpackprefab.AddComponent<Button> ();
		Label ("Title", packs.levelpackprefab, string.Empty);
		Label ("SIZE", packs.levelpackprefab, string.Empty);
		Label ("Point", packs.levelpackprefab, string.Empty);
		Make ("Icon", packs.levelpackprefab).AddComponent<Image> ();
		Make ("Fad", packs.levelpackprefab).AddComponent<Image> ();
	}

	static void SubLevelPack ()
	{
		GameObject canvas = Make ("Canvas", null);
		LvPackGridArrangement levels = Make ("LevelGrid", canvas).AddComponent<LvPackGridArrangement> ();
		levels.LvPackTitle = Label ("LvPackTitle", canvas, string.Empty);
		levels.sublevelPrefab = Prefab ("Level");
		levels.sublevelPrefab.AddComponent<Image> ();
		levels.sublevelPrefab.AddComponent<Button> ();
		levels.sublevelPrefab.AddComponent<LevelInGridProperties> ();
		Make ("Logo", levels.sublevelPrefab).AddComponent<Image> ();
		Label ("Title", levels.sublevelPrefab, string.Empty);
		Make ("Fad", levels.sublevelPrefab).AddComponent<Image> ();
	}

	static void GameScene ()
	{
		GameObject canvas = Make ("Canvas", null);
		// Program.Swipe finds this object by the name Vertical and reads
		// GetChild(row).GetChild(column), so rows must be its direct children and cells theirs; it
		// starts empty here.
		GameObject grid = Make ("Vertical", canvas);
		grid.AddComponent<VerticalLayoutGroup> ();
		grid.AddComponent<GameVerticalArragnge> ().blank = new Sprite { name = "Blank" };
		GameCanvas header = Make ("GameCanvas", canvas).AddComponent<GameCanvas> ();
		header.TopHeader = Make ("TopHeader", canvas);
		header.TopHeader.AddComponent<CanvasGroup> ();
		Set (header, "LevelPackName", Label ("LevelPackName", header.TopHeader, string.Empty));
		Set (header, "ReadLeter", Label ("ReadLeter", canvas, string.Empty));
		GameObject answers = Make ("AnsGridParrent", canvas);
		answers.AddComponent<FooterAnsGrid> ();
		StringComparison game = Make ("StringComparison", canvas).AddComponent<StringComparison> ();
		game.AnsGridParrent = answers;
		game.googleAnalytics = Analytics ();
		game.HintRemainText = Label ("HintRemainText", canvas, string.Empty);
		// storecanvas starts inactive; its StoreButtonsClick and StringComparison hold the same
		// HintRemainText label, and StringComparison reaches the panel through its private field.
		GameObject store = Panel ("storecanvas", canvas, false);
		store.AddComponent<StoreButtonsClick> ().HintText = game.HintRemainText;
		Set (game, "storecanvas", store);
		game.SwapeSound = new AudioClip[] { new AudioClip { name = "Swape1" }, new AudioClip { name = "Swape2" } };
		game.WinSound = new AudioClip[] { new AudioClip { name = "Win" } };
		game.WordOkSound = new AudioClip { name = "WordOk" };
		game.WrongSound = new AudioClip { name = "Wrong" };
		// These panels carry an Animator, so the screen command prints their "State" integer.
		game.HeaderPanel = Panel ("HeaderPanel", canvas);
		game.HeaderPanel.AddComponent<Animator> ();
		game.ButtonsGropPanel = Panel ("ButtonsGropPanel", canvas);
		game.ButtonsGropPanel.AddComponent<Animator> ();
		game.HintPanel = Panel ("HintPanel", canvas);
		canvas.AddComponent<UIArrangeByAds> ().anim = canvas.AddComponent<Animator> ();
	}

	static void PurchaseStore ()
	{
		GameObject canvas = Make ("Canvas", null);
		StoreScript store = Make ("StoreScript", canvas).AddComponent<StoreScript> ();
		Set (store, "FBShareCanvas", Group ("FBShare", canvas, 1));
		Set (store, "TwitterShareCanvas", Group ("TwitterShare", canvas, 1));
		Set (store, "RateUsCanvas", Group ("RateUs", canvas, 1));
		store.texture = new Texture2D (64, 64) { name = "ShareImage" };
		GameObject buttons = Make ("StoreButtonsClick", canvas);
		buttons.AddComponent<StoreButtonsClick> ().removeadspannel = Panel ("removeadspannel", buttons, false);
	}

	/// <summary>
	/// An object of the scene, active unless the scene starts with it inactive.
	/// </summary>
	static GameObject Make (string name, GameObject parent, bool active = true)
	{
		GameObject made = new GameObject (name);
		if (parent) {
			made.transform.SetParent (parent.transform);
		}
		// Deactivated after parenting, so the object itself has activeSelf false and the screen
		// command skips it together with all its children.
		if (!active) {
			made.SetActive (false);
		}
		return made;
	}

	/// <summary>
	/// A panel that the scripts open and close: it has an Image, as in Unity.
	/// </summary>
	static GameObject Panel (string name, GameObject parent, bool active = true)
	{
		GameObject panel = Make (name, parent, active);
		panel.AddComponent<Image> ();
		return panel;
	}

	/// <summary>
	/// An asset: it is not in the scene.
	/// </summary>
	static GameObject Prefab (string name)
	{
		GameObject prefab = Make (name, null);
		// Dropping it from Engine.roots keeps it out of the list that the screen command walks.
		Engine.roots.Remove (prefab);
		return prefab;
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static CanvasGroup Group (string name, GameObject parent, float alpha)
	{
		CanvasGroup group = Make (name, parent).AddComponent<CanvasGroup> ();
		group.alpha = alpha;
		return group;
	}

	static GoogleAnalyticsV3 Analytics ()
	{
		// Each call makes a new parentless GAv3 object in the scene being built, so each scene's
		// scripts get their own tracker.
		return Make ("GAv3", null).AddComponent<GoogleAnalyticsV3> ();
	}

	static void Set (object script, string field, object value)
	{
		// Only non-public instance fields declared on the script's type are found; a misspelled
		// name gives null and SetValue then throws, as does a value of the wrong type.
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);
	}
}
