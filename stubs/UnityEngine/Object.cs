// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform):
// not Unity's code, only the members that the game's scripts and the console player call. The life
// cycle that runs these objects is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object exists)
		{
			return exists != null;
		}

		/// <summary>
		/// A copy of the original with its children and components. The serialized fields (public or
		/// [SerializeField]) are copied, references inside the original pointing at the copy's own
		/// parts. The copy is woken at once.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			Dictionary<object, object> parts = new Dictionary<object, object> ();
			GameObject copy = Copy ((GameObject)original, parts);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> part in parts) {
				if (!(part.Key is Component)) {
					continue;
				}
				for (Type type = part.Key.GetType (); type != typeof(Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.IsPublic || field.IsDefined (typeof(SerializeField), false)) {
							field.SetValue (part.Value, Remap (field.GetValue (part.Key), parts));
						}
					}
				}
			}
			Engine.Wake (copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// The first component of the type on an active object of the scene.
		/// </summary>
		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject gameObject in Engine.ActiveObjects ()) {
				foreach (Component component in gameObject.components) {
					if (type.IsInstanceOfType (component)) {
						return component;
					}
				}
			}
			return null;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> parts)
		{
			GameObject copy = new GameObject (original.name);
			copy.active = original.active;
			parts [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				if (component != original.transform) {
					Component added = (Component)Activator.CreateInstance (component.GetType ());
					added.gameObject = copy;
					copy.components.Add (added);
					parts [component] = added;
				}
			}
			parts [original] = copy;
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, parts).transform.SetParent (copy.transform);
			}
			return copy;
		}

		static object Remap (object value, Dictionary<object, object> parts)
		{
			Object[] array = value as Object[];
			if (array != null) {
				Array copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++) {
					copy.SetValue (Remap (array [i], parts), i);
				}
				return copy;
			}
			return value != null && parts.ContainsKey (value) ? parts [value] : value;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;

		/// <summary>
		/// A new object is a root of the scene, as in Unity.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = new RectTransform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			return Engine.ActiveObjects ().Find (gameObject => gameObject.name == name);
		}

		/// <summary>
		/// An object of the scene that becomes active wakes then.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy && Engine.InScene (this)) {
				Engine.Wake (this);
			}
		}

		/// <summary>
		/// For building a scene: the component is woken with the rest of the scene once it is built.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T> ()
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default(T);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> found = new List<T> ();
			Collect (found, includeInactive);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found, bool includeInactive)
		{
			if (active || includeInactive) {
				foreach (Component component in components) {
					if (component is T) {
						found.Add ((T)(object)component);
					}
				}
				foreach (Transform child in transform.children) {
					child.gameObject.Collect (found, includeInactive);
				}
			}
		}

		/// <summary>
		/// Calls the method of that name on every script of the object.
		/// </summary>
		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				received |= component is MonoBehaviour && Engine.Call ((MonoBehaviour)component, methodName);
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; Engine resumes it.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Start (this, routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localScale = Vector3.one;
		public Vector3 position;
		public Vector3 localPosition;

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform parent)
		{
			if (parentTransform == null) {
				Engine.roots.Remove (gameObject);
			} else {
				parentTransform.children.Remove (this);
			}
			parentTransform = parent;
			if (parent == null) {
				Engine.roots.Add (gameObject);
			} else {
				parent.children.Add (this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
