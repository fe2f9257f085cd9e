// Stand-in for the Unity engine (UnityEngine): saved prefs, camera, screen, assets, renderers, sound, the
// animator and 2D physics, written from the calls the game makes. Nothing is drawn and no sound plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Saved in the file named by the PLAYERPREFS environment variable (default PlayerPrefs.txt),
	/// written on Save.</summary>
	public static class PlayerPrefs
	{
		internal static bool loaded;
		static Dictionary<string, JsonElement> prefs = new Dictionary<string, JsonElement>();

		/// <summary>
		/// Prefs are read from and written to a JSON file whose name comes from an environment
		/// variable, while Unity keeps them in a store that depends on the platform, such as the
		/// registry on Windows.
		/// </summary>
		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }
		static Dictionary<string, JsonElement> Prefs()
		{
			if (!loaded) {
				loaded = true;
				prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
			}
			return prefs;
		}
		static JsonElement Get(string key, JsonValueKind kind, object fallback)
		{
			JsonElement e;
			return Prefs().TryGetValue(key, out e) && e.ValueKind == kind ? e : JsonSerializer.SerializeToElement(fallback);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement e = Get(key, JsonValueKind.Number, defaultValue);
			int i;
			return e.TryGetInt32(out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, JsonValueKind.Number, defaultValue).GetSingle(); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, JsonValueKind.String, defaultValue).GetString(); }
		public static void SetInt(string key, int value) { Prefs()[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetFloat(string key, float value) { Prefs()[key] = JsonSerializer.SerializeToElement(value + 0.0); }
		public static void SetString(string key, string value) { Prefs()[key] = JsonSerializer.SerializeToElement(value); }
		public static bool HasKey(string key) { return Prefs().ContainsKey(key); }
		public static void DeleteAll() { Prefs().Clear(); }
		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Prefs())); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here, while Unity reports the real size of the window
		/// or display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>An orthographic camera showing orthographicSize units above and below its centre.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
		float pixels { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixels + Screen.width / 2f, (p.y - c.y) * pixels + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / pixels + c.x, (p.y - Screen.height / 2f) / pixels + c.y, p.z + c.z);
		}
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Nothing plays in this stub, while Unity makes a temporary AudioSource at the position
		/// and plays the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class LineRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public float minEnergy, maxEnergy;
	}

	/// <summary>Keeps parameters only. The host may tie a trigger to a method of the object, called after a
	/// delay in game time: that is how an animation event reaches a script.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, KeyValuePair<string, float>> events = new Dictionary<string, KeyValuePair<string, float>>();
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void AddEvent(string trigger, string method, float time) { events[trigger] = new KeyValuePair<string, float>(method, time); }
		public void SetTrigger(string name)
		{
			KeyValuePair<string, float> e;
			if (events.TryGetValue(name, out e)) Engine.After(gameObject, e.Key, e.Value);
		}
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
		/// <summary>
		/// Nothing happens here, while in Unity this moves the animator into the named state.
		/// </summary>
		public void Play(string stateName) { }
	}

	public static class GUI
	{
		/// <summary>
		/// Both draw nothing here, while Unity draws a box or a texture in the given rectangle.
		/// </summary>
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	// ---- 2D physics: shapes overlap and rays; bodies move by their velocity, with no other response ----

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
		/// <summary>Half size of the box around the shape.</summary>
		internal abstract Vector2 extents { get; }
		internal abstract bool Overlaps(Collider2D other);
		/// <summary>Distance along the ray to the shape, 0 from inside, or -1.</summary>
		internal abstract float Ray(Vector2 origin, Vector2 dir);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extents { get { return new Vector2(radius, radius); } }
		internal override bool Overlaps(Collider2D other)
		{
			CircleCollider2D c = other as CircleCollider2D;
			if (c != null) return (center - c.center).magnitude < radius + c.radius;
			Vector2 e = other.extents, d = center - other.center;
			Vector2 near = new Vector2(Math.Max(-e.x, Math.Min(e.x, d.x)), Math.Max(-e.y, Math.Min(e.y, d.y)));
			return (d - near).magnitude < radius;
		}
		internal override float Ray(Vector2 origin, Vector2 dir)
		{
			Vector2 m = origin - center;
			float b = Vector2.Dot(m, dir), c = Vector2.Dot(m, m) - radius * radius;
			if (c <= 0) return 0;
			float disc = b * b - c;
			return b > 0 || disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extents { get { return size / 2; } }
		internal override bool Overlaps(Collider2D other)
		{
			if (other is CircleCollider2D) return other.Overlaps(this);
			Vector2 d = center - other.center, e = extents + other.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y;
		}
		internal override float Ray(Vector2 origin, Vector2 dir)
		{
			Vector2 lo = center - extents, hi = center + extents;
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y }, d = { dir.x, dir.y }, l = { lo.x, lo.y }, h = { hi.x, hi.y };
			for (int i = 0; i < 2; i++) {
				if (Math.Abs(d[i]) < 1e-6f) {
					if (o[i] < l[i] || o[i] > h[i]) return -1;
					continue;
				}
				float t1 = (l[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Only this velocity moves the body in Step: no gravity and no collision response act on
		/// it, unlike Unity's Rigidbody2D.
		/// </summary>
		public Vector2 velocity;
		public float mass = 1;
		/// <summary>A force acts over one physics step.</summary>
		public void AddForce(Vector2 force) { velocity += force * Engine.step / mass; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		static IEnumerable<Collider2D> Colliders()
		{
			return Object.FindObjectsOfType<Collider2D>().Where(c => c._enabled);
		}

		/// <summary>The nearest enabled collider on a layer of the mask that the ray meets within distance.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.normalized;
			RaycastHit2D hit = new RaycastHit2D { distance = float.PositiveInfinity };
			foreach (Collider2D c in Colliders())
				if ((layerMask & 1 << c.go.layer) != 0) {
					float t = c.Ray(origin, dir);
					if (t >= 0 && t <= distance && t < hit.distance)
						hit = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
				}
			return hit.collider == null ? new RaycastHit2D() : hit;
		}

		/// <summary>Moves the bodies, then sends OnTriggerEnter2D (either is a trigger) or OnCollisionEnter2D
		/// to both objects of each pair that began to overlap.</summary>
		internal static void Step()
		{
			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
				rb.transform.position += (Vector3)(rb.velocity * Engine.step);
			List<Collider2D> all = Colliders().ToList();
			var now = new HashSet<Tuple<long, long>>();
			var enter = new List<Collider2D[]>();
			// Every pair of enabled colliders is tested here, even where neither has a
			// Rigidbody2D, while Unity sends these messages only when at least one of the pair has
			// one; no Stay or Exit messages are ever sent here.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j])) {
						var key = all[i].id < all[j].id ? Tuple.Create(all[i].id, all[j].id) : Tuple.Create(all[j].id, all[i].id);
						now.Add(key);
						if (!Engine.contacts.Contains(key)) enter.Add(new[] { all[i], all[j] });
					}
			Engine.contacts = now;
			foreach (Collider2D[] pair in enter)
				for (int k = 0; k < 2; k++) {
					Collider2D self = pair[k], other = pair[1 - k];
					if (self.destroyed || other.destroyed || !self.go.activeInHierarchy) continue;
					if (self.isTrigger || other.isTrigger)
						self.go.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
					else
						self.go.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other }, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
}
