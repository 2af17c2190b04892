// Stand-in for UnityEngine.UI: the widgets the game's scripts set and the screen listing shows.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;

        public Sprite sprite;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = value < 0 ? 0 : value > 1 ? 1 : value; }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Outline : MonoBehaviour
    {
        /// <summary>
        /// The default here is opaque black, unlike Unity's Outline, whose default effect colour is
        /// black at half alpha.
        /// </summary>
        public Color effectColor = Color.black;
    }

    public class GridLayoutGroup : MonoBehaviour { }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : MonoBehaviour
    {
        /// <summary>
        /// Setting text here only assigns it and fires nothing, unlike Unity's InputField, whose
        /// text setter raises onValueChanged.
        /// </summary>
        public string text = "";
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on = true;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>A new value fires onValueChanged.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        float min, max = 1, current;
        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get => min; set { min = value; Set(current); } }
        public float maxValue { get => max; set { max = value; Set(current); } }

        /// <summary>Kept within minValue..maxValue; a new value fires onValueChanged.</summary>
        public float value { get => current; set => Set(value); }

        void Set(float v)
        {
            if (v < min) v = min;
            else if (v > max) v = max;
            if (v == current) return;
            current = v;
            onValueChanged.Invoke(v);
        }
    }
}
