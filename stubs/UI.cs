// Stands in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: buttons, toggles,
// sliders and scrollbars whose events fire as Unity's do (isOn and value fire onValueChanged when they
// change), texts and images that log what they show, and an event system that reports no pointer over
// the UI, since the UI is clicked through onClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		bool on = true;
		public bool interactable { get { return on; } set { if (on != value) Engine.Log(name + (value ? " on" : " off")); on = value; } }
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Selectable
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		public bool isOn { get { return on; } set { if (on == value) return; on = value; Engine.Log("toggle " + name + " " + value); onValueChanged.Invoke(value); } }
	}

	public class Slider : Selectable
	{
		float current;
		public float minValue, maxValue = 1;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float value
		{
			get { return current; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; Engine.Log("slider " + name + " " + Mathf.Show(v)); onValueChanged.Invoke(v); }
		}
	}

	public class Scrollbar : Selectable
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float value
		{
			get { return current; }
			set { float v = Mathf.Clamp(value, 0, 1); if (v == current) return; current = v; Engine.Log("scrollbar " + name + " " + Mathf.Show(v)); onValueChanged.Invoke(v); }
		}
	}

	public class ScrollRect : Behaviour
	{
		/// <summary>
		/// Only holds the value; Unity's ScrollRect moves its content by velocity each frame, and
		/// nothing here does.
		/// </summary>
		public Vector2 velocity;
	}

	public class Text : Behaviour
	{
		string shown = "";
		public string text { get { return shown; } set { if (shown != value) Engine.Log("text " + name + ": " + value); shown = value; } }
	}

	public class Image : Behaviour
	{
		Sprite current;
		public Sprite sprite { get { return current; } set { current = value; Engine.Log("sprite " + name + ": " + (value == null ? "none" : value.name)); } }
	}
}
