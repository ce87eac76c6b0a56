// The console player: it does the Unity player's part for the game's scripts. It sets the player
// settings, loads the scenes that Scenes.cs builds, runs the frames and feeds the input, one command a
// line on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		int data = Array.IndexOf (args, "--data");
		Start (data >= 0 && data + 1 < args.Length ? args [data + 1] : Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".wordpuzzle"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// The player settings and build settings; then scene 0 is loaded and started.
	/// </summary>
	public static void Start (string dataPath)
	{
		Application.productName = "Word Puzzle";
		Application.bundleIdentifier = "com.example.wordpuzzle";
		Application.persistentDataPath = Directory.CreateDirectory (dataPath).FullName;
		Application.streamingAssetsPath = Path.Combine (AppContext.BaseDirectory, "StreamingAssets");
		Engine.levels = new string[] { "HomeScene", "Settings", "LevelPackSelect", "SubLevelPack", "GameScene", "PurchaseStore" };
		Engine.build = Scenes.Build;
		Scenes.Register ();
		Application.LoadLevel (0);
		Frames ();
	}

	public static void Command (string line)
	{
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? string.Empty : words [0]) {
			case "call":
				Call (words [1].Split ('.'), words);
				break;
			case "click":
				GameObject.Find (words [1]).GetComponent<Button> ().onClick.Invoke ();
				break;
			case "key":
				Input.keyDown = (KeyCode)Enum.Parse (typeof(KeyCode), words [1]);
				break;
			case "swipe":
				Swipe (words);
				break;
			case "wait":
				for (float end = Engine.time + float.Parse (words [1], CultureInfo.InvariantCulture); Engine.time + Engine.deltaTime < end;) {
					Frames ();
				}
				break;
			case "screen":
				Console.WriteLine (Application.loadedLevelName);
				foreach (GameObject root in Engine.roots.ToArray ()) {
					Show (root, 1);
				}
				break;
			default:
				Debug.LogError ("unknown command: " + line);
				return;
			}
		} catch (Exception e) {
			Debug.LogError (e.GetBaseException ().Message);
		}
		Frames ();
	}

	/// <summary>
	/// A frame with this frame's input, and one more after a scene change so the new scene has started.
	/// </summary>
	static void Frames ()
	{
		bool loaded = Engine.Frame ();
		Input.keyDown = KeyCode.None;
		Input.touches = new Touch[0];
		if (loaded) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// A scene button: the public method on the first active object holding the script; a class that
	/// is not a component is created new, as its callers create it. The words after the method are its
	/// arguments, each converted to its parameter's type.
	/// </summary>
	static void Call (string[] method, string[] words)
	{
		Type type = typeof(StringValues).Assembly.GetType (method [0]);
		object script = type == null ? null : typeof(Component).IsAssignableFrom (type) ? UnityEngine.Object.FindObjectOfType (type) : Activator.CreateInstance (type);
		if (script == null) {
			Debug.LogError ("no active object holds " + method [0]);
			return;
		}
		MethodInfo called = type.GetMethod (method [1]);
		ParameterInfo[] parameters = called.GetParameters ();
		object[] args = new object[parameters.Length];
		for (int i = 0; i < args.Length; i++) {
			args [i] = Convert.ChangeType (words [i + 2], parameters [i].ParameterType, CultureInfo.InvariantCulture);
		}
		called.Invoke (script, args);
	}

	/// <summary>
	/// Presses the grid's cell at the first "row,column", drags over the rest, a frame each; the touch
	/// ends in the command's own frame.
	/// </summary>
	static void Swipe (string[] words)
	{
		Transform grid = GameObject.Find ("Vertical").transform;
		for (int i = 1; i < words.Length; i++) {
			string[] at = words [i].Split (',');
			GameObject cell = grid.GetChild (int.Parse (at [0])).GetChild (int.Parse (at [1])).gameObject;
			Input.touches = new Touch[] { new Touch { phase = i == 1 ? TouchPhase.Began : TouchPhase.Moved } };
			if (cell.activeInHierarchy && i == 1) {
				cell.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			} else if (cell.activeInHierarchy) {
				cell.GetComponent<IPointerEnterHandler> ().OnPointerEnter (new PointerEventData ());
			}
			Frames ();
		}
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
	}

	/// <summary>
	/// Each active object holding a Text, CanvasGroup, Image or Animator, indented by its depth.
	/// </summary>
	static void Show (GameObject gameObject, int depth)
	{
		if (!gameObject.activeSelf) {
			return;
		}
		string line = string.Empty;
		Text text = gameObject.GetComponent<Text> ();
		CanvasGroup group = gameObject.GetComponent<CanvasGroup> ();
		Image image = gameObject.GetComponent<Image> ();
		Animator animator = gameObject.GetComponent<Animator> ();
		if (text) {
			line += " \"" + text.text + "\"";
		}
		if (group) {
			line += " alpha " + group.alpha.ToString ("0.##", CultureInfo.InvariantCulture);
		}
		if (image) {
			line += image.enabled ? " image shown" : " image hidden";
		}
		if (animator) {
			line += " state " + animator.GetInteger ("State");
		}
		if (line.Length > 0) {
			Console.WriteLine (new string (' ', 2 * depth) + gameObject.name + line);
		}
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			Show (gameObject.transform.GetChild (i).gameObject, depth + 1);
		}
	}
}
