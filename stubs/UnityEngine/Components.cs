// Stand-in for the Unity engine's built-in components: 2D colliders, renderer bounds, an
// orthographic camera, audio that prints what it plays. Not Unity's code; nothing is drawn.
using System;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		internal abstract Vector2 HalfSize { get; }

		internal virtual float Radius { get { return 0; } }

		/// <summary>
		/// Boxes are axis-aligned at the object's position; circles are centred on it.
		/// </summary>
		internal bool Overlaps (Collider2D other)
		{
			// Unlike Unity, boxes here ignore the object's rotation and any collider offset.
			Vector2 a = transform.position, b = other.transform.position;
			float dx = Math.Max (0, Math.Abs (a.x - b.x) - HalfSize.x - other.HalfSize.x);
			float dy = Math.Max (0, Math.Abs (a.y - b.y) - HalfSize.y - other.HalfSize.y);
			float reach = Radius + other.Radius;
			return reach > 0 ? dx * dx + dy * dy < reach * reach : dx == 0 && dy == 0;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		internal override Vector2 HalfSize {
			get { return new Vector2 (Math.Abs (size.x * transform.lossyScale.x) / 2, Math.Abs (size.y * transform.lossyScale.y) / 2); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 HalfSize { get { return new Vector2 (0, 0); } }

		internal override float Radius {
			get { return radius * Math.Max (Math.Abs (transform.lossyScale.x), Math.Abs (transform.lossyScale.y)); }
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public Vector2 size = new Vector2 (1, 1);

		/// <summary>
		/// Unlike Unity, which copies the shared material, this makes a fresh white one on first
		/// use.
		/// </summary>
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material ()); } }

		public Bounds bounds { get { return new Bounds (transform.position, Vector3.Scale (size, transform.lossyScale)); } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get {
				GameObject found = Engine.objects.Find (o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera> () != null);
				return found == null ? null : found.GetComponent<Camera> ();
			}
		}

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width * rect.width / (Screen.height * rect.height);
			Vector3 offset = position - transform.position;
			return new Vector3 ((offset.x + halfWidth) / (2 * halfWidth), (offset.y + halfHeight) / (2 * halfHeight), offset.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 viewport = WorldToViewportPoint (position);
			return new Vector3 (Screen.width * (rect.x + viewport.x * rect.width), Screen.height * (rect.y + viewport.y * rect.height), viewport.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 screen, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public class Sprite : Object
	{
	}

	public class TextMesh : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			// Prints the object name instead of playing any clip.
			Console.WriteLine ("[sound] " + name);
		}
	}
}
