/*
 * Stand-in for the game engine's built-in components (UnityEngine 4.x): the camera, 2D colliders
 * and ray casts, and drawing and sound components that keep what they are given but draw and play
 * nothing.
 */
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera: the screen's centre is the camera's position, and its
	/// height is 2 x orthographicSize world units.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(o => o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Collider2D : Component { }

	/// <summary>A box of size, centred at the transform's position plus offset, both scaled.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal bool Contains(Vector2 p)
		{
			Vector3 s = transform.localScale, c = transform.position;
			return System.Math.Abs(p.x - c.x - offset.x * s.x) <= size.x * System.Math.Abs(s.x) / 2
				&& System.Math.Abs(p.y - c.y - offset.y * s.y) <= size.y * System.Math.Abs(s.y) / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>Hits the active box collider that holds the origin point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D
			{
				collider = Engine.Scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).FirstOrDefault(b => b != null && b.Contains(origin))
			};
		}
	}

	public class Sprite : Object
	{
		/// <summary>In world units at scale 1.</summary>
		public Vector2 size = new Vector2(1, 1);
	}

	public class Material : Object { }
	public class RuntimeAnimatorController : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public Material material;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		internal virtual Vector2 size { get { return Vector2.zero; } }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(size.x * s.x, size.y * s.y, 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		internal override Vector2 size { get { return sprite == null ? Vector2.zero : sprite.size; } }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>Plays nothing; keeps the last trigger and the integers it is given.</summary>
	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public string trigger;
		public System.Collections.Generic.Dictionary<string, int> integers;

		public void SetTrigger(string name) { trigger = name; }

		public void SetInteger(string name, int value)
		{
			if (integers == null) integers = new System.Collections.Generic.Dictionary<string, int>();
			integers[name] = value;
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
