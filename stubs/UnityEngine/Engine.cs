// Stand-in for the Unity player's scene and frame machinery: not Unity's code. It keeps the scene's
// objects, loads the scenes that the console player builds, and runs Unity's life cycle: Awake when an
// active object enters the scene, Start before a script's first Update, then each frame Update,
// coroutines and LateUpdate, and a requested scene load at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The build settings' scene names, and the player's builder of the scene of that index.
		/// </summary>
		public static string[] levels = new string[0];
		public static Action<int> build;
		public static List<GameObject> roots = new List<GameObject> ();
		public const float deltaTime = 0.05f;
		public static float time;
		public static bool quit;
		internal static int level;
		static int frameCount;
		static int requested = -1;
		static List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resume;
			public int frame;
		}

		internal static void Request (int index)
		{
			if (index < 0 || index >= levels.Length) {
				Debug.LogError ("Scene " + index + " couldn't be loaded: it is not in the build settings");
			} else {
				requested = index;
			}
		}

		/// <summary>
		/// Runs one frame; says whether a new scene was loaded at its end.
		/// </summary>
		public static bool Frame ()
		{
			frameCount++;
			time += deltaTime;
			bool starting = true;
			while (starting) {
				starting = false;
				foreach (MonoBehaviour script in Scripts ()) {
					if (!script.started) {
						script.started = starting = true;
						Call (script, "Start");
					}
				}
			}
			Run ("Update");
			foreach (Routine routine in routines.ToArray ()) {
				if (!InScene (routine.owner.gameObject) || !routine.owner.gameObject.activeInHierarchy) {
					routines.Remove (routine);
				} else if (routine.frame < frameCount && routine.resume <= time + 0.001f) {
					Step (routine);
				}
			}
			Run ("LateUpdate");
			if (requested < 0) {
				return false;
			}
			level = requested;
			requested = -1;
			roots.RemoveAll (root => !root.kept);
			build (level);
			foreach (GameObject root in roots.ToArray ()) {
				Wake (root);
			}
			return true;
		}

		static void Run (string method)
		{
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started && script.enabled && script.gameObject.activeInHierarchy) {
					Call (script, method);
				}
			}
		}

		internal static void Start (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			bool more = false;
			try {
				more = routine.steps.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			if (!more) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resume = wait == null ? time : time + wait.seconds;
			routine.frame = frameCount;
		}

		/// <summary>
		/// Awake for every script of the object and its children that are active and not yet awake.
		/// </summary>
		internal static void Wake (GameObject gameObject)
		{
			if (!gameObject.active) {
				return;
			}
			foreach (Component component in gameObject.components.ToArray ()) {
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && !script.awoken) {
					script.awoken = true;
					Call (script, "Awake");
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}

		/// <summary>
		/// Calls the script's method of that name, if it has one; an exception is logged, as Unity does.
		/// </summary>
		internal static bool Call (MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null) {
				return false;
			}
			try {
				info.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
			return true;
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in ActiveObjects ()) {
				foreach (Component component in gameObject.components) {
					MonoBehaviour script = component as MonoBehaviour;
					if (script != null && script.enabled && script.awoken) {
						scripts.Add (script);
					}
				}
			}
			return scripts;
		}

		internal static List<GameObject> ActiveObjects ()
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject root in roots.ToArray ()) {
				Add (found, root);
			}
			return found;
		}

		static void Add (List<GameObject> found, GameObject gameObject)
		{
			if (gameObject.active) {
				found.Add (gameObject);
				foreach (Transform child in gameObject.transform.children) {
					Add (found, child.gameObject);
				}
			}
		}

		internal static bool InScene (GameObject gameObject)
		{
			while (gameObject.transform.parent != null) {
				gameObject = gameObject.transform.parent.gameObject;
			}
			return roots.Contains (gameObject);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
