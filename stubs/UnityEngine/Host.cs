// Stand-in for the Unity engine (not rebuilt here): the player loop, and the host side that only the
// start and the tests use (levels, frames, touches, keys, tilt, platform, screen, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float at, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		internal static int frame;
		static float fixedTime;

		/// <summary>Every line the game printed (Debug.Log, OpenURL, the stand-ins), in order.</summary>
		public static readonly List<string> Lines = new List<string>();
		/// <summary>Where printed lines go besides Lines; the start sets the console.</summary>
		public static Action<string> Output;
		/// <summary>Errors thrown by scripts: logged and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool HasQuit { get; internal set; }

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Output != null)
				Output(line);
		}

		/// <summary>Empties the engine and reloads PlayerPrefs from the file (emptied when asked).</summary>
		public static void Reset(string prefsFile, bool clearPrefs, int seed)
		{
			foreach (GameObject go in objects.ToArray())
				go.DestroyNow();
			pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear(); levels.Clear(); Lines.Clear(); Errors.Clear();
			pendingLevel = null; frame = 0; fixedTime = 0; HasQuit = false;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Input.Clear(); Input.mousePosition = Input.acceleration = Vector3.zero;
			Physics.overlaps.Clear(); GUI.drawn.Clear();
			Random.generator = new System.Random(seed);
			PlayerPrefs.Load(prefsFile, clearPrefs);
		}

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void SetTilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>The touch for the next frame, at a point in screen pixels.</summary>
		public static void SetTouch(Vector3 position, bool pressed, bool released)
		{
			Input.mousePosition = position;
			Input.mouseDown = pressed;
			Input.mouseUp = released;
		}

		public static void SetKey(KeyCode key, bool down, bool up)
		{
			if (down) Input.keysDown.Add(key);
			if (up) Input.keysUp.Add(key);
		}

		public static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is T)
							yield return (T)c;
		}

		public static List<KeyValuePair<Rect, Texture>> Drawn { get { return GUI.drawn; } }

		/// <summary>One frame of 1/60 s: physics, Start, Update, coroutines, Invoke, OnGUI, end of frame.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			// Only bodies and triggers advance in this loop, and no script receives FixedUpdate,
			// unlike Unity, which calls FixedUpdate on each enabled script at every fixed step.
			for (; fixedTime + Physics.step <= Time.time; fixedTime += Physics.step)
				Physics.Step();

			List<MonoBehaviour> scripts = new List<MonoBehaviour>(Live<MonoBehaviour>());
			foreach (MonoBehaviour b in scripts)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in scripts)
				if (Runs(b) && b.started)
					Call(b, "Update");

			// No LateUpdate is sent after the Updates, unlike Unity, which calls LateUpdate on
			// each enabled script once all Updates have run.
			foreach (Invocation i in invokes.ToArray())
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (Time.time < i.at) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.owner, i.methodName);
			}
			ResumeCoroutines(false);

			GUI.drawn.Clear();
			// OnGUI runs once a frame here, unlike Unity, which calls it once per GUI event, so
			// several times in a frame that draws.
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (Runs(b))
					Call(b, "OnGUI");
			ResumeCoroutines(true);

			foreach (Object o in pendingDestroy.ToArray())
				Object.DestroyImmediate(o);
			pendingDestroy.Clear();
			if (pendingLevel != null)
				LoadLevel();
			Input.Clear();
		}

		static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					go.DestroyNow();
			levels[name]();
		}

		internal static void Awake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			if (c is MonoBehaviour)
				Call(c, "Awake");
		}

		/// <summary>Calls a script's method by name, private ones too; only the most derived one runs.</summary>
		internal static object Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Print("Exception: " + e.InnerException);
				return null;
			}
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			string key = type.FullName + "." + name + "/" + count;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == count)
						found = m;
			return methods[key] = found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					coroutines.Remove(c);
					continue;
				}
				if (c.steppedFrame == frame && !(c.waitFor is WaitForEndOfFrame))
					continue;
				// Any other yielded value, AsyncOperation included, resumes on the next frame,
				// unlike Unity, which waits until an AsyncOperation has finished.
				bool ready = endOfFrame ? c.waitFor is WaitForEndOfFrame
					: c.waitFor is WaitForSeconds ? Time.time >= c.resumeAt
					: c.waitFor is Coroutine ? ((Coroutine)c.waitFor).done
					: !(c.waitFor is WaitForEndOfFrame);
				if (ready)
					Step(c);
			}
		}

		static void Step(Coroutine c)
		{
			c.steppedFrame = frame;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Print("Exception: " + e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds)
				c.resumeAt = Time.time + ((WaitForSeconds)c.waitFor).seconds;
		}
	}
}
