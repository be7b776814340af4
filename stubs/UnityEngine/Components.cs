// Stand-in for the Unity engine (not Unity's code): sprites, colliders, sound, animation and the
// camera, with no rendering and no real sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }
		/// <summary>A new texture is opaque white.</summary>
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		Sprite() { }
		public Texture2D texture { get; private set; }
		public Rect textureRect { get; private set; }
		/// <summary>In local units, around the pivot.</summary>
		public Bounds bounds { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
			return new Sprite { texture = texture, textureRect = rect, bounds = new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y), size) };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.zero); }
		/// <summary>The world box after the transform; its z is the object's z, with no depth.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds b = LocalBox();
				float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
				for (int i = 0; i < 4; i++)
				{
					Vector3 p = transform.TransformPoint(new Vector3(i % 2 == 0 ? b.min.x : b.max.x, i < 2 ? b.min.y : b.max.y));
					x0 = System.Math.Min(x0, p.x); x1 = System.Math.Max(x1, p.x);
					y0 = System.Math.Min(y0, p.y); y1 = System.Math.Max(y1, p.y);
				}
				return new Bounds(new Vector3((x0 + x1) / 2, (y0 + y1) / 2, transform.position.z), new Vector3(x1 - x0, y1 - y0, 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		Vector3 center;
		/// <summary>Takes the sprite's box when the object has one.</summary>
		internal override void Added()
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) { size = sr.sprite.bounds.size; center = sr.sprite.bounds.center; }
		}
		internal override Bounds LocalBox() { return new Bounds(center, size); }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>Every enabled collider on the segment; with a zero direction, those holding the origin.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 end = new Vector2(origin.x + direction.x * distance, origin.y + direction.y * distance);
			// Hits come in the order of the object list, with only the collider filled in, whereas
			// Unity's RaycastAll sorts hits by distance from the origin and also gives the point,
			// normal and distance.
			return Host.Colliders().Where(c => Host.Crosses(c.bounds, origin, end))
				.Select(c => new RaycastHit2D { collider = c }).ToArray();
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		float from;
		/// <summary>From the start of play until the clip's length has passed in game time.</summary>
		public bool isPlaying { get { return playing && clip != null && Time.time >= from && Time.time < from + clip.length; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; from = Time.time + delay; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Only logs the clip's name, where Unity plays the clip from a temporary object at the
		/// position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("PlayClipAtPoint " + (clip == null ? "null" : clip.name)); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { values[name] = value; }
		public int GetInteger(string name) { int v; return values.TryGetValue(name, out v) ? v : 0; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startSize = 1;
	}

	/// <summary>Orthographic, looking down z, on a screen of 800 x 600.</summary>
	public class Camera : Behaviour
	{
		internal const float Width = 800, Height = 600;
		public float orthographicSize = 5;
		public static Camera main { get { GameObject g = Host.Active().FirstOrDefault(o => o.tag == "MainCamera" && o.GetComponent<Camera>()); return g == null ? null : g.GetComponent<Camera>(); } }
		float UnitsPerPixel { get { return 2 * orthographicSize / Height; } }
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x - Width / 2) * UnitsPerPixel, c.y + (s.y - Height / 2) * UnitsPerPixel, c.z + s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Width / 2, (w.y - c.y) / UnitsPerPixel + Height / 2, w.z - c.z);
		}
	}
}
