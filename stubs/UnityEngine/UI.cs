// Stand-in for the Unity engine's UI and event system, not Unity itself: the parts that the game's
// scripts call, written from their callers. Colours are Color32; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color32 color = new Color32(0, 0, 0, 255);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		internal override Component copy()
		{
			Button b = (Button)base.copy();
			b.onClick = new ButtonClickedEvent();
			return b;
		}

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (Action call in listeners.ToArray()) call();
			}
		}
	}

	public class Scrollbar : Behaviour
	{
		public float size;
	}

	public class ContentSizeFitter : Behaviour
	{
		public enum FitMode { Unconstrained, PreferredSize }

		public FitMode verticalFit;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}

// Empty but for this marker: a namespace reaches the scripts' using only through a type in it.
namespace UnityEngine.SceneManagement
{
	internal class Marker
	{
	}
}
