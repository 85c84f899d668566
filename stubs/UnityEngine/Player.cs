// Stand-in for the Unity player loop. Not Unity API: the host (the example, the tests) registers
// scene builders, loads a scene, steps frames and feeds input; this calls the scripts by name as
// Unity does (Awake, OnEnable, Start, Update, OnGUI, OnDisable, invokes, coroutines, mouse events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal class Pending { public MonoBehaviour owner; public MethodInfo method; public double due; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resume; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;

		/// <summary>Every live object, active or not, in the order made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		/// <summary>The texts the GUI text fields drew in the last frame, in the order drawn.</summary>
		public static IEnumerable<string> Fields { get { return GUI.drawn; } }
		static int pendingLevel = -1;
		static GameObject mouseTarget;

		/// <summary>In editor mode each frame also calls OnDrawGizmos.</summary>
		public static bool EditorMode;
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(int index, string name, Action build)
		{
			builders[index] = build;
			sceneNames[index] = name;
		}

		/// <summary>Destroys every object and sets time, input and pending work back to the start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			invokes.Clear();
			routines.Clear();
			Time.Reset();
			Input.Reset();
			pendingLevel = -1;
			GUI.drawn.Clear();
			QuitRequested = EditorMode = false;
		}

		internal static void RequestLoad(int index) { pendingLevel = index; }
		internal static void RequestLoad(string name)
		{
			if (sceneNames.ContainsValue(name)) pendingLevel = sceneNames.First(s => s.Value == name).Key;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Destroys what DontDestroyOnLoad does not keep, builds the scene, then wakes its active objects.</summary>
		public static void LoadScene(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.Where(o => !o.transform.parent && !o.keepOnLoad).ToArray()) Object.Destroy(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			int first = objects.Count;
			building = true;
			try { builders[index](); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).Where(o => !o.transform.parent).ToArray())
				if (go.activeSelf) Activate(go);
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Wait(float seconds) { Step((int)Math.Round(seconds * Time.FrameRate)); }

		/// <summary>Holds the key down for one frame and releases it the next.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
			Step();
			Input.Release(key);
			Step();
		}

		/// <summary>Presses the left mouse button at a screen point for one frame and releases it the next.</summary>
		public static void Click(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			PressKey(KeyCode.Mouse0);
		}

		/// <summary>The text the next drawn text field returns.</summary>
		public static void Type(string text) { GUI.typed = text; }

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour m in Scripts()) Send(m, "OnApplicationPause", paused);
		}

		static void Frame()
		{
			Time.Advance();
			MouseEvents();
			List<MonoBehaviour> live = Scripts().Where(m => m.enabled).ToList();
			foreach (MonoBehaviour m in live)
				if (!m.started && Live(m))
				{
					m.started = true;
					if (Send(m, "Start") is IEnumerator e) StartCoroutine(m, e);
				}
			foreach (MonoBehaviour m in live)
				if (m.started && Live(m)) Send(m, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.now + 1e-6).OrderBy(p => p.due).ToList())
				if (invokes.Remove(p) && !p.owner.destroyed) Run(p.owner, p.method);
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && r.frame < Time.frameCount && r.resume <= Time.now + 1e-6) Resume(r);
			GUI.drawn.Clear();
			foreach (MonoBehaviour m in live)
				if (Live(m)) Send(m, "OnGUI");
			GUI.typed = null;
			if (EditorMode)
				foreach (MonoBehaviour m in Scripts()) Send(m, "OnDrawGizmos");
			Input.EndFrame();
			if (pendingLevel >= 0) LoadScene(pendingLevel);
		}

		static bool Live(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>The components of that type on the active objects.</summary>
		internal static List<T> Active<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static List<MonoBehaviour> Scripts() { return Active<MonoBehaviour>(); }

		/// <summary>The enabled cameras on active objects.</summary>
		public static IEnumerable<Camera> Cameras() { return Active<Camera>().Where(c => c.enabled); }

		/// <summary>On the frames the button goes down and up, casts through each camera, front first.</summary>
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = UnderMouse();
				if (mouseTarget) mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (UnderMouse() == target) target.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			}
		}

		static GameObject UnderMouse()
		{
			RaycastHit hit;
			foreach (Camera c in Cameras().OrderByDescending(c => c.depth).ToList())
				if (Physics.Raycast(c.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
					return hit.collider.gameObject;
			return null;
		}

		/// <summary>The object just became active in the hierarchy: Awake once, OnEnable, OnBecameVisible, then its children.</summary>
		internal static void Activate(GameObject go)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
				if (go.activeInHierarchy) Wake(m);
			if (!go.activeInHierarchy) return;
			if (go.GetComponent<Renderer>()) go.SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		/// <summary>Awake the first time, then OnEnable unless Awake disabled or deactivated it.</summary>
		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awake)
			{
				m.awake = true;
				Send(m, "Awake");
			}
			if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
			{
				routines.RemoveAll(r => r.owner == m);
				if (m.awake && m.enabled) Send(m, "OnDisable");
			}
			if (go.GetComponent<Renderer>()) go.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void Forget(GameObject go)
		{
			objects.Remove(go);
			invokes.RemoveAll(p => ReferenceEquals(p.owner.gameObject, go));
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
		}

		internal static void Invoke(MonoBehaviour m, string name, float delay)
		{
			MethodInfo method = Method(m.GetType(), name, 0);
			if (method == null) Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + name + " couldn't be called.");
			else invokes.Add(new Pending { owner = m, method = method, due = Time.now + delay });
		}

		/// <summary>Runs the coroutine up to its first yield now; yield null resumes next frame, WaitForSeconds after scaled time.</summary>
		internal static void StartCoroutine(MonoBehaviour m, IEnumerator body)
		{
			if (body != null) Resume(new Routine { owner = m, body = body });
		}

		static void Resume(Routine r)
		{
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); }
			routines.Remove(r);
			if (!more || !r.owner.gameObject.activeInHierarchy) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resume = wait != null ? Time.now + wait.seconds : 0;
			r.frame = Time.frameCount;
			routines.Add(r);
		}

		/// <summary>Calls a method by name, of any access: with the argument where it takes one. False when there is none.</summary>
		internal static bool Send(MonoBehaviour m, string name, object arg, out object result)
		{
			MethodInfo method = Method(m.GetType(), name, arg != null ? 1 : 0) ?? Method(m.GetType(), name, arg != null ? 0 : 1);
			result = method == null ? null : Run(m, method, method.GetParameters().Length == 0 ? null : new[] { arg });
			return method != null;
		}
		internal static bool Send(MonoBehaviour m, string name, object arg) { object result; return Send(m, name, arg, out result); }
		internal static object Send(MonoBehaviour m, string name) { object result; Send(m, name, null, out result); return result; }

		/// <summary>An exception thrown by a script is logged, and the frame goes on.</summary>
		internal static object Run(MonoBehaviour m, MethodInfo method, object[] args = null)
		{
			try { return method.Invoke(m, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == parameters);
			return methods[key] = found;
		}
	}
}
