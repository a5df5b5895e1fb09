// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
// Not Unity: plain objects that live in the one loaded scene and are run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = (GameObject)(Object)original;
			return (T)(Object)source.Clone(parent, source.name + "(Clone)");
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.Active())
			{
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new RectTransform();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject()
		{
			transform.gameObject = this;
			Engine.roots.Add(transform);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// A child is active only while its parents are.
		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was) Engine.StopInactiveCoroutines();
			else if (activeInHierarchy) Engine.Awake(this);
		}

		public T GetComponent<T>()
		{
			if (transform is T self) return self;
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal GameObject Clone(Transform parent, string cloneName)
		{
			GameObject copy = new GameObject();
			copy.name = cloneName;
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			copy.transform.size = transform.size;
			copy.transform.local = transform.local;
			copy.transform.SetParent(parent, false);
			foreach (Component c in components)
			{
				Component clone = c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(copy.transform, child.name);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// The scripts' own private Awake, Start and Update are found by name and called by Engine.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}
}
