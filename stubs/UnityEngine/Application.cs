// Stand-in for the Unity engine's services (Application, PlayerPrefs, Debug, Input, Resources, WWW,
// Social, and AndroidJavaClass/AndroidJavaObject for the Android device): not Unity's code, only the
// members that the game's scripts and the console player call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The player settings, set by the console player.
		/// </summary>
		public static string productName;
		public static string bundleIdentifier;
		public static string persistentDataPath;
		public static string streamingAssetsPath;

		public static int loadedLevel { get { return Engine.level; } }

		public static string loadedLevelName { get { return Engine.levels [Engine.level]; } }

		/// <summary>
		/// The scene loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.Request (index);
		}

		public static void LoadLevel (string name)
		{
			int index = Array.IndexOf (Engine.levels, name);
			if (index < 0) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded: it is not in the build settings");
			} else {
				Engine.Request (index);
			}
		}

		public static void Quit ()
		{
			Debug.Log ("Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in a text file in persistentDataPath, one key=value a line, read at first use.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values ()
		{
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (File.Exists (FilePath)) {
					foreach (string line in File.ReadAllLines (FilePath)) {
						int split = line.LastIndexOf ('=');
						values [line.Substring (0, split)] = int.Parse (line.Substring (split + 1));
					}
				}
			}
			return values;
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Values ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values () [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (FilePath, Values ().Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// The log: a line on standard output.
	/// </summary>
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>
	/// The key pressed and the touches of this frame, set by the console player.
	/// </summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
	}

	/// <summary>
	/// The assets under Resources, registered by the console player.
	/// </summary>
	public static class Resources
	{
		public static Dictionary<string, Object[]> assets = new Dictionary<string, Object[]> ();

		public static Object Load (string path)
		{
			Object[] found;
			return assets.TryGetValue (path, out found) ? found [0] : null;
		}

		public static T[] LoadAll<T> (string path) where T : Object
		{
			Object[] found;
			return assets.TryGetValue (path, out found) ? found.OfType<T> ().ToArray () : new T[0];
		}
	}

	/// <summary>
	/// Fetches its URL at once; error is null on a 2xx answer, else the message. HttpClient's proxy
	/// settings apply.
	/// </summary>
	public class WWW
	{
		public string error;

		public WWW (string url)
		{
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) }) {
					HttpResponseMessage response = client.GetAsync (url).Result;
					if (!response.IsSuccessStatusCode) {
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}

	/// <summary>
	/// There is no Game Center here: the score is written and the report fails.
	/// </summary>
	public static class Social
	{
		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Debug.Log ("ReportScore " + board + " " + score);
			callback (false);
		}
	}

	/// <summary>
	/// The Android device: each call is written as a line. An object is answered with a new stand-in,
	/// a static string with the field's own name, anything else with 0, false or null.
	/// </summary>
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Answer<object> ("Call", methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return Answer<T> ("Call", methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Answer<T> ("CallStatic", methodName, args);
		}

		public T Get<T> (string fieldName)
		{
			return Answer<T> ("Get", fieldName, new object[0]);
		}

		public T GetStatic<T> (string fieldName)
		{
			return Answer<T> ("GetStatic", fieldName, new object[0]);
		}

		T Answer<T> (string kind, string member, object[] args)
		{
			Debug.Log ("Android " + className + " " + kind + " " + member + "(" + string.Join (", ", args) + ")");
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject (className + "." + member);
			}
			if (typeof(T) == typeof(string) && kind == "GetStatic") {
				return (T)(object)member;
			}
			return default(T);
		}

		public override string ToString ()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
