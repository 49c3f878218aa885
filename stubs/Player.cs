// Stands in for the Unity player's services: Application (a player, not the editor; OpenURL, Quit and
// LoadLevel are logged and kept for the host), Screen and PlayerPrefs (kept in memory for the run).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get { return false; } }
		/// <summary>The build index asked for by LoadLevel, -1 for none; the host loads it and clears this.</summary>
		public static int requestedLevel = -1;
		public static bool quitRequested;
		public static void OpenURL(string url) { Engine.Log("open url " + url); }
		public static void Quit() { quitRequested = true; Engine.Log("quit"); }
		public static void LoadLevel(int index) { requestedLevel = index; Engine.Log("load level " + index); }
	}

	public enum ScreenOrientation { LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		static bool landscapeRight;
		public static bool autorotateToLandscapeRight
		{
			get { return landscapeRight; }
			set { if (landscapeRight != value) Engine.Log("screen autorotateToLandscapeRight " + value); landscapeRight = value; }
		}
		public static ScreenOrientation orientation { get; set; }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>Every saved key and value, for the host to show.</summary>
		public static IEnumerable<string> Saved() { return prefs.Select(p => p.Key + " = " + (p.Value is float ? Mathf.Show((float)p.Value) : p.Value)); }
	}
}
