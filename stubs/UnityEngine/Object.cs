// Stand-in for the Unity engine, not Unity itself: the scene objects that the game's scripts call,
// written from their callers. Every object's transform is a RectTransform; positions are stored
// values, there is no layout. Player sends the messages and plays the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Handles only GameObjects in this stub, unlike Unity, which can also instantiate a
			// component and its object.
			GameObject copy = ((GameObject)(Object)original).copy();
			copy.name = original.name + "(Clone)";
			Player.refresh(copy);
			return (T)(Object)copy;
		}

		/// <summary>
		/// The object is removed and marked destroyed at once in this stub, unlike Unity, which
		/// destroys it only after the current frame's updates.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject g = (GameObject)o;
			if (g.transform.parent == null) Player.roots.Remove(g);
			else g.transform.parent.children.Remove(g.transform);
			g.kill();
			Player.refresh(g);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			add(transform = new RectTransform());
			Player.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Player.refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			add(c);
			Player.refresh(this);
			return c;
		}

		void add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal GameObject copy()
		{
			GameObject g = new GameObject(name);
			g.activeSelf = activeSelf;
			RectTransform from = (RectTransform)transform, to = (RectTransform)g.transform;
			to.position = from.position;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.sizeDelta = from.sizeDelta;
			for (int i = 1; i < components.Count; i++) g.add(components[i].copy());
			foreach (Transform child in transform) child.gameObject.copy().transform.move(g.transform);
			return g;
		}

		internal void kill()
		{
			destroyed = true;
			foreach (Transform child in transform) child.gameObject.kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool live, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component copy()
		{
			MonoBehaviour b = (MonoBehaviour)base.copy();
			b.live = b.started = false;
			return b;
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return up; }
			set { SetParent(value); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		/// <summary>
		/// worldPositionStays is ignored in this stub, unlike Unity, which adjusts the local
		/// position when it is true.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == up) return;
			move(p);
			Player.refresh(gameObject);
		}

		internal void move(Transform p)
		{
			if (up == null) Player.roots.Remove(gameObject);
			else up.children.Remove(this);
			up = p;
			if (p == null) Player.roots.Add(gameObject);
			else p.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
