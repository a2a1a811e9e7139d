// A stand-in for the Unity engine: UI state (texts, images, buttons, sliders, canvases, event system).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha(float a) { alpha = a; }
		public float GetAlpha() { return alpha; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		float fill = 1f;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Selectable : Behaviour { public bool interactable = true; }
	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float current;
		public float minValue;
		public float maxValue = 1f;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class VerticalLayoutGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour { }

	public class EventSystem : MonoBehaviour
	{
		/// <summary>
		/// Finds any EventSystem on each read, with no setter; Unity returns its tracked current
		/// one and allows setting it.
		/// </summary>
		public static EventSystem current { get { return Object.FindObjectOfType(typeof(EventSystem)) as EventSystem; } }
	}
}
