// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): not Unity's
// code, only the members that the game's scripts and the console player call. Nothing is drawn; the
// console player sends the pointer events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Vector4 color;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick { get; private set; }

		public Button ()
		{
			onClick = new ButtonClickedEvent ();
		}

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();

			public void AddListener (Action call)
			{
				listeners.Add (call);
			}

			public void Invoke ()
			{
				foreach (Action listener in listeners.ToArray ()) {
					listener ();
				}
			}
		}
	}

	public class HorizontalLayoutGroup : Behaviour
	{
	}

	public class VerticalLayoutGroup : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter (PointerEventData eventData);
	}
}
