// Stand-in for the Unity engine's built-in components, physics queries and Android bridge
// (UnityEngine), with the members the game's scripts call. A collider is a sphere of the given
// radius at its transform's position; nothing simulates a Rigidbody.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest active collider along the ray; one the ray starts inside is passed over.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			foreach (Collider c in EngineHost.Colliders ()) {
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot (toCentre, d);
				float miss = Vector3.Dot (toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= c.radius || along < 0 || miss > c.radius * c.radius)
					continue;
				float distance = along - (float)Math.Sqrt (c.radius * c.radius - miss);
				if (distance <= maxDistance && (hit.collider == null || distance < hit.distance))
					hit = new RaycastHit { collider = c, distance = distance };
			}
			return hit.collider != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			return Raycast (ray.origin, ray.direction, out hit);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return EngineHost.Colliders ().FindAll (c => Vector3.Distance (c.transform.position, position) <= radius + c.radius).ToArray ();
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	// One screen pixel is one world unit along the camera's right and up.
	public class Camera : Behaviour
	{
		public static Camera main {
			get { return EngineHost.objects.Find (g => g.activeInHierarchy && g.CompareTag ("MainCamera") && g.GetComponent<Camera> () && g.GetComponent<Camera> ().enabled)?.GetComponent<Camera> (); }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3 (Vector3.Dot (d, transform.right), Vector3.Dot (d, transform.up), Vector3.Dot (d, transform.forward));
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
		public void SetFloat (string name, float value) { }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Light : Behaviour
	{
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize;
	}

	// EngineHost moves the agent straight to its destination at its speed.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 velocity, destination;
		public float remainingDistance;
		public bool isStopped;
		bool hasPath;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
			remainingDistance = Vector3.Distance (transform.position, target);
			return true;
		}

		public void Stop () { isStopped = true; }
		public void Resume () { isStopped = false; }

		internal void Move (float deltaTime)
		{
			Vector3 way = destination - transform.position;
			velocity = hasPath && !isStopped && way.magnitude > 0 ? way.normalized * speed : Vector3.zero;
			if (velocity.magnitude > 0)
				transform.position += way.normalized * Math.Min (speed * deltaTime, way.magnitude);
			remainingDistance = Vector3.Distance (transform.position, destination);
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	// The Android bridge: calls are logged, and a static call answers an object of the same class.
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Debug.Log (className + "." + methodName);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Debug.Log (className + "." + methodName);
			return (T)(object)new AndroidJavaObject (className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}

	public enum RuntimePlatform { Android }
	public enum ScreenOrientation { LandscapeLeft }
	public enum KeyCode { Escape }
}
