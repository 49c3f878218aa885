// Stands in for Unity's scene objects: Object (Instantiate, Destroy), GameObject (Find by name or
// "a/b" path and by tag, active objects only; SetActive; components; SendMessage), Component,
// Behaviour, MonoBehaviour (coroutines, print) and Transform (positions and rotations, local and world).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Engine.After(t, delegate
			{
				GameObject go = obj as GameObject;
				if (go == null) { Component c = (Component)obj; c.gameObject.components.Remove(c); Engine.behaviours.Remove(c as MonoBehaviour); return; }
				foreach (Transform child in go.transform.Tree()) child.gameObject.destroyed = true;
				Engine.Unlist(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Engine.Log("gone " + go.name);
			});
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only flips the flag and logs; Unity also calls OnEnable or OnDisable on the object's
		/// scripts, which this stub never does.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Log((value ? "shown " : "hidden ") + name);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.components.Clear();
			foreach (Component c in components) copy.Attach(c.CopyFor(copy));
			copy.transform.children.Clear();
			copy.transform.SetParent(parent);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
			return copy;
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName);
		}

		/// <summary>A name, or a path of names ("Canvas/status/FIRE") that ends at the object; active objects only.</summary>
		public static GameObject Find(string name) { return Engine.Find(name, false); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries gives null here, as in Unity; but Unity throws for a
			// tag that is not defined at all, and this stub has no such check.
			return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		/// <summary>
		/// MemberwiseClone copies every field, private ones included, and leaves references to
		/// other objects pointing at the originals; Unity's Instantiate copies only serialized
		/// fields and remaps references inside the copied hierarchy to the copies.
		/// </summary>
		internal virtual Component CopyFor(GameObject owner) { Component c = (Component)MemberwiseClone(); c.gameObject = owner; return c; }
	}

	public class Behaviour : Component
	{
		bool on = true;
		/// <summary>
		/// Setting enabled only stores the flag; Unity also calls OnEnable or OnDisable on the
		/// script.
		/// </summary>
		public virtual bool enabled { get { return on; } set { on = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
		public static void print(object message) { Debug.Log(message); }
		internal override Component CopyFor(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyFor(owner);
			b.awoken = b.started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return up; } }
		/// <summary>Puts this under another transform, keeping its local position and rotation.</summary>
		public void SetParent(Transform p)
		{
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 position
		{
			// World position uses the parent's position and rotation but ignores localScale; in
			// Unity a scaled parent also scales the child's offset.
			get { return up == null ? local : up.position + up.rotation * local; }
			set { local = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}
		public Quaternion rotation
		{
			get { return up == null ? localRot : up.rotation * localRot; }
			set { localRot = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.ToArray().SelectMany(c => c.Tree())); }

		internal override Component CopyFor(GameObject owner)
		{
			Transform t = (Transform)base.CopyFor(owner);
			t.children = new List<Transform>();
			t.up = null;
			return t;
		}
	}
}
