// Stand-in for the Unity engine's player loop: script messages by reflection, fixed frames of 1/60 s,
// coroutines, copies of objects and 2D triggers. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<Collider2D> colliders = new List<Collider2D> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static bool loaded, endOfFramePhase;
		internal static int frameCount;

		/// <summary>
		/// Wakes the scene as a scene load does: every field is set before the first Awake.
		/// </summary>
		internal static void Load ()
		{
			loaded = true;
			foreach (GameObject root in objects.ToArray ()) {
				if (root.transform.parent == null)
					ActiveChanged (root, false);
			}
		}

		internal static void Frame ()
		{
			frameCount++;
			// Time is frame count times deltaTime, not clock time, unlike Unity.
			Time.time = frameCount * Time.deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (behaviour.live && !behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			// Unlike Unity, there is no FixedUpdate or physics step; triggers are checked once a
			// frame before Update.
			Triggers ();
			Call ("Update");
			Resume (false);
			Call ("LateUpdate");
			Resume (true);
		}

		static void Call (string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (behaviour.live)
					Send (behaviour, message);
			}
		}

		static void Send (MonoBehaviour behaviour, string message, params object[] args)
		{
			Type type = behaviour.GetType ();
			if (!methods.TryGetValue ((type, message), out MethodInfo method)) {
				method = type.GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				methods [(type, message)] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke (behaviour, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		internal static void Added (Component component)
		{
			if (component is Collider2D collider)
				colliders.Add (collider);
			if (component is MonoBehaviour behaviour) {
				behaviours.Add (behaviour);
				Wake (behaviour);
			}
		}

		internal static void Removed (Component component)
		{
			if (component is MonoBehaviour behaviour) {
				Sleep (behaviour);
				behaviours.Remove (behaviour);
			}
		}

		internal static void ActiveChanged (GameObject root, bool wasActive)
		{
			bool active = root.activeInHierarchy;
			if (!loaded || active == wasActive)
				return;
			List<GameObject> tree = new List<GameObject> ();
			Collect (root, tree);
			foreach (GameObject gameObject in tree) {
				foreach (Component component in gameObject.components.ToArray ()) {
					if (component is MonoBehaviour behaviour) {
						if (active)
							Wake (behaviour);
						else
							Sleep (behaviour);
					}
				}
			}
		}

		static void Collect (GameObject gameObject, List<GameObject> tree)
		{
			tree.Add (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				if (child.gameObject.activeSelf)
					Collect (child.gameObject, tree);
			}
		}

		static void Wake (MonoBehaviour behaviour)
		{
			if (!loaded || !behaviour.gameObject.activeInHierarchy)
				return;
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Send (behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.live && behaviour.gameObject.activeInHierarchy) {
				behaviour.live = true;
				Send (behaviour, "OnEnable");
			}
		}

		static void Sleep (MonoBehaviour behaviour)
		{
			StopCoroutines (behaviour);
			Disable (behaviour);
		}

		static void Disable (MonoBehaviour behaviour)
		{
			if (behaviour.live) {
				behaviour.live = false;
				Send (behaviour, "OnDisable");
			}
		}

		internal static void EnabledChanged (MonoBehaviour behaviour)
		{
			if (behaviour.enabled)
				Wake (behaviour);
			else
				Disable (behaviour);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (coroutine);
			Step (coroutine);
			return coroutine;
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine coroutine in coroutines) {
				if (coroutine.owner == owner)
					coroutine.done = true;
			}
		}

		static void Step (Coroutine coroutine)
		{
			bool more = false;
			try {
				more = coroutine.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
			}
			if (!more) {
				coroutine.done = true;
				return;
			}
			object instruction = coroutine.routine.Current;
			WaitForSeconds wait = instruction as WaitForSeconds;
			coroutine.waitUntil = wait == null ? 0 : Time.time + wait.seconds;
			coroutine.atEndOfFrame = instruction is WaitForEndOfFrame;
			coroutine.readyFrame = frameCount + (coroutine.atEndOfFrame && !endOfFramePhase ? 0 : 1);
		}

		static void Resume (bool endOfFrame)
		{
			endOfFramePhase = endOfFrame;
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (!coroutine.done && coroutine.atEndOfFrame == endOfFrame && coroutine.readyFrame <= frameCount && Time.time >= coroutine.waitUntil - 0.0001f)
					Step (coroutine);
			}
			endOfFramePhase = false;
			coroutines.RemoveAll (c => c.done);
		}

		/// <summary>
		/// Copies an object with its children and components. Public fields are copied, and those
		/// that point into the copied hierarchy point at the copy.
		/// </summary>
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (original, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component component && !(component is Transform)) {
					// Only public fields are copied, unlike Unity's Instantiate, which copies
					// serialized private fields too.
					foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object value = field.GetValue (component);
						if (value is Object reference && map.TryGetValue (reference, out Object mapped))
							value = mapped;
						field.SetValue (pair.Value, value);
					}
					if (component is Behaviour behaviour)
						((Behaviour)pair.Value).isEnabled = behaviour.isEnabled;
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			ActiveChanged (copy, false);
			return copy;
		}

		static GameObject Clone (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.activeSelfValue = false;
			copy.tag = original.tag;
			map [original] = copy;
			map [original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localAngle = original.transform.localAngle;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components) {
				if (!(component is Transform))
					map [component] = copy.AddComponent (component.GetType ());
			}
			foreach (Transform child in original.transform.children) {
				Transform childCopy = Clone (child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy);
			}
			copy.activeSelfValue = original.activeSelfValue;
			return copy;
		}

		/// <summary>
		/// Sends OnTriggerEnter2D to both objects of each pair of enabled colliders on active
		/// objects that overlaps now and did not last frame.
		/// </summary>
		static void Triggers ()
		{
			// Unlike Unity, no Rigidbody2D or isTrigger is required, and only OnTriggerEnter2D is
			// sent, never Stay or Exit.
			List<Collider2D> live = colliders.FindAll (c => c.enabled && c.gameObject.activeInHierarchy);
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)> ();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					if (live [i].gameObject != live [j].gameObject && live [i].Overlaps (live [j])) {
						now.Add ((live [i], live [j]));
						if (!touching.Contains ((live [i], live [j])))
							entered.Add ((live [i], live [j]));
					}
				}
			}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered) {
				SendTrigger (a.gameObject, b);
				SendTrigger (b.gameObject, a);
			}
		}

		static void SendTrigger (GameObject gameObject, Collider2D other)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToArray ()) {
				if (component is MonoBehaviour behaviour)
					Send (behaviour, "OnTriggerEnter2D", other);
			}
		}
	}
}
