// Stand-in for the Unity player loop (Unity is not available here): host hooks to register scenes, prefabs and
// resources and to step frames; holds the world (objects, lifecycle, coroutines, Invoke, timed destroys, loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Each Step hands this fixed 1/30 s to Time.BeginFrame, whereas Unity's deltaTime follows
		/// how long each frame really took.
		/// </summary>
		const float FrameTime = 1f / 30f;
		public static bool QuitRequested;
		public static Action<string> Output = Console.WriteLine;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int buildDepth, assetDepth;
		static bool inFrame;
		static string pendingLevel;

		class InvokeCall {
			public MonoBehaviour owner; public string method; public double due; public float rate; public int frame;
		}

		// ---- host API ----

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		public static GameObject MakePrefab (string name, Action<GameObject> build) {
			assetDepth++;
			try {
				var go = new GameObject(name);
				if (build != null) build(go);
				return go;
			} finally { assetDepth--; }
		}

		public static void RegisterResource (string path, Object asset) { resources[path] = asset; }

		public static void Run (float seconds) {
			double end = Time.unscaledTimeD + seconds - 1e-6;
			while (Time.unscaledTimeD < end && !QuitRequested) Step();
		}

		public static void Step () {
			inFrame = true;
			try {
				Time.BeginFrame(FrameTime);
				RunStarts();
				while (Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD + 1e-7) {
					Time.fixedTimeD += Time.fixedDeltaTime;
					Time.inFixed = true;
					try {
						foreach (var mb in Live()) if (mb.started && mb.CanUpdate) mb.Call("FixedUpdate");
						Physics.Simulate(Time.fixedDeltaTime);
					} finally { Time.inFixed = false; }
				}
				RunStarts();
				foreach (var mb in Live()) if (mb.started && mb.CanUpdate) mb.Call("Update");
				RunCoroutines();
				RunInvokes();
				foreach (var mb in Live()) if (mb.started && mb.CanUpdate) mb.Call("LateUpdate");
				foreach (var mb in Live()) if (mb.started && mb.CanUpdate) mb.Call("OnGUI");
				EndOfFrame();
				Input.EndFrame();
			} finally { inFrame = false; }
		}

		// Runs a host action (e.g. a button click) as Unity runs input handling: a LoadLevel or Destroy it asks for
		// happens when it returns, not in the middle of it.
		internal static void HostCall (Action action) {
			if (inFrame) { action(); return; }
			inFrame = true;
			try { action(); } finally { inFrame = false; }
			DestroyDue();
			LoadPending();
		}

		public static void Reset () {
			foreach (var go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear(); components.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear();
			destroyQueue.Clear(); asyncLoads.Clear(); scenes.Clear(); resources.Clear();
			buildDepth = 0; assetDepth = 0; inFrame = false; pendingLevel = null;
			QuitRequested = false; Output = Console.WriteLine;
			Time.Reset(); Input.Reset(); Screen.Reset(); Physics.Reset(); PlayerPrefs.Reset();
			AudioListener.pause = false; Application.isMobilePlatform = true; Application.loadedLevelName = "";
		}

		// ---- scenes ----

		internal static void LoadLevel (string name) {
			if (inFrame) pendingLevel = name; else LoadNow(name);
		}

		/// <summary>
		/// Here progress rises by 0.25 per EndOfFrame whatever the scene, so from 0 it reads 0.25,
		/// 0.5, 0.75 and 1 over four frames, the scene builds in the fifth and only then is isDone
		/// set; Unity's progress follows real loading work and holds at 0.9 while activation is
		/// held back.
		/// </summary>
		internal static AsyncOperation LoadLevelAsync (string name) {
			var op = new AsyncOperation { sceneName = name };
			asyncLoads.Add(op);
			return op;
		}

		static void LoadNow (string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var go in objects.ToArray())
				if (!go.destroyed && !go.isAsset && go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			buildDepth++;
			try { build(); } finally { buildDepth--; }
			if (buildDepth == 0) FlushPending();
		}

		static void FlushPending () {
			var list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (var mb in list) mb.pending = false;
			foreach (var mb in list) {
				if (mb.destroyed || mb.awoken || !mb.gameObject.activeInHierarchy) continue;
				mb.DoAwake();
				if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Call("OnEnable");
			}
		}

		// ---- lifecycle ----

		internal static void Register (GameObject go) { objects.Add(go); }
		internal static void Register (Component c) { components.Add(c); }

		// A component was added or instantiated: Awake/OnEnable now, or after the scene build, or on activation.
		internal static void Added (Component c) {
			var mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.isAsset) return;
			if (buildDepth > 0) { mb.pending = true; pendingAwake.Add(mb); return; }
			if (!c.gameObject.activeInHierarchy) return;
			mb.DoAwake();
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Call("OnEnable");
		}

		internal static void ActiveChanged (GameObject go, bool active) {
			if (go.isAsset || go.destroyed) return;
			foreach (var c in go.comps.ToArray()) {
				var mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || mb.pending) continue;
				if (active) {
					if (!go.activeInHierarchy) return;
					if (!mb.awoken) mb.DoAwake();
					if (mb.enabled && !mb.destroyed && go.activeInHierarchy) mb.Call("OnEnable");
				} else {
					StopCoroutines(mb);
					if (mb.awoken && mb.enabled) mb.Call("OnDisable");
				}
			}
			foreach (var t in go.transform.kids.ToArray())
				if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, active);
		}

		internal static void EnabledChanged (Behaviour b) {
			var mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.pending || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.Call(mb.enabled ? "OnEnable" : "OnDisable");
		}

		static List<MonoBehaviour> Live () {
			var list = new List<MonoBehaviour>();
			foreach (var c in components) {
				var mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.awoken && !mb.gameObject.isAsset) list.Add(mb);
			}
			return list;
		}

		static void RunStarts () {
			for (int pass = 0; pass < 10; pass++) {
				bool any = false;
				foreach (var mb in Live()) {
					if (mb.started || !mb.CanUpdate) continue;
					mb.started = true;
					any = true;
					mb.Call("Start");
				}
				if (!any) return;
			}
		}

		internal static MethodInfo FindMethod (Type type, string name, int args) {
			var key = (type, name, args);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			MethodInfo loose = null;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType) {
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == args) { found = m; break; }
					if (n <= 1 && loose == null) loose = m;
				}
			}
			found = found ?? loose;
			methodCache[key] = found;
			return found;
		}

		internal static void LogException (Exception e) {
			// Only the exception type, message and the first stack-trace line reach
			// Debug.LogError, whereas Unity's console keeps the whole stack trace.
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + (where.Length > 0 ? " " + where : ""));
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance (Coroutine co) {
			co.wait = null; co.until = -1; co.frame = -1;
			while (true) {
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); } catch (Exception e) { LogException(e); co.done = true; return; }
				if (!more) {
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				var ws = y as WaitForSeconds;
				var ie = y as IEnumerator;
				if (ws != null) co.until = Time.timeD + ws.seconds;
				else if (y is AsyncOperation || y is Coroutine) co.wait = y;
				else if (ie != null) { co.stack.Push(ie); continue; }
				else co.frame = Time.frameCount;
				return;
			}
		}

		static void RunCoroutines () {
			foreach (var co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				var op = co.wait as AsyncOperation;
				var sub = co.wait as Coroutine;
				bool ready = op != null ? op.isDone : sub != null ? sub.done
					: co.until >= 0 ? Time.timeD >= co.until - 1e-7 : Time.frameCount > co.frame;
				if (ready) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines (MonoBehaviour owner) {
			foreach (var co in coroutines) if (co.owner == owner) co.done = true;
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay, float rate) {
			invokes.Add(new InvokeCall { owner = owner, method = method, due = Time.timeD + delay, rate = rate, frame = Time.frameCount });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method) {
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes () {
			foreach (var call in invokes.ToArray()) {
				if (call.owner.destroyed) { invokes.Remove(call); continue; }
				if (Time.timeD < call.due - 1e-7 || Time.frameCount <= call.frame || !invokes.Contains(call)) continue;
				if (call.rate > 0f) call.due += call.rate; else invokes.Remove(call);
				var m = FindMethod(call.owner.GetType(), call.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
				else call.owner.Call(call.method);
			}
		}

		// ---- destruction ----

		internal static void Destroy (Object obj, float delay) {
			if (obj == null) return;
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.timeD + delay));
		}

		static void EndOfFrame () {
			DestroyDue();
			foreach (var op in asyncLoads.ToArray()) {
				if (op.progress < 1f) { op.progress = Mathf.Min(1f, op.progress + 0.25f); continue; }
				asyncLoads.Remove(op);
				LoadNow(op.sceneName);
				op.isDone = true;
			}
			LoadPending();
		}

		static void DestroyDue () {
			foreach (var entry in destroyQueue.ToArray()) {
				if (entry.Value > Time.timeD + 1e-7) continue;
				destroyQueue.Remove(entry);
				DestroyNow(entry.Key);
			}
		}

		static void LoadPending () {
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			LoadNow(name);
		}

		internal static void DestroyNow (Object obj) {
			if (obj == null) return;
			var go = obj as GameObject;
			var c = obj as Component;
			if (go != null) {
				foreach (var t in go.transform.kids.ToArray()) DestroyNow(t.gameObject);
				for (int i = go.comps.Count - 1; i >= 0; i--) RemoveComponent(go.comps[i]);
				if (go.transform.parent != null) go.transform.parent.kids.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			} else if (c is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (c != null) {
				RemoveComponent(c);
				c.gameObject.comps.Remove(c);
			} else obj.destroyed = true;
		}

		static void RemoveComponent (Component c) {
			var mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !c.gameObject.isAsset) {
				if (mb.enabled && c.gameObject.activeInHierarchy) mb.Call("OnDisable");
				mb.Call("OnDestroy");
			}
			if (mb != null) { StopCoroutines(mb); CancelInvoke(mb, null); }
			c.destroyed = true;
			components.Remove(c);
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = true;
			foreach (var c in go.comps) c.destroyed = true;
		}
	}
}
