// Stand-in for the Unity engine's player loop (UnityEngine): what the Unity player does between the game's
// scripts. The host program registers scenes and assets, then runs frames of 1/30 s:
// Start, FixedUpdate and 2D contacts, Update, due Invokes, coroutines, OnGUI, end-of-frame coroutines,
// destroys, then a pending scene change. An exception in a script is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly 1/30 s of game time, scaled only by Time.timeScale, unlike
		/// Unity, where Time.deltaTime follows how long each real frame took.
		/// </summary>
		public const float step = 1f / 30;
		public static int frameCount { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, List<Object>> resources = new Dictionary<string, List<Object>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Timed> timed = new List<Timed>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static HashSet<Tuple<long, long>> contacts = new HashSet<Tuple<long, long>>();
		static bool building;
		static string nextScene;

		class Timed
		{
			public Object owner;
			public string method;
			public double time;
			public int frame;
			public Action action;
		}

		// ---- what the host calls ----

		/// <summary>A new run of the player: no objects, scenes or assets, saved prefs read again, and
		/// every static of the scripts and of the stand-ins back to its start, as after a domain reload.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); resources.Clear(); scenes.Clear(); timed.Clear(); routines.Clear(); destroys.Clear();
			contacts.Clear();
			building = false;
			nextScene = null;
			frameCount = 0;
			Time.now = 0;
			Time.timeScale = 1;
			// Each run starts the random generator from seed 0, so runs repeat the same numbers;
			// the Unity player seeds it differently on each start.
			Random.seed = 0;
			AudioListener.volume = 1;
			Application.loadedLevelName = "";
			PlayerPrefs.loaded = false;
			Soomla.Store.SoomlaStore.Reset();
			Soomla.Levelup.SoomlaLevelUp.Reset();
			Soomla.Profile.SoomlaProfile.Reset();
			AdColony.Reset();
			AppLovin.Reset();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (a.GetReferencedAssemblies().Any(n => n.Name == "Stubs"))
					foreach (Type t in a.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !t.ContainsGenericParameters))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly)
								f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		public static void AddResource(string name, Object asset)
		{
			if (!resources.ContainsKey(name)) resources[name] = new List<Object>();
			resources[name].Add(asset);
		}

		/// <summary>Runs build with nothing woken, then wakes what it made, as Unity loads serialized values
		/// before any Awake.</summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building = true;
			try { build(); } finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList()) Wake(g);
		}

		/// <summary>Takes the object and its children out of the scene: they never wake; clones do.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (GameObject g in Subtree(go, false)) {
				g.prefab = true;
				objects.Remove(g);
			}
		}

		/// <summary>Calls action after that many frames, whatever the time scale: how outside services answer.</summary>
		public static void Later(Action action, int frames = 1)
		{
			timed.Add(new Timed { action = action, frame = frameCount + frames });
		}

		/// <summary>Raises an event to each handler, logging a handler's exception and going on to the next.</summary>
		public static void Raise(Delegate handlers, params object[] args)
		{
			if (handlers == null) return;
			foreach (Delegate d in handlers.GetInvocationList())
				try { d.DynamicInvoke(args); } catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour mb in Scripts().Where(m => !m.started).ToList())
				if (!mb.destroyed && mb._enabled && mb.go.activeInHierarchy) {
					mb.started = true;
					Call(mb, "Start", null, false);
				}
			if (Time.timeScale > 0) {
				// FixedUpdate and the 2D physics step run exactly once per frame while time runs,
				// unlike Unity, whose fixed step (0.02 s by default) can run zero, one or several
				// times in one frame.
				CallAll("FixedUpdate");
				Physics2D.Step();
			}
			CallAll("Update");
			foreach (Timed t in timed.Where(t => t.frame > 0 ? t.frame <= frameCount : t.time <= Time.now).ToList()) {
				timed.Remove(t);
				if (t.action != null) Catch(t.action);
				else if (t.owner != null) Call((MonoBehaviour)t.owner, t.method, null, false);
			}
			Resume(false);
			CallAll("OnGUI");
			Resume(true);
			foreach (var d in destroys.Where(d => d.Value <= Time.now).ToList()) {
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (nextScene != null) {
				string name = nextScene;
				nextScene = null;
				foreach (GameObject g in objects.Where(g => g._transform._parent == null && !g.persistent).ToList()) DestroyNow(g);
				contacts.Clear();
				Application.loadedLevelName = name;
				Build(scenes[name]);
			}
		}

		// ---- what the stand-in's classes call ----

		internal static T Check<T>(T o) where T : Object
		{
			if (o.destroyed)
				throw new MissingReferenceException("The object of type '" + o.GetType().Name + "' has been destroyed but you are still trying to access it.");
			return o;
		}

		internal static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		internal static List<GameObject> Subtree(GameObject go, bool activeOnly)
		{
			var list = new List<GameObject> { go };
			foreach (Transform t in go._transform.children)
				if (!activeOnly || t.go.active)
					list.AddRange(Subtree(t.go, activeOnly));
			return list;
		}

		internal static void LoadLevel(string name)
		{
			if (scenes.ContainsKey(name)) nextScene = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Awake, then OnEnable, for each script of a live active object not yet woken.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || go.prefab || go.destroyed || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.awoken && !mb.destroyed) {
					mb.awoken = true;
					Call(mb, "Awake", null, false);
					if (mb._enabled && !mb.destroyed) Call(mb, "OnEnable", null, false);
				}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			if (value) {
				go.active = true;
				foreach (GameObject g in Subtree(go, true))
					if (g.activeInHierarchy && !building && !g.prefab)
						foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
							if (!mb.awoken) Wake(g);
							else if (mb._enabled) Call(mb, "OnEnable", null, false);
				return;
			}
			List<GameObject> was = Subtree(go, true).Where(g => g.activeInHierarchy).ToList();
			go.active = false;
			foreach (GameObject g in was)
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && mb._enabled) Call(mb, "OnDisable", null, false);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed && mb.go.activeInHierarchy)
				Call(mb, mb._enabled ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void Send(GameObject go, string method, object value, SendMessageOptions options, bool upwards)
		{
			bool received = false;
			for (GameObject g = Check(go); g != null; g = upwards && g._transform._parent != null ? g._transform._parent.go : null)
				if (g.activeInHierarchy)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
						received |= Call(mb, method, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>Calls the most derived method of that name, of any access, with the value when it takes one.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object value, bool withValue)
		{
			string key = mb.GetType().FullName + "." + name + withValue;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null || mb.destroyed) return m != null;
			try {
				ParameterInfo[] p = m.GetParameters();
				object result = m.Invoke(mb, p.Length == 0 ? null : new[] { Convert(value, p[0].ParameterType) });
				if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			} catch (Exception e) {
				LogException(e);
			}
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is Vector2 && type == typeof(Vector3)) return (Vector3)(Vector2)value;
			if (value is Vector3 && type == typeof(Vector2)) return (Vector2)(Vector3)value;
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour mb in Scripts().ToList())
				if (mb.started && mb._enabled && !mb.destroyed && mb.go.activeInHierarchy)
					Call(mb, name, null, false);
		}

		static void Catch(Action action)
		{
			try { action(); } catch (Exception e) { LogException(e); }
		}

		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Trim().Length > 0) ?? "";
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = mb, routine = routine };
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try {
				if (!c.routine.MoveNext()) return;
			} catch (Exception e) {
				LogException(e);
				return;
			}
			object y = c.routine.Current;
			c.frame = frameCount;
			c.endOfFrame = y is WaitForEndOfFrame;
			c.until = y is WaitForSeconds ? Time.now + ((WaitForSeconds)y).seconds - 1e-6 : 0;
			routines.Add(c);
		}

		/// <summary>Coroutines of destroyed or deactivated scripts stop.</summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in routines.Where(c => c.endOfFrame == endOfFrame).ToList())
				if (endOfFrame || (c.frame < frameCount && Time.now >= c.until)) {
					routines.Remove(c);
					if (!c.owner.destroyed && c.owner.go.activeInHierarchy) Step(c);
				}
		}

		internal static void Invoke(MonoBehaviour mb, string method, float time)
		{
			timed.Add(new Timed { owner = mb, method = method, time = Time.now + time - 1e-6 });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			timed.RemoveAll(t => t.owner == (Object)mb && (method == null || t.method == method));
		}

		/// <summary>Sends a message to the object after a time in game time, unless it was destroyed.</summary>
		internal static void After(GameObject go, string method, float time)
		{
			timed.Add(new Timed { action = () => { if (!go.destroyed) go.SendMessage(method, SendMessageOptions.DontRequireReceiver); }, time = Time.now + time });
		}

		// ---- objects ----

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(src, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy._transform.position = position;
			copy._transform.rotation = rotation;
			foreach (GameObject g in Subtree(copy, false)) Wake(g);
			return map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src._transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			g.tag = src.tag;
			g.layer = src.layer;
			g.active = src.active;
			map[src] = g;
			map[src._transform] = g._transform;
			g._transform.CopyFrom(src._transform);
			if (parent != null) {
				g._transform._parent = parent;
				parent.children.Add(g._transform);
			}
			foreach (Component c in src.components)
				if (!(c is Transform)) {
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Attach(n);
					map[c] = n;
				}
			foreach (Transform t in src._transform.children) Clone(t.go, g._transform, map);
			return g;
		}

		/// <summary>Scripts copy their serialized fields (public or [SerializeField]); the engine's own
		/// components copy all theirs. References inside the cloned tree point at the clones.</summary>
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool script = src is MonoBehaviour;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsNotSerialized && (!script || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour) ((Behaviour)dst)._enabled = ((Behaviour)src)._enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object, r;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out r) ? r : o;
			Array a = value as Array;
			if (a == null) return value;
			Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
			return n;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go == null && c == null) {
				obj.destroyed = true;
				return;
			}
			List<GameObject> tree = go != null ? Subtree(go, false) : new List<GameObject>();
			List<Component> parts = go != null ? tree.SelectMany(g => g.components).ToList() : new List<Component> { c };
			foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>())
				if (mb.awoken && mb._enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable", null, false);
			foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>())
				if (mb.awoken) Call(mb, "OnDestroy", null, false);
			foreach (Component part in parts) part.destroyed = true;
			if (c != null) c.go.components.Remove(c);
			foreach (GameObject g in tree) {
				g.destroyed = true;
				objects.Remove(g);
			}
			if (go != null && go._transform._parent != null) go._transform._parent.children.Remove(go._transform);
		}

		// ---- what the host reads ----

		/// <summary>Each active, enabled Text of the scene, in the order the objects were made.</summary>
		public static IEnumerable<Text> Texts()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Text>()).Where(t => t._enabled);
		}

		/// <summary>Whether a tap reaches the object: it is active, and a Button on it is enabled, interactable
		/// and shown by an enabled Image, if it has one.</summary>
		public static bool Tappable(GameObject go)
		{
			Button b = go.GetComponent<Button>();
			Image i = go.GetComponent<Image>();
			return go.activeInHierarchy && (b == null || b._enabled && b.interactable && (i == null || i._enabled));
		}
	}
}
