// Stand-in for the Unity engine: the UI components and pointer events the scripts use (nothing is drawn; the host plays the event system).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }

	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler {
		void OnPointerUp(PointerEventData eventData);
	}

	public abstract class AbstractEventData {
		public bool used { get; private set; }

		public void Use() { used = true; }
	}

	public class BaseEventData : AbstractEventData { }

	// The engine's constructor takes the EventSystem; the host builds these with none.
	public class PointerEventData : BaseEventData {
		public Vector2 position { get; set; }
	}
}

namespace UnityEngine.UI {
	public abstract class Graphic : UIBehaviour {
		public Color color { get; set; } = Color.white;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic {
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : MaskableGraphic {
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Selectable : UIBehaviour {
		public bool interactable { get; set; } = true;
	}

	// value stays within minValue..maxValue, as in the engine.
	public class Slider : Selectable {
		float current;
		float min;
		float max = 1f;

		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
	}

	public class Toggle : Selectable {
		public bool isOn { get; set; }
	}

	public class Dropdown : Selectable {
		public class OptionData {
			public string text { get; set; }

			public OptionData() { }

			public OptionData(string text) { this.text = text; }
		}

		int current;

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public Text captionText { get; set; }

		// Kept within the options' range when there are options; the caption then shows the chosen option.
		public int value {
			get { return current; }
			set {
				current = options.Count > 0 ? Mathf.Clamp(value, 0, options.Count - 1) : value;
				RefreshShownValue();
			}
		}

		public void RefreshShownValue() {
			if (captionText == null) return;
			captionText.text = options.Count > 0 ? options[Mathf.Clamp(current, 0, options.Count - 1)].text ?? "" : "";
		}
	}
}
