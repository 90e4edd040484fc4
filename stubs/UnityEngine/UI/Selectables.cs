// Stand-in for Unity's UI controls and layout (not the engine; lets the game's scripts run.
// See README). A click is sent by calling button.onClick.Invoke(), as the event system would.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        // An instantiated copy of the button starts with no listeners (runtime listeners are not copied).
        private Owned<ButtonClickedEvent> click;
        public ButtonClickedEvent onClick => Owned<ButtonClickedEvent>.Get(ref click, this, () => new ButtonClickedEvent(), e => new ButtonClickedEvent());
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        private float current;
        private Owned<SliderEvent> changed;
        public SliderEvent onValueChanged => Owned<SliderEvent>.Get(ref changed, this, () => new SliderEvent(), e => new SliderEvent());
        /// <summary>Setting a different value raises onValueChanged with it. (No range is kept:
        /// the game never sets one, and its volume sliders run 0..10.)</summary>
        public float value
        {
            get => current;
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable { }

    public class HorizontalLayoutGroup : UIBehaviour
    {
        public float spacing { get; set; }
    }
}
