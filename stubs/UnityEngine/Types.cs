// Stand-in for the Unity engine's value types, assets and plain components (vectors, Mathf, Random,
// Sprite, AudioClip, AudioSource, Texture2D, Animator, CanvasGroup): not Unity's code, only the
// members that the game's scripts and the console player call.
using BigGustave;

namespace UnityEngine
{
	public struct Vector2
	{
		/// <summary>
		/// Unlike Unity's Vector2, which also has y, this stub has only x.
		/// </summary>
		public float x;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// The stub's Quaternion has no components, so identity is a blank struct; Unity's identity
		/// is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int CeilToInt (float f)
		{
			return (int)System.Math.Ceiling (f);
		}

		public static float Sqrt (float f)
		{
			return (float)System.Math.Sqrt (f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			// This stub only logs the clip's name, where Unity plays the clip at that point.
			Debug.Log ("PlayClipAtPoint " + clip.name);
		}
	}

	/// <summary>
	/// Blank pixels of its size.
	/// </summary>
	public class Texture2D : Object
	{
		int width;
		int height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToPNG ()
		{
			return PngBuilder.Create (width, height, true).Save ();
		}
	}

	public class Animator : Behaviour
	{
		System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int> ();

		public void SetInteger (string name, int value)
		{
			integers [name] = value;
		}

		public int GetInteger (string name)
		{
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
	}
}
