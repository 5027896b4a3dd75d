// Stand-in for the part of the Unity engine that runs a game: the scene's objects, the
// MonoBehaviour life cycle called by name as Unity does (Awake, OnEnable, Start, FixedUpdate,
// Update, LateUpdate, OnGUI, OnDisable, OnDestroy), coroutines, scene loading from the
// host's scene data, Instantiate's deep copy and the fixed-step clock. The host (the player, or a
// test) boots a scene, sets input between frames and calls Step for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Scene data: each scene's name, in build order, with the code that builds it.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();

		/// <summary>Messages the engine would write to its log (a scene that is not in the build, ...).</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Game time that passes in one frame at time scale 1.</summary>
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Component> lifeStarted = new HashSet<Component>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> enabledCalled = new HashSet<Component>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> deferred;
		static string pendingScene;
		static float fixedTimeLeft;


		/// <summary>Forgets every object and starts the clock again; then loads the scene at once.</summary>
		public static void Boot(string scene)
		{
			Shutdown();
			coroutines.Clear();
			timedDestroys.Clear();
			Log.Clear();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			GUI.drawn.Clear();
			AudioListener.pause = false;
			Application.Reset();
			pendingScene = null;
			fixedTimeLeft = 0;
			Load(scene);
		}

		/// <summary>Ends the run as closing the app does: every object is disabled and destroyed.</summary>
		public static void Shutdown()
		{
			foreach (GameObject go in objects.ToList()) Remove(go);
			objects.Clear();
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
			foreach (Component c in Live())
				if (c is MonoBehaviour mb && mb.enabled && !lifeStarted.Contains(c) && awoken.Contains(c) && c.owner.activeInHierarchy)
				{
					lifeStarted.Add(c);
					object result = Call(c, "Start");
					if (result is IEnumerator routine) StartCoroutine(mb, routine);
				}
			fixedTimeLeft += Time.deltaTime;
			// Unlike Unity, which caps the time owed to fixed steps at Time.maximumDeltaTime, this
			// stub runs every owed FixedUpdate, however long the frame was.
			while (Time.timeScale > 0 && fixedTimeLeft >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				Time.inFixedStep = false;
			}
			Broadcast("Update");
			RunCoroutines();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			Broadcast("OnGUI");
			foreach (var d in timedDestroys.Where(d => d.Value <= Time.time).ToList())
			{
				timedDestroys.Remove(d);
				Destroy(d.Key);
			}
			DestroyPending();
			PlayerPrefs.Flush();
		}

		public static void Steps(int frames)
		{
			for (int i = 0; i < frames && !Application.hasQuit; i++) Step();
		}

		/// <summary>Every active object in the scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> ActiveObjects()
		{
			return objects.Where(go => !go.destroyed && go.activeInHierarchy).ToList();
		}

		internal static List<T> AllComponents<T>()
		{
			return objects.Where(go => !go.destroyed).SelectMany(go => go.components).OfType<T>().ToList();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static Component Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour) FillSerializedLists(c);
			return c;
		}

		internal static void Added(Component c)
		{
			if (deferred != null) deferred.Add(c);
			else Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.destroyed || c.owner.isAsset || !c.owner.activeInHierarchy) return;
			if (awoken.Add(c)) Call(c, "Awake");
			if (mb.enabled && !c.destroyed && enabledCalled.Add(c)) Call(c, "OnEnable");
		}

		static void Sleep(Component c)
		{
			if (enabledCalled.Remove(c)) Call(c, "OnDisable");
			coroutines.RemoveAll(r => r.owner == c);
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset || wasActive == go.activeInHierarchy) return;
			foreach (Component c in Subtree(go).SelectMany(g => g.components).ToList())
				if (go.activeInHierarchy) Wake(c);
				else Sleep(c);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour) || !awoken.Contains(b) || !b.owner.activeInHierarchy) return;
			if (b.enabled && enabledCalled.Add(b)) Call(b, "OnEnable");
			else if (!b.enabled && enabledCalled.Remove(b)) Call(b, "OnDisable");
		}

		static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		static List<Component> Live()
		{
			return objects.Where(go => !go.destroyed && !go.destroyPending && go.activeInHierarchy)
				.SelectMany(go => go.components).Where(c => !c.destroyed && !c.destroyPending).ToList();
		}

		static void Broadcast(string method)
		{
			foreach (Component c in Live())
				if (c is MonoBehaviour mb && mb.enabled && lifeStarted.Contains(c) && !c.destroyed && c.owner.activeInHierarchy)
					Call(c, method);
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[key] = m;
		}

		static object Call(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, c.GetType().Name + "." + name);
				return null;
			}
		}

		/// <summary>Like Unity, an exception in a script is logged and the frame goes on.</summary>
		public static void LogException(Exception e, string where)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Log.Add(e.GetType().Name + ": " + e.Message + " (in " + where + ") " + at);
		}

		/// <summary>What the physics engine sends when two enabled colliders on active objects meet: OnTrigger{Enter,Stay,Exit}
		/// to the scripts of both. False when either has none, and nothing is sent.</summary>
		public static bool SendTrigger(GameObject a, GameObject b, string phase)
		{
			// Unlike Unity, which sends trigger messages only when at least one collider is a
			// trigger and one of the two has a Rigidbody, this stub needs just an enabled collider
			// on each object.
			Collider first = EnabledCollider(a), second = EnabledCollider(b);
			if (first == null || second == null) return false;
			Send(a, second, "OnTrigger" + phase);
			Send(b, first, "OnTrigger" + phase);
			return true;
		}

		static Collider EnabledCollider(GameObject go)
		{
			// Only the first enabled collider of an object takes part here, while Unity reports
			// each collider that touches.
			return go.activeInHierarchy ? go.GetComponents(typeof(Collider)).Cast<Collider>().FirstOrDefault(c => c.enabled) : null;
		}

		static void Send(GameObject to, Collider collider, string message)
		{
			foreach (Component c in to.components.ToList())
			{
				// Unlike Unity, which sends trigger messages to disabled MonoBehaviours too, this
				// stub skips disabled scripts.
				if (!(c is MonoBehaviour mb) || !mb.enabled || !to.activeInHierarchy) continue;
				MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Collider) }, null);
				try
				{
					if (m != null) m.Invoke(c, new object[] { collider });
				}
				catch (TargetInvocationException e)
				{
					LogException(e.InnerException, c.GetType().Name + "." + message);
				}
			}
		}

		// ---- scenes

		internal static void RequestLoad(string scene)
		{
			if (!Scenes.Any(s => s.Key == scene))
			{
				Log.Add("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = scene;
		}

		internal static bool Loading { get { return pendingScene != null; } }

		static void Load(string scene)
		{
			Action build = Scenes.First(s => s.Key == scene).Value;
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.isAsset).ToList())
				DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			Application.SceneLoaded(scene, Scenes.FindIndex(s => s.Key == scene));
			Time.timeSinceLevelLoad = 0;
			deferred = new List<Component>();
			try
			{
				build();
			}
			finally
			{
				List<Component> made = deferred;
				deferred = null;
				foreach (Component c in made) Wake(c);
			}
		}

		/// <summary>Marks a tree built by scene data as an asset (a prefab): out of the scene, never woken.</summary>
		public static GameObject MakeAsset(GameObject root)
		{
			foreach (GameObject go in Subtree(root))
			{
				go.isAsset = true;
				objects.Remove(go);
			}
			return root;
		}

		internal static GameObject Find(string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
				if (path.StartsWith("/") && go.transform.parent != null) continue;
				Transform t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts.Skip(1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		// ---- destruction

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			obj.destroyPending = true;
			if (obj is GameObject go)
				foreach (GameObject g in Subtree(go)) g.destroyPending = true;
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (t <= 0) Destroy(obj);
			else timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyPending()
		{
			foreach (GameObject go in objects.ToList())
			{
				if (go.destroyed) continue;
				if (go.destroyPending) DestroyNow(go);
				else foreach (Component c in go.components.Where(c => c.destroyPending).ToList()) DestroyComponent(c);
			}
			objects.RemoveAll(g => g.destroyed);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed)
				go.transform.parent.children.Remove(go.transform);
			Remove(go);
		}

		static void Remove(GameObject root)
		{
			foreach (GameObject go in Subtree(root).ToList())
			{
				foreach (Component c in go.components.ToList()) DestroyComponent(c);
				go.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			Sleep(c);
			if (awoken.Remove(c)) Call(c, "OnDestroy");
			lifeStarted.Remove(c);
			c.destroyed = true;
			if (!(c is Transform)) c.owner.components.Remove(c);
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		/// <summary>Resumes each coroutine after Update: one waiting on null every frame, one on WaitForSeconds once the game time is up.</summary>
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !co.owner.owner.activeInHierarchy) continue;
				if (co.routine.Current is WaitForSeconds && Time.time + 1e-4f < co.resumeAt) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void Advance(Coroutine co)
		{
			try
			{
				co.done = !co.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e, co.owner.GetType().Name + " coroutine");
				co.done = true;
			}
			if (!co.done && co.routine.Current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
		}

		// ---- Instantiate

		internal static Object Clone(Object original, Transform parent)
		{
			if (original is Component comp)
			{
				GameObject copy = (GameObject)Clone(comp.gameObject, parent);
				return copy.components[comp.gameObject.components.IndexOf(comp)];
			}
			if (!(original is GameObject source)) return original.Copy();
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component> made = new List<Component>();
			GameObject result = CopyTree(source, map, made);
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			Copy(source.transform, result.transform);
			if (parent != null) result.transform.SetParent(parent, false);
			foreach (Component c in made) Added(c);
			return result;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> made)
		{
			GameObject go = new GameObject(source.name) { layer = source.layer, tag = source.tag };
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			foreach (Component c in source.components)
			{
				if (c is RectTransform) go.AddComponent(typeof(RectTransform));
				if (c is Transform)
				{
					map[c] = go.transform;
					continue;
				}
				Component copy = Attach(go, (Component)Activator.CreateInstance(c.GetType()));
				map[c] = copy;
				made.Add(copy);
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map, made);
				Copy(child, childCopy.transform);
				childCopy.transform.parentValue = go.transform;
				go.transform.children.Add(childCopy.transform);
			}
			return go;
		}

		static void Copy(Transform from, Transform to)
		{
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Transform) return;
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engineType || Serialized(f))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType, true);
		}

		static bool SerializableType(Type t, bool allowList)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsSerializable;
			if (t.IsArray) return allowList && SerializableType(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return allowList && SerializableType(t.GetGenericArguments()[0], false);
			return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value is Delegate || value.GetType().IsValueType) return value;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (value.GetType().GetConstructor(Type.EmptyTypes) == null) return value;
			object clone = Activator.CreateInstance(value.GetType());
			for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(clone, CopyValue(f.GetValue(value), map));
			return clone;
		}

		/// <summary>Like Unity's serializer, serialized List and array fields are never null.</summary>
		static void FillSerializedLists(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) && f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType))
						f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
		}
	}
}
