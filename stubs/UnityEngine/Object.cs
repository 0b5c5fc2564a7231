// Stand-in for the Unity engine: objects, components and the transform hierarchy (2D, rotation about
// Z only). Not Unity's code; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate (Object original)
		{
			// Unity clones any Object, including a lone component. Here anything but a GameObject
			// fails the cast with InvalidCastException.
			Transform source = ((GameObject)original).transform;
			return Engine.Copy ((GameObject)original, source.position, source.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Copy ((GameObject)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;

		public GameObject (string name, params Type[] componentTypes)
		{
			this.name = name;
			transform = Array.IndexOf (componentTypes, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type type in componentTypes) {
				if (type != typeof(RectTransform))
					AddComponent (type);
			}
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfValue)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			Engine.ActiveChanged (this, wasActive);
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return default(T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			Engine.Added (component);
			return component;
		}

		internal void RemoveComponent (Component component)
		{
			components.Remove (component);
			Engine.Removed (component);
		}

		public bool CompareTag (string value)
		{
			return tag == value;
		}

		public static GameObject FindWithTag (string value)
		{
			// A tag no object uses gives null here, while Unity throws for a tag that is not
			// defined.
			return Engine.objects.Find (o => o.activeInHierarchy && o.tag == value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string value)
		{
			return gameObject.CompareTag (value);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour)
					Engine.EnabledChanged (behaviour);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines (this);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, atEndOfFrame;
		internal int readyFrame;
		internal float waitUntil;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		internal float localAngle;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		float worldAngle { get { return (parent == null ? 0 : parent.worldAngle) + localAngle; } }

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return new Quaternion (worldAngle); }
			set { localAngle = value.angle - (parent == null ? 0 : parent.worldAngle); }
		}

		public Vector3 eulerAngles {
			get { return new Vector3 (0, 0, ((worldAngle % 360) + 360) % 360); }
			// Only z is kept and x and y are dropped, unlike Unity, which keeps all three angles.
			set { rotation = new Quaternion (value.z); }
		}

		public void Rotate (Vector3 eulers)
		{
			// Only eulers.z is applied, as a change of local angle. Unity also turns about x and
			// y.
			localAngle += eulers.z;
		}

		Vector3 TransformPoint (Vector3 point)
		{
			return position + Quaternion.Turn (Vector3.Scale (lossyScale, point), worldAngle);
		}

		Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 turned = Quaternion.Turn (point - position, -worldAngle);
			Vector3 scale = lossyScale;
			return new Vector3 (turned.x / scale.x, turned.y / scale.y, turned.z / scale.z);
		}

		/// <summary>
		/// Keeps the world position and rotation.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			// Unity's SetParent also adjusts localScale to keep the world scale. This keeps
			// localScale, so the world scale changes with the new parent's.
			Vector3 worldPosition = position;
			float angle = worldAngle;
			bool wasActive = gameObject.activeInHierarchy;
			if (parent != null)
				parent.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			position = worldPosition;
			localAngle = angle - (parent == null ? 0 : parent.worldAngle);
			Engine.ActiveChanged (gameObject, wasActive);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
