// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform and
// MonoBehaviour. The engine itself is not rebuilt.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		internal virtual bool alive { get { return !dead; } }

		// A destroyed object compares equal to null and is false, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool an = (object)a == null || !a.alive, bn = (object)b == null || !b.alive;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		public static void Destroy (GameObject obj) { Engine.doomed.Add (obj); }

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			var l = new List<T> ();
			foreach (var g in Engine.Active ()) {
				// Takes only the first T of each active object; Unity returns every active T,
				// including several on one object.
				var c = g.GetComponent<T> ();
				if (c) l.Add (c);
			}
			return l.ToArray ();
		}

		// Copies the object with its children; references between them point into the copy.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			var copy = Copy (original, null, map);
			foreach (var o in map.Values)
				for (var t = o.GetType (); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var v = f.GetValue (o) as Object;
						if ((object)v != null && map.ContainsKey (v))
							f.SetValue (o, map [v]);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var c = (GameObject)g.MemberwiseClone ();
			map [g] = c;
			c.comps = new List<Component> ();
			foreach (var k in g.comps) {
				var n = (Component)k.MemberwiseClone ();
				map [k] = n;
				c.comps.Add (n);
			}
			var t = c.transform;
			t.pa = parent;
			t.kids = new List<Transform> ();
			if (parent != null)
				parent.kids.Add (t);
			foreach (var k in g.transform.kids)
				Copy (k.gameObject, t, map);
			Engine.scene.Add (c);
			return c;
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		internal bool active = true;
		internal List<Component> comps = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)comps [0]; } }
		internal bool activeInHierarchy { get { return active && (transform.pa == null || transform.pa.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Unity sends Awake at once to an added script; this stub sends no message here.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			comps.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (var c in comps)
				if (c is T t)
					return t;
			return default(T);
		}

		public static GameObject Find (string name)
		{
			foreach (var g in Engine.Active ())
				if (g.name == name)
					return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool alive { get { return gameObject.alive; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	// Children follow their parent's position and rotation.
	public class Transform : Component
	{
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		internal Transform pa;
		internal List<Transform> kids = new List<Transform> ();

		public Transform parent {
			get { return pa; }
			// Keeps localPosition, so the world position moves with the new parent; Unity's parent
			// setter keeps the world position.
			set {
				if (pa != null)
					pa.kids.Remove (this);
				pa = value;
				if (value != null)
					value.kids.Add (this);
			}
		}

		public Vector3 position {
			// localScale is never applied to children here, unlike Unity, where a parent's scale
			// stretches its children's positions.
			get { return pa == null ? localPosition : pa.position + pa.rotation * localPosition; }
			set { localPosition = pa == null ? value : Quaternion.Inverse (pa.rotation) * (value - pa.position); }
		}

		public Quaternion rotation {
			get { return pa == null ? localRotation : pa.rotation * localRotation; }
			set { localRotation = pa == null ? value : Quaternion.Inverse (pa.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }

		// Unity calls Start, FixedUpdate, Update and the other messages by name, private or not.
		internal void Send (string message, params object[] args)
		{
			var m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, args);
		}
	}
}
