// Stand-in for the Unity player, not Unity itself: the part of the engine that runs the scene for
// the start and the tests. It sends OnEnable and OnDisable as objects come and go in the hierarchy,
// plays frames (Start where due, FixedUpdate, Update), presses keys, clicks buttons, ends drags,
// quits, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> roots = new List<GameObject>();

		/// <summary>
		/// Sends OnEnable to each behaviour of g and below that is now active in the hierarchy,
		/// and OnDisable to each that stopped being so.
		/// </summary>
		internal static void refresh(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
			{
				bool on = g.activeInHierarchy;
				if (on && !b.live)
				{
					b.live = true;
					send(b, "OnEnable");
				}
				else if (!on && b.live)
				{
					b.live = false;
					send(b, "OnDisable");
				}
			}
			foreach (Transform child in g.transform) refresh(child.gameObject);
		}

		static void send(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				if (m != null) m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>
		/// Every object in scene order: roots as created, each followed by its children.
		/// </summary>
		public static List<GameObject> Objects(bool activeOnly)
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in roots.ToArray()) add(all, g, activeOnly);
			return all;
		}

		static void add(List<GameObject> all, GameObject g, bool activeOnly)
		{
			if (activeOnly && !g.activeInHierarchy) return;
			all.Add(g);
			foreach (Transform child in g.transform) add(all, child.gameObject, activeOnly);
		}

		static List<MonoBehaviour> live()
		{
			return Objects(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			foreach (MonoBehaviour b in live())
			{
				if (b.live && !b.started)
				{
					b.started = true;
					send(b, "Start");
				}
			}
			List<MonoBehaviour> running = live();
			foreach (MonoBehaviour b in running) if (b.live && b.started) send(b, "FixedUpdate");
			foreach (MonoBehaviour b in running) if (b.live && b.started) send(b, "Update");
		}

		public static void Key(string key)
		{
			Input.held = key.ToLower();
			Frame(0.1f);
			Input.held = null;
		}

		/// <summary>
		/// Clicks the first active button, in scene order, named label or showing it in a Text on
		/// itself or on a child. False when there is none.
		/// </summary>
		public static bool Click(string label)
		{
			foreach (GameObject g in Objects(true))
			{
				Button button = g.GetComponent<Button>();
				if (button != null && (g.name == label || labels(g).Contains(label)))
				{
					button.onClick.Invoke();
					return true;
				}
			}
			return false;
		}

		static IEnumerable<string> labels(GameObject g)
		{
			foreach (Component c in g.components) if (c is Text) yield return ((Text)c).text;
			foreach (Transform child in g.transform)
			{
				Text text = child.GetComponent<Text>();
				if (text != null) yield return text.text;
			}
		}

		/// <summary>
		/// Ends a drag on the active object named name: its first child moves by dx, as a scroll
		/// view moves it, then its IEndDragHandler components hear of it.
		/// </summary>
		public static bool Drag(string name, float dx)
		{
			GameObject g = Objects(true).FirstOrDefault(o => o.name == name);
			if (g == null) return false;
			g.transform.GetChild(0).position.x += dx;
			foreach (IEndDragHandler handler in g.components.OfType<IEndDragHandler>().ToArray()) handler.OnEndDrag(new PointerEventData());
			return true;
		}

		/// <summary>
		/// Closes the app: every active behaviour gets OnDisable and the scene is gone.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in live())
			{
				b.live = false;
				send(b, "OnDisable");
			}
			roots.Clear();
		}

		/// <summary>
		/// The screen as text: each active object in scene order with its Text, its Image's sprite
		/// and colour, its size where set, and whether it is a button.
		/// </summary>
		public static string Show()
		{
			StringBuilder s = new StringBuilder();
			foreach (GameObject g in Objects(true))
			{
				for (Transform t = g.transform.parent; t != null; t = t.parent) s.Append("  ");
				s.Append(g.name);
				Text text = g.GetComponent<Text>();
				if (text != null) s.Append(" \"" + text.text + "\" " + text.color);
				Image image = g.GetComponent<Image>();
				if (image != null) s.Append(" [" + (image.sprite ? image.sprite.name : "") + " " + image.color + "]");
				Vector2 size = ((RectTransform)g.transform).sizeDelta;
				if (size.x != 0 || size.y != 0) s.Append(" " + size.x + "x" + size.y);
				if (g.GetComponent<Button>() != null) s.Append(" (button)");
				s.AppendLine();
			}
			return s.ToString();
		}
	}
}
