// Stands in for the Unity components the scripts use, each doing its plain work and logging what a
// player would see or hear: Camera (orthographic, unrotated), Collider (a box around its transform's
// position) and Physics.Raycast, Input and Touch, Animation (clips with length, speed and time),
// Animator (integer parameters), AudioSource, ParticleSystem, renderers, TextMesh and Sprite.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static KeyCode key;
		public static Touch[] touches { get; internal set; }
		public static bool multiTouchEnabled { get; set; }
		/// <summary>The device's acceleration in g; lying still it reads 1 g down. A host sets it to shake.</summary>
		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
		static Input() { touches = new Touch[0]; multiTouchEnabled = true; acceleration = new Vector3(0, 0, -1); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		/// <summary>
		/// Every ray runs along +z from the camera's plane, ignoring its rotation, unlike Unity,
		/// where the ray follows the camera's transform and projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = transform.position;
			return new Ray(new Vector3(o.x + (p.x - Screen.width / 2f) * UnitsPerPixel, o.y + (p.y - Screen.height / 2f) * UnitsPerPixel, o.z), new Vector3(0, 0, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 o = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - o.x) / UnitsPerPixel, Screen.height / 2f + (p.y - o.y) / UnitsPerPixel, p.z - o.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public float distance { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// This Collider has a box size, which Unity's base Collider lacks; BoxCollider has one.
		/// </summary>
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				// Boxes are axis-aligned around the position, ignoring rotation and scale, unlike
				// Unity's oriented colliders.
				float[] lo = { p.x - c.size.x / 2, p.y - c.size.y / 2, p.z - c.size.z / 2 }, hi = { p.x + c.size.x / 2, p.y + c.size.y / 2, p.z + c.size.z / 2 };
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near <= maxDistance && (hit.collider == null || near < hit.distance))
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1, time;
		internal bool playing;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string name) { states[name] = new AnimationState { clip = clip }; }
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		/// <summary>Plays a clip from its state's time, stopping the others.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) { Engine.Log("anim " + this.name + ": no clip " + name); return false; }
			foreach (AnimationState other in states.Values) if (other != s && other.playing) { other.playing = false; other.time = 0; }
			s.playing = true;
			Engine.Log("anim " + this.name + ": " + name + (s.speed != 1 ? " speed " + Mathf.Show(s.speed) : ""));
			return true;
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += dt * s.speed;
				if (s.time >= s.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
		internal override Component CopyFor(GameObject owner)
		{
			Animation a = (Animation)base.CopyFor(owner);
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, speed = p.Value.speed });
			return a;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; Engine.Log("animator " + this.name + ": " + name + " = " + value); }
		/// <summary>
		/// Play here only logs and changes no state, unlike Unity, where it switches the Animator
		/// to that state.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { Engine.Log("animator " + this.name + ": plays " + stateName); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public void Play() { Engine.Log("sound " + name + (pitch != 1 ? " pitch " + Mathf.Show(pitch) : "")); }
		/// <summary>
		/// The passed clip and volume are ignored and the source's own Play is logged, unlike
		/// Unity, which plays the given clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Play(); }
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1;
		/// <summary>Stands in for the collision module: seconds until the particles played hit a collider, 0 for none.</summary>
		public float collidesAfter;
		public void Play()
		{
			Engine.Log("particles " + name);
			if (collidesAfter > 0) Engine.After(collidesAfter, delegate { if (gameObject.activeInHierarchy) SendMessage("OnParticleCollision"); });
		}
	}

	public class Renderer : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { if (on != value) Engine.Log((value ? "shown " : "hidden ") + name); on = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		Sprite current;
		public Sprite sprite { get { return current; } set { current = value; Engine.Log("sprite " + name + ": " + (value == null ? "none" : value.name)); } }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object { }
}
