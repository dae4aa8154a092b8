// Stand-in for Unity's built-in components and 2D physics queries (Renderer, SpriteRenderer, Camera,
// Animator, AudioSource, the 2D colliders, Physics2D, UI Image): plain state, no rendering, no
// rigid bodies. Bounds ignore rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size;
	}

	public class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is rendered, so there are no pixels to read or keep.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		public override string ToString() { return string.Format("Texture2D {0}x{1}", width, height); }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public string sortingLayerName = "Default";
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
		public bool flipX;
		public Sprite sprite;

		public override Bounds bounds
		{
			get
			{
				Vector2 size = sprite == null ? new Vector2(0, 0) : sprite.size;
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0));
			}
		}
	}

	/// <summary>Orthographic, over Screen.width x Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				return Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			float height = orthographicSize * 2;
			return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * height * aspect,
				centre.y + (position.y / Screen.height - 0.5f) * height, centre.z + position.z);
		}
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	/// <summary>Keeps its bools and the state last played; every state lasts stateLength seconds.</summary>
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string currentState;
		public float stateLength = 1;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		public void Play(string stateName) { currentState = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = stateLength }; }
	}

	/// <summary>Playing records the object's name in Engine.soundsPlayed.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool mute;

		public void Play() { Engine.soundsPlayed.Add(gameObject.name); }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		protected Vector3 Centre() { return transform.position + Scaled(offset); }
		protected Vector3 Scaled(Vector2 v) { return new Vector3(v.x * transform.localScale.x, v.y * transform.localScale.y, 0); }

		public virtual Bounds bounds { get { return new Bounds(Centre(), Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public override Bounds bounds { get { Vector3 s = Scaled(size); return new Bounds(Centre(), new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0)); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get
			{
				float d = 2 * radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
				return new Bounds(Centre(), new Vector3(d, d, 0));
			}
		}
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0);
				foreach (Vector2 point in points)
				{
					Vector3 p = Centre() + Scaled(point);
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), 0);
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), 0);
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	public struct LayerMask
	{
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Dojo" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics2D
	{
		/// <summary>The nearest collider on the mask's layers that the ray meets; distance 0 from inside one.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var nearest = new RaycastHit2D { distance = float.MaxValue };
			foreach (Collider2D collider in Engine.Colliders())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				Bounds b = collider.bounds;
				float enter = 0, leave = distance;
				if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref enter, ref leave)
					&& Slab(origin.y, direction.y, b.min.y, b.max.y, ref enter, ref leave) && enter < nearest.distance)
					nearest = new RaycastHit2D { collider = collider, distance = enter };
			}
			return nearest.collider == null ? new RaycastHit2D() : nearest;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float leave)
		{
			if (direction == 0)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			leave = Math.Min(leave, Math.Max(t1, t2));
			return enter <= leave;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		private float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
	}
}
