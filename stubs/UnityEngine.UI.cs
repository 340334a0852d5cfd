// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events) and for Unity UI Extensions'
// HorizontalScrollSnap: the controls' state and events, with no layout or drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> calls = new List<Delegate>();

        internal UnityEventBase Copy(Func<Delegate, object> remap)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(d => (Delegate)remap(d)).ToList();
            return copy;
        }

        protected void Raise(params object[] args)
        {
            foreach (Delegate call in calls.ToList()) World.Guard(() => call.DynamicInvoke(args));
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => Raise();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) => Raise(arg0);
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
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

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        public ToggleGroup group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        // A new value calls the listeners; turning one on turns the others of its group off.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (value && group != null)
                    foreach (Toggle other in World.Live<Toggle>().Where(t => t != this && t.group == group)) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : Behaviour { }
}

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : Behaviour
    {
        // The transform whose children are the pages; the host sets it.
        public Transform content;

        public GameObject[] ChildObjects { get; private set; } = new GameObject[0];

        public void AddChild(GameObject go)
        {
            go.transform.SetParent(content, false);
            ChildObjects = content.children.Select(t => t.gameObject).ToArray();
        }
    }
}
