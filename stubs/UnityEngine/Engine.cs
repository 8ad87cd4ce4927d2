// The stand-in engine's driver (not a Unity type): world, frame loop, messages, coroutines, scenes, device log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Every frame advances time by this fixed step (times timeScale), unlike Unity, where
		/// deltaTime is the measured length of the frame.
		/// </summary>
		public const float DeltaTime = 0.02f;
		public static bool QuitRequested;
		public static List<string> DeviceLog = new List<string>();
		public static List<string> GuiDrawn = new List<string>();
		public static List<string> Errors = new List<string>();
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static event Action<string> SceneLeaving;

		internal static List<GameObject> all = new List<GameObject>();
		static List<GameObject> assets = new List<GameObject>();
		static List<Component> pending = new List<Component>();
		internal static int defer;
		static bool inFrame, inEnd;
		static List<Coroutine> routines = new List<Coroutine>();
		internal class Inv { public MonoBehaviour mb; public string name; public double due; }
		internal static List<Inv> invokes = new List<Inv>();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		static int pendingLoad = -1;
		internal static string sceneName = "";
		internal static double time, realtime;
		internal static float timeScale = 1, lastDelta;
		internal static int frameCount;
		internal static string guiClick;
		internal static List<string> guiPass;
		static GameObject mouseDownOn;

		public static void Reset(string prefsPath, int seed) {
			// The old world quits: its behaviours get OnDisable/OnDestroy, so static events lose their listeners.
			foreach (var g in Live().ToArray()) if (g.transform.parentT == null) DestroyNow(g);
			PlayerPrefs.Bind(prefsPath);
			foreach (var g in all.Concat(assets).ToArray()) Kill(g);
			all.Clear(); assets.Clear(); pending.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); scenes.Clear(); loads.Clear();
			Resources.Clear();
			pendingLoad = -1; sceneName = ""; defer = 0; inFrame = inEnd = false;
			time = realtime = 0; timeScale = 1; lastDelta = 0; frameCount = 0;
			Random.InitState(seed);
			QuitRequested = false; DeviceLog.Clear(); GuiDrawn.Clear(); Errors.Clear(); guiClick = null; guiPass = null; mouseDownOn = null;
			Input.Clear();
			SceneLeaving = null;
			if (OnReset != null) OnReset();
		}
		// A reset is a restart of the game: singletons of the game's own code drop their instance.
		public static event Action OnReset;
		static void Kill(GameObject g) {
			g.destroyed = true;
			foreach (var c in g.comps) c.destroyed = true;
			foreach (var ch in g.transform.children) Kill(ch.gameObject);
		}

		public static void Device(string line) { Console.Error.WriteLine(line); DeviceLog.Add(line); }

		// ---- objects ----
		// A view, not a copy (the frame loop walks it three times a frame): a caller that destroys or builds objects
		// while walking takes Live().ToArray().
		internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed); }
		public static IEnumerable<GameObject> Roots() { return Live().Where(g => g.transform.parentT == null); }

		public static void MakeAsset(GameObject go) {
			if (go.asset) return;
			go.transform.SetParent(null, true);
			go.asset = true;
			assets.Add(go);
			Unlist(go);
		}
		static void Unlist(GameObject g) { all.Remove(g); foreach (var ch in g.transform.children) Unlist(ch.gameObject); }
		static void Enlist(GameObject g) { all.Add(g); foreach (var ch in g.transform.children) Enlist(ch.gameObject); }

		// Builds objects as a scene file does: Awake/OnEnable run after the whole build.
		public static void BuildObjects(Action build) {
			defer++;
			try { build(); } finally { defer--; }
			Flush();
		}
		internal static void Flush() {
			if (defer > 0) return;
			while (pending.Count > 0) {
				var list = pending.ToArray();
				pending.Clear();
				foreach (var c in list) if (!c.destroyed && !c.awoken && !c.go.IsAsset && c.go.activeInHierarchy) Wake(c);
			}
		}
		internal static void Added(Component c) {
			if (c.go.IsAsset) return;
			if (defer > 0) pending.Add(c);
			else if (c.go.activeInHierarchy) Wake(c);
		}
		static void Wake(Component c) {
			c.awoken = true;
			Call(c, "Awake");
			if (c is Behaviour b && b.enabledSelf && !c.destroyed && c.go.activeInHierarchy) Call(c, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool on) {
			if (g.IsAsset) return;
			foreach (var c in g.comps.ToArray()) {
				if (c.destroyed) continue;
				if (on) {
					if (!c.awoken) { if (defer > 0) pending.Add(c); else Wake(c); }
					else if (c is Behaviour b && b.enabledSelf) Call(c, "OnEnable");
				} else if (c.awoken && c is Behaviour b && b.enabledSelf) {
					Call(c, "OnDisable");
					if (c is MonoBehaviour mb) StopRoutines(mb, r => true);
				}
				if (on != g.activeInHierarchy) return;
			}
			foreach (var ch in g.transform.children.ToArray()) if (ch.go.activeSelf) ActiveChanged(ch.go, on);
		}
		internal static void Reparented(GameObject g, bool wasActive, bool wasAsset) {
			bool isAsset = g.IsAsset;
			if (isAsset && !wasAsset) Unlist(g);
			else if (!isAsset && wasAsset) { Enlist(g); if (g.activeInHierarchy) ActiveChanged(g, true); return; }
			if (!isAsset && wasActive != g.activeInHierarchy) ActiveChanged(g, !wasActive);
		}

		internal static void QueueDestroy(Object o, float delay) { doomed.Add(new KeyValuePair<Object, double>(o, time + delay)); }
		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				bool was = g.activeInHierarchy;
				g.activeSelf = false;
				if (was) ActiveChanged(g, false);
				Doom(g);
				g.transform.parentT?.children.Remove(g.transform);
			} else if (o is Transform) {
				Debug.LogError("Destroying the transform component is not allowed.");
			} else if (o is Component c) {
				if (c.awoken && c is Behaviour b && b.enabledSelf && c.go.activeInHierarchy) Call(c, "OnDisable");
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.go.comps.Remove(c);
			} else o.destroyed = true;
		}
		static void Doom(GameObject g) {
			foreach (var c in g.comps.ToArray()) if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
			foreach (var ch in g.transform.children.ToArray()) Doom(ch.gameObject);
			g.destroyed = true;
			foreach (var c in g.comps) c.destroyed = true;
			all.Remove(g);
		}

		// Name or path ("a/b" matched against parents, "/a/b" from a root).
		public static GameObject FindPath(string path, bool activeOnly) {
			bool rooted = path.StartsWith("/");
			var parts = path.Trim('/').Split('/');
			foreach (var g in Live()) {
				if (activeOnly && !g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.go.objName == parts[i]) { t = t.parentT; i--; }
				if (i < 0 && (!rooted || t == null)) return g;
			}
			return null;
		}

		// ---- messages ----
		static Dictionary<(Type, string, bool), MethodInfo> mcache = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArg) {
			var key = (type, name, withArg);
			if (mcache.TryGetValue(key, out var m)) return m;
			MethodInfo best = null;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && best == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int n = mi.GetParameters().Length;
					if (mi.Name != name || n > 1 || mi.IsGenericMethodDefinition) continue;
					if (best == null || (n == 1) == withArg) best = mi;
				}
			return mcache[key] = best;
		}
		// Calls a message method by name whatever its access; an IEnumerator result runs as a coroutine.
		// A method taking one argument gets arg; without one, the parameter's default (Invoke passes null as that).
		internal static bool Call(Component c, string name, object arg = null) {
			var m = FindMethod(c.GetType(), name, arg != null);
			if (m == null) return false;
			try {
				var r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartRoutine(mb, e, name);
			} catch (TargetInvocationException ex) { Error(ex.InnerException); } catch (ArgumentException ex) { Error(ex); }
			return true;
		}
		static void Error(Exception e) { Errors.Add(e.ToString()); Debug.LogException(e); }
		// Sends a message to every enabled behaviour of active objects (the host's OnApplicationPause etc.).
		public static void Broadcast(string message, object arg = null) {
			foreach (var mb in Behaviours()) if (Alive(mb)) Call(mb, message, arg);
		}
		static List<MonoBehaviour> Behaviours() {
			var r = new List<MonoBehaviour>();
			foreach (var g in Live()) if (g.activeInHierarchy) foreach (var c in g.comps) if (c is MonoBehaviour mb && mb.enabledSelf && mb.awoken) r.Add(mb);
			return r;
		}
		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.enabledSelf && mb.go.activeInHierarchy; }

		// ---- coroutines and Invoke ----
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string method) {
			if (e == null) return null;
			if (!mb.go.activeInHierarchy || mb.go.IsAsset) { Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); return null; }
			var co = new Coroutine { owner = mb, method = method };
			co.stack.Push(e);
			routines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co) {
			while (!co.done) {
				var e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); } catch (Exception ex) { Error(ex); co.done = true; break; }
				if (!more) { co.stack.Pop(); if (co.stack.Count == 0) co.done = true; continue; }
				object y = e.Current;
				if (y is IEnumerator n) { co.stack.Push(n); continue; }
				co.wait = y; co.frame = frameCount; co.yieldedAtEnd = inEnd;
				if (y is WaitForSeconds w) co.until = time + w.seconds - 1e-5;
				return;
			}
		}
		static bool Ready(Coroutine co, bool end) {
			object y = co.wait;
			if (y is WaitForEndOfFrame) return end && (!co.yieldedAtEnd || co.frame < frameCount);
			if (end || co.frame >= frameCount) return false;
			if (y is WaitForSeconds) return time >= co.until;
			if (y is Coroutine c) return c.done;
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}
		static void RunRoutines(bool end) {
			foreach (var co in routines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co, end)) Advance(co);
			}
			routines.RemoveAll(c => c.done);
		}
		internal static void StopRoutines(MonoBehaviour mb, Predicate<Coroutine> which) {
			foreach (var co in routines) if (co.owner == mb && which(co)) co.done = true;
		}
		internal static void AddInvoke(MonoBehaviour mb, string name, float delay) {
			invokes.Add(new Inv { mb = mb, name = name, due = time + delay - 1e-5 });
		}
		static void RunInvokes() {
			foreach (var i in invokes.ToArray()) {
				if (i.mb.destroyed) { invokes.Remove(i); continue; }
				if (time < i.due || !i.mb.go.activeInHierarchy) continue;
				invokes.Remove(i);
				Call(i.mb, i.name);
			}
		}

		// ---- scenes ----
		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		public static void LoadScene(string name) {
			int i = SceneIndex(name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else LoadScene(i);
		}
		public static void LoadScene(int index) {
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level " + index + " couldn't be loaded."); return; }
			if (inFrame) pendingLoad = index; else DoLoad(index);
		}
		// Application.LoadLevel: the scene switches at the end of the current (or, between frames, the next) frame.
		internal static void QueueLoad(int index) {
			if (index < 0 || index >= scenes.Count) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else pendingLoad = index;
		}
		static void DoLoad(int index) {
			SceneLeaving?.Invoke(sceneName);
			foreach (var g in Live().ToArray()) if (g.transform.parentT == null && !g.keep) DestroyNow(g);
			sceneName = scenes[index].Key;
			BuildObjects(scenes[index].Value);
		}
		internal static AsyncOperation LoadAsync(int index) {
			var op = new AsyncOperation { index = index };
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level " + index + " couldn't be loaded."); op.isDone = true; op.progress = 1; return op; }
			loads.Add(op);
			return op;
		}

		// ---- frames ----
		public static void Run(float seconds) { int n = (int)Math.Round(seconds / DeltaTime); for (int i = 0; i < n && !QuitRequested; i++) Step(); }
		public static void Step() {
			if (inFrame) return;
			inFrame = true;
			try {
				frameCount++;
				lastDelta = DeltaTime * timeScale;
				time += lastDelta; realtime += DeltaTime;
				foreach (var mb in Behaviours()) if (!mb.started && Alive(mb)) { mb.started = true; Call(mb, "Start"); }
				MouseEvents();
				// Neither FixedUpdate nor LateUpdate is ever called, unlike Unity, which calls
				// them every frame.
				foreach (var mb in Behaviours()) if (mb.started && Alive(mb)) Call(mb, "Update");
				RunRoutines(false);
				RunInvokes();
				guiPass = new List<string>();
				// OnGUI runs once per frame here, where Unity calls it several times a frame, once
				// per GUI event such as layout and repaint.
				foreach (var mb in Behaviours()) if (Alive(mb)) Call(mb, "OnGUI");
				GuiDrawn = guiPass; guiPass = null; guiClick = null;
				inEnd = true;
				RunRoutines(true);
				inEnd = false;
				foreach (var d in doomed.ToArray()) if (time >= d.Value - 1e-5) { doomed.Remove(d); if (!d.Key.destroyed) DestroyNow(d.Key); }
				foreach (var op in loads.ToArray()) if (op.allowSceneActivation) {
					loads.Remove(op); op.progress = 1; op.isDone = true; pendingLoad = op.index;
				}
				if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; DoLoad(i); }
			} finally { inFrame = inEnd = false; }
			Input.EndFrame();
			PlayerPrefs.Flush();
		}
		static void MouseEvents() {
			bool down = Input.GetMouseButtonDown(0), up = Input.GetMouseButtonUp(0);
			if (!down && !up) return;
			GameObject hit = null;
			Camera cam = Camera.main;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit h, float.MaxValue) && h.collider != null) hit = h.collider.gameObject;
			if (down) mouseDownOn = hit;
			if (up) {
				var d = mouseDownOn; mouseDownOn = null;
				// Only OnMouseUpAsButton is sent; Unity also sends OnMouseDown, OnMouseUp,
				// OnMouseDrag and the enter, over and exit messages.
				if (d != null && d == hit) d.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			}
		}

		// ---- input and IMGUI hooks ----
		public static void SetMouse(Vector3 screenPos) { Input.mouse = screenPos; }
		public static void SetMouseButton(int button, bool held) { Input.held[button] = held; }
		public static void SetKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void ClickGui(string text) { guiClick = text; }
	}
}
