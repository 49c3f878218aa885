// The example: the host's part that the engine would do. It lays out the scene asked for (Scenes),
// runs the engine stand-in's frames and carries out one typed command a line, printing what happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Every line said since this host was made, in order, whether or not it is also echoed.
	/// </summary>
	public readonly List<string> Log = new List<string>();
	readonly Action<string> echo;
	/// <summary>
	/// Scene names indexed by Application.requestedLevel, so a request for level 2 loads "pistol";
	/// a level past the end throws IndexOutOfRangeException out of Run.
	/// </summary>
	static readonly string[] buildOrder = { "menu", "rifle", "pistol", "shotgun", "revolver", "smith", "special" };

	public Host(Action<string> echo = null)
	{
		// A null echo becomes an empty delegate, so Say can call it unchecked.
		this.echo = echo ?? delegate { };
		// Engine, PlayerPrefs and Application are static, so a new host takes over the log and
		// wipes the scene, saved prefs and any pending load or quit left by an earlier one.
		Engine.Output = Say;
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Application.requestedLevel = -1;
		Application.quitRequested = false;
	}

	void Say(string line) { Log.Add(line); echo(line); }

	/// <summary>Carries out one command; false once the game or the user quits.</summary>
	public bool Run(string line)
	{
		List<string> w = Words(line);
		if (w.Count == 0) return true;
		// Failures become log lines, not thrown exceptions; a script's exception raised through
		// Call's reflective Invoke arrives wrapped, so its inner exception is named instead.
		try { Do(w); }
		catch (TargetInvocationException e) { Say("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		catch (Exception e) { Say("? " + e.Message); }
		// Load's frame can run a script that asks for another level, so this loops until a load
		// leaves no request; the request is cleared before loading so one made during the load is
		// not lost.
		while (Application.requestedLevel >= 0)
		{
			int level = Application.requestedLevel;
			Application.requestedLevel = -1;
			Load(buildOrder[level]);
		}
		// False ends Main's loop, on the quit command or once a script has asked the application
		// to quit.
		return !Application.quitRequested && w[0] != "quit";
	}

	/// <summary>Words split at spaces; a name with spaces goes in double quotes.</summary>
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] == ' ') continue;
			// A quoted word ends at the next quote, an unquoted one at the next space, and with
			// neither found it runs to the end of the line; i = end and the loop's i++ then step
			// past that quote or space, so `click "rate button"` gives click and rate button.
			int end = line[i] == '"' ? line.IndexOf('"', i + 1) : line.IndexOf(' ', i);
			if (end < 0) end = line.Length;
			words.Add(line.Substring(line[i] == '"' ? i + 1 : i, end - (line[i] == '"' ? i + 1 : i)));
			i = end;
		}
		return words;
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses as a half whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// GameObject.Find sees only active objects; the exception becomes Run's "? no active object"
	/// line.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	void Do(List<string> w)
	{
		switch (w[0])
		{
			case "load": Load(w[1]); break;
			case "tap": Touch(Find(w[1]), 0, new Vector2(), 0); break;
			// Seconds become frames at 60 a second: "hold ok 1.5" gives 90 Stationary frames.
			case "hold": Touch(Find(w[1]), (int)(Number(w[2]) * 60), new Vector2(), 0); break;
			// "drag rep 0 -20" reports 20 pixels down on each of the default 10 frames; the touch
			// position itself still follows the object (see Touch).
			case "drag": Touch(Find(w[1]), 0, new Vector2(Number(w[2]), Number(w[3])), w.Count > 4 ? int.Parse(w[4]) : 10); break;
			case "click":
				Button button = Find(w[1]).GetComponent<Button>();
				// The listener runs only when the button is interactable; one frame then lets
				// scripts react.
				if (button.interactable) button.onClick.Invoke(); else Say(w[1] + " is off");
				Engine.Frame();
				break;
			// Any word but "on" turns the toggle off.
			case "toggle": Find(w[1]).GetComponent<Toggle>().isOn = w[2] == "on"; Engine.Frame(); break;
			case "slide":
				GameObject ui = Find(w[1]);
				// One command serves both: the slider if the object has one, otherwise its
				// scrollbar.
				if (ui.GetComponent<Slider>() != null) ui.GetComponent<Slider>().value = Number(w[2]);
				else ui.GetComponent<UnityEngine.UI.Scrollbar>().value = Number(w[2]);
				Engine.Frame();
				break;
			case "call": Call(Find(w[1]), w[2], w.Count > 3 ? w[3] : null); Engine.Frame(); break;
			case "shake":
				// Acceleration reads about 2.4 g for the given seconds, then returns to lying
				// still at 1 g down.
				Input.acceleration = new Vector3(2, 1, -1);
				Frames(Number(w[1]));
				Input.acceleration = new Vector3(0, 0, -1);
				break;
			// Only escape is understood; "key" with any other word falls to default.
			case "key" when w[1] == "escape": Engine.Frame(null, KeyCode.Escape); break;
			case "wait": Frames(Number(w[1])); break;
			// Inactive objects are looked up first, so hidden ones can be shown too.
			case "show": Show(Engine.Find(w[1], true) ?? Find(w[1])); break;
			case "prefs": foreach (string p in PlayerPrefs.Saved()) Say("pref " + p); break;
			case "quit": break;
			default: Say("? load, tap, hold, drag, click, toggle, slide, call, shake, key escape, wait, show, prefs or quit"); break;
		}
	}

	void Load(string scene)
	{
		// Clearing first drops the previous scene's objects, coroutines and timers; Quiet keeps
		// the build out of the log, and finally restores it even when Build throws on an unknown
		// name.
		Engine.Clear();
		Engine.Quiet = true;
		try { Scenes.Build(scene); }
		finally { Engine.Quiet = false; }
		Say("loaded " + scene);
		// One frame right after building runs the new behaviours' Awake and Start.
		Engine.Frame();
	}

	/// <summary>
	/// Rounded to whole frames at 60 a second: 0.5 s is 30 frames, 0.01 s is 1.
	/// </summary>
	static void Frames(float seconds) { for (int i = 0; i < (int)Math.Round(seconds * 60); i++) Engine.Frame(); }

	/// <summary>
	/// A finger on the object: down, held for some frames, moved by delta pixels a frame while it stays
	/// on the object, lifted, then half a second's pause. It aims through the camera that the object's
	/// script casts from.
	/// </summary>
	static void Touch(GameObject target, int held, Vector2 delta, int moves)
	{
		// Objects with ShotgunAmmo or CameraIn are aimed through "camera options"; all others
		// through Camera.main.
		Camera camera = target.GetComponent<ShotgunAmmo>() != null || target.GetComponent<CameraIn>() != null
			? GameObject.Find("camera options").GetComponent<Camera>() : Camera.main;
		// The screen point is recomputed each frame from the object's current position, so the
		// finger follows a moving object; deltaPosition is nonzero only on Moved frames.
		Func<TouchPhase, Touch[]> at = phase => new[] { new Touch { position = camera.WorldToScreenPoint(target.transform.position), deltaPosition = phase == TouchPhase.Moved ? delta : new Vector2(), phase = phase } };
		Engine.Frame(at(TouchPhase.Began));
		for (int i = 0; i < held; i++) Engine.Frame(at(TouchPhase.Stationary));
		for (int i = 0; i < moves; i++) Engine.Frame(at(TouchPhase.Moved));
		Engine.Frame(at(TouchPhase.Ended));
		Frames(0.5f);
	}

	/// <summary>What a scene button or a clip's event calls: a method of one of the object's scripts.</summary>
	static void Call(GameObject go, string method, string arg)
	{
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			// The first method of that name taking no argument, or one when arg is given;
			// behaviours are tried in component order and the first match wins.
			MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? new object[0] : new[] { Argument(m.GetParameters()[0].ParameterType, arg) };
			object result = m.Invoke(b, args);
			// A returned IEnumerator is started as a coroutine, so such methods go on over the
			// following frames.
			if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			return;
		}
		throw new ArgumentException(go.name + " has no " + method);
	}

	static object Argument(System.Type type, string arg)
	{
		// A GameObject parameter takes an object by name, inactive ones first; any other type
		// parses the text as a number and converts it, so "3" becomes the int 3.
		if (type == typeof(GameObject)) return Engine.Find(arg, true) ?? Find(arg);
		return Convert.ChangeType(Number(arg), type, CultureInfo.InvariantCulture);
	}

	void Show(GameObject go)
	{
		Transform t = go.transform;
		string line = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", rotation z " + Mathf.Show(t.rotation.eulerAngles.z);
		if (go.GetComponent<Camera>() != null) line += ", size " + Mathf.Show(go.GetComponent<Camera>().orthographicSize);
		if (go.GetComponent<Text>() != null) line += ", text \"" + go.GetComponent<Text>().text + "\"";
		// A disabled sprite renderer is marked hidden.
		if (go.GetComponent<SpriteRenderer>() != null) line += ", sprite " + Name(go.GetComponent<SpriteRenderer>().sprite) + (go.GetComponent<SpriteRenderer>().enabled ? "" : " hidden");
		if (go.GetComponent<Image>() != null) line += ", sprite " + Name(go.GetComponent<Image>().sprite);
		if (go.GetComponent<MeshRenderer>() != null && !go.GetComponent<MeshRenderer>().enabled) line += ", mesh hidden";
		if (go.GetComponent<Toggle>() != null) line += ", on " + go.GetComponent<Toggle>().isOn;
		if (go.GetComponent<Slider>() != null) line += ", value " + Mathf.Show(go.GetComponent<Slider>().value);
		if (go.GetComponent<UnityEngine.UI.Scrollbar>() != null) line += ", value " + Mathf.Show(go.GetComponent<UnityEngine.UI.Scrollbar>().value);
		if (go.GetComponent<Selectable>() != null) line += ", interactable " + go.GetComponent<Selectable>().interactable;
		Say(line);
	}

	static string Name(UnityEngine.Object o) { return o == null ? "none" : o.name; }

	public static void Main()
	{
		Host host = new Host(Console.WriteLine);
		string line;
		// Reads commands until input ends or Run reports a quit.
		while ((line = Console.ReadLine()) != null && host.Run(line)) { }
	}
}
