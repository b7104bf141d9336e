// Stand-in for Unity's UI (UnityEngine.UI): widgets as plain components that hold their
// state and raise their events; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // Sets the alpha at once and ignores the duration and the time-scale flag, whereas
            // Unity fades the canvas renderer's alpha over the duration and leaves color
            // unchanged.
            color.a = alpha;
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
    }

    public class Selectable : Behaviour
    {
        private static Selectable selected;

        public bool interactable = true;

        internal bool IsClickable
        {
            get { return enabled && interactable && gameObject.activeInHierarchy; }
        }

        internal bool IsSelected
        {
            get { return selected == this; }
        }

        public void Select()
        {
            selected = this;
        }
    }

    public class Button : Selectable
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [System.Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool on;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : Selectable
    {
        [System.Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float current;

        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return current; }
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (current != clamped)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    public class Dropdown : Selectable
    {
        [System.Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public class OptionData
        {
            public string text;
        }

        private int current;

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        public int value
        {
            get { return current; }
            set
            {
                int clamped = System.Math.Max(0, System.Math.Min(value, options.Count - 1));
                if (current != clamped)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }

        public void AddOptions(List<string> texts)
        {
            texts.ForEach(t => options.Add(new OptionData { text = t }));
        }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
        }
    }

    public class InputField : Selectable
    {
        private static InputField focused;

        public string text = string.Empty;
        public Graphic placeholder;
        public Text textComponent;

        public bool isFocused
        {
            get { return focused == this && IsSelected; }
        }

        public void ActivateInputField()
        {
            focused = this;
        }
    }
}
