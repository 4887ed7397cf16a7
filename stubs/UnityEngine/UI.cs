// Stand-in of the Unity engine: the uGUI widgets (Text, Image, Button, Toggle, ToggleGroup, InputField, Dropdown). Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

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
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        // The widget's own Image, as in a standard button.
        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        internal bool Usable
        {
            get { return isActiveAndEnabled && interactable; }
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Usable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        [SerializeField] bool on;
        [SerializeField] ToggleGroup toggleGroup;

        public bool isOn
        {
            get { return on; }
            set
            {
                // In a group the last toggle on stays on.
                if (on == value || !value && toggleGroup != null && !toggleGroup.AnyOtherOn(this))
                {
                    return;
                }
                on = value;
                if (value && toggleGroup != null)
                {
                    toggleGroup.NotifyOn(this);
                }
                onValueChanged.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null)
                {
                    toggleGroup.toggles.Remove(this);
                }
                toggleGroup = value;
                OnEnable();
                if (on && value != null)
                {
                    value.NotifyOn(this);
                }
            }
        }

        /// <summary>
        /// Nothing removes the toggle from its group when it is disabled, because this stub has no
        /// OnDisable. Unity's Toggle leaves its group on disable.
        /// </summary>
        void OnEnable()
        {
            if (toggleGroup != null && !toggleGroup.toggles.Contains(this))
            {
                toggleGroup.toggles.Add(this);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Usable)
            {
                isOn = !isOn;
            }
        }
    }

    /// <summary>
    /// There is no allowSwitchOff here. Every group acts as Unity's does with it set to false, so
    /// the last toggle that is on cannot be switched off.
    /// </summary>
    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        internal void NotifyOn(Toggle toggle)
        {
            toggles.RemoveAll(t => t == null);
            if (!toggles.Contains(toggle))
            {
                toggles.Add(toggle);
            }
            foreach (Toggle t in toggles.ToArray())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }

        internal bool AnyOtherOn(Toggle toggle)
        {
            return toggles.Exists(t => t != toggle && t != null && t.isOn);
        }
    }

    public class InputField : Selectable
    {
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        [SerializeField] string current = "";

        public string text
        {
            get { return current; }
            set
            {
                if (current != (value ?? ""))
                {
                    current = value ?? "";
                    onValueChanged.Invoke(current);
                }
            }
        }

        // Keyboard focus has no meaning here: the host types through PlayerHost.Type.
        public void ActivateInputField()
        {
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        [SerializeField] int selected;

        // A change shows the chosen option in the caption, then fires onValueChanged.
        public int value
        {
            get { return selected; }
            set
            {
                value = Math.Max(0, Math.Min(value, options.Count - 1));
                if (selected != value)
                {
                    selected = value;
                    ShowValue();
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
            ShowValue();
        }

        public void AddOptions(List<string> list)
        {
            list.ForEach(s => options.Add(new OptionData(s)));
            ShowValue();
        }

        void ShowValue()
        {
            if (captionText != null)
            {
                captionText.text = options.Count > 0 ? options[Math.Min(selected, options.Count - 1)].text : "";
            }
        }
    }
}
