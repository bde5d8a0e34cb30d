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

	public abstract class AbstractEventData { }

	public class BaseEventData : AbstractEventData { }

	// The engine's constructor takes the EventSystem; the host builds these with none.
	public class PointerEventData : BaseEventData { }
}

namespace UnityEngine.UI {
	public abstract class Graphic : UIBehaviour {
		public Color color { get; set; } = Color.white;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic {
		public string text { get; set; } = "";
	}

	public class Image : MaskableGraphic {
		public Sprite sprite { get; set; }
	}

	public class Selectable : UIBehaviour { }

	// value stays within 0..1, the engine's default range.
	public class Slider : Selectable {
		float current;

		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}

	public class Toggle : Selectable {
		public bool isOn { get; set; }
	}

	public class Dropdown : Selectable {
		public class OptionData {
			public string text { get; set; }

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
