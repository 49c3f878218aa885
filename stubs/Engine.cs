// Stands in for the Unity engine's player loop, which is not rebuilt here: Awake for every new behaviour,
// then Start in the order added, FixedUpdate and Update for enabled behaviours on active objects,
// coroutines resumed after Update, animation clocks, delayed destroys, and a log of what a player would
// see or hear. Frame is what a host calls to run one frame at a fixed 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where the log goes, one line each.</summary>
		public static Action<string> Output = delegate { };
		/// <summary>Set while a host lays out a scene, so building it is not logged.</summary>
		public static bool Quiet;
		public static int frame;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Log(string line) { if (!Quiet) Output(line); }

		/// <summary>Unloads the scene: every object, coroutine and timer is gone.</summary>
		public static void Clear()
		{
			objects.Clear(); behaviours.Clear(); routines.Clear(); timers.Clear();
		}

		/// <summary>Removes a laid-out object from the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			Unlist(go);
			return go;
		}

		/// <summary>Takes an object and those under it out of the scene's lists.</summary>
		internal static void Unlist(GameObject go)
		{
			foreach (Transform t in go.transform.Tree()) { objects.Remove(t.gameObject); behaviours.RemoveAll(b => b.gameObject == t.gameObject); }
		}

		/// <summary>GameObject.Find's look-up, which a host may also let see inactive objects.</summary>
		public static GameObject Find(string name, bool inactiveToo)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in objects)
			{
				if (!inactiveToo && !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}

		public static void Frame(Touch[] touches = null, KeyCode key = KeyCode.None)
		{
			Input.touches = touches ?? new Touch[0];
			Input.key = key;
			List<MonoBehaviour> live = Live(false);
			foreach (MonoBehaviour b in live) if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in live) if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Live(true)) Send(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live(true)) Send(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame >= r.frame && Time.time >= r.time) r.Step();
			foreach (KeyValuePair<float, Action> t in timers.ToArray())
				if (Time.time >= t.Key) { timers.Remove(t); t.Value(); }
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) foreach (Animation a in go.components.OfType<Animation>()) a.Advance(Time.deltaTime);
			frame++;
			Input.key = KeyCode.None;
		}

		static List<MonoBehaviour> Live(bool started)
		{
			return behaviours.Where(b => b.gameObject.activeInHierarchy && (!started || (b.started && b.enabled))).ToList();
		}

		/// <summary>As Unity's console does, an exception in a script is logged and the frame goes on.</summary>
		internal static void Fault(Exception e, string where) { Log("exception " + e.GetType().Name + " in " + where + ": " + e.Message); }

		internal static void After(float seconds, Action action) { timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

		/// <summary>Calls the named method of a behaviour, public or not, if it has one taking no argument.</summary>
		internal static bool Send(MonoBehaviour b, string name)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, null);
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Fault(e.InnerException, b.GetType().Name + "." + name); }
			return true;
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, e = e };
			routines.Add(r);
			r.Step();
			return new Coroutine();
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator e;
			public int frame;
			public float time;

			public void Step()
			{
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Fault(x, owner.GetType().Name + " coroutine"); more = false; }
				if (!more) { routines.Remove(this); return; }
				frame = Engine.frame + 1;
				WaitForSeconds w = e.Current as WaitForSeconds;
				time = w == null ? 0 : Time.time + w.seconds;
			}
		}
	}

	public class Coroutine { }
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return (float)(Engine.frame / 60.0); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("log " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
