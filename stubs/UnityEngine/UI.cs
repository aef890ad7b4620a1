// Stand-in for Unity's UI module (UnityEngine.UI), UnityEvent (UnityEngine.Events) and the
// EventSystem (UnityEngine.EventSystems): the widgets keep their state; a tap on a button that is
// not interactable does nothing.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasRenderer : Component { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }

        public override string Describe()
        {
            return base.Describe() + " fill " + fill.ToString("0.###", CultureInfo.InvariantCulture) + " sprite " + (sprite ? sprite.name : "none") + " color " + color;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public override string Describe() { return base.Describe() + " \"" + text + "\""; }
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };

        public void Select()
        {
            if (EventSystems.EventSystem.current) EventSystems.EventSystem.current.currentSelectedGameObject = gameObject;
        }

        public override string Describe()
        {
            return base.Describe() + (interactable ? " interactable" : " not interactable") + " color " + colors.normalColor;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Component CloneTo(GameObject target)
        {
            Button copy = (Button)base.CloneTo(target);
            // Listeners added with AddListener are copied to the clone here. In Unity, Instantiate
            // copies only the listeners saved with the object, not those added at run time.
            copy.onClick = new UnityEvent { listeners = new List<UnityAction>(onClick.listeners) };
            return copy;
        }
    }

    public class Slider : Selectable
    {
        public float value;
        public override string Describe() { return base.Describe() + " value " + value.ToString(CultureInfo.InvariantCulture); }
    }

    public class ScrollRect : Behaviour { }
}
