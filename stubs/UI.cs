// Stand-in for Unity's UI (UnityEngine.UI: Text, Image, Button, Slider) and its events
// (UnityEngine.Events). A host clicks a button or drags a slider through Click and Drag, which do
// nothing while the control is hidden or not interactable, as touches in Unity do.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;

        public bool IsInteractable() { return interactable && gameObject.activeInHierarchy; }

        /// <summary>Host side: runs a touch if the control takes it, logging what it throws.</summary>
        protected bool Touch(Action action)
        {
            if (!IsInteractable())
                return false;
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        public bool Click() { return Touch(onClick.Invoke); }
    }

    public class Slider : Selectable
    {
        float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>A new value calls the onValueChanged listeners, also when a script sets it.</summary>
        public float value
        {
            get { return current; }
            set
            {
                if (current == value)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }

        public bool Drag(float to) { return Touch(() => value = to); }
    }
}
