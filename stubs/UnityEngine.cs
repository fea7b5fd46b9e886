// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// transforms and the scripts' base class, with the members the game's scripts call. It is not the
// engine: EngineHost (UnityHost.cs) runs the frames that the engine would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// As in the engine, a destroyed object tests false, like null.
		public static implicit operator bool (Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static void Destroy (Object o)
		{
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToList ())
					Destroy (child.gameObject);
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
				EngineHost.objects.Remove (g);
			} else if (o is Component c && !(c is Transform)) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			EngineHost.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public bool CompareTag (string t)
		{
			return tag == t;
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				EngineHost.Call (b, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return EngineHost.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return EngineHost.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		// This object's first, then its children's, depth first.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = gameObject.components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children)
				found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		public bool CompareTag (string t)
		{
			return gameObject.CompareTag (t);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			EngineHost.Schedule (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineHost.Schedule (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName)
		{
			EngineHost.Cancel (this, methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			EngineHost.Resume (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)EngineHost.Call (this, methodName, null));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Position and rotation go through the parents; scale stays local.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// About the object's own axes.
		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}

		public void Rotate (Vector3 eulers)
		{
			Rotate (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 point)
		{
			if ((point - position).magnitude > 0)
				rotation = Quaternion.LookRotation (point - position);
		}
	}
}
