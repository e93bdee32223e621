// Stand-in for the Unity engine's UI, events and event system (not Unity's code).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public struct ColorBlock
    {
        public Color normalColor, pressedColor;
        public float colorMultiplier;
        public static ColorBlock defaultColorBlock
        {
            get { return new ColorBlock { normalColor = Color.white, pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f), colorMultiplier = 1f }; }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
    }

    /// <summary>Its object's CanvasRenderer shows the pressed colour while the pointer is down.</summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// The tint is set at once in this stub, while Unity fades it over the block's fade
        /// duration; a button that is not interactable gets no disabled colour here.
        /// </summary>
        void Tint(Color color)
        {
            CanvasRenderer canvasRenderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
            canvasRenderer.color = color * colors.colorMultiplier;
        }

        public void OnPointerDown() { if (interactable) Tint(colors.pressedColor); }

        public void OnPointerUp() { Tint(colors.normalColor); }

        public void OnPointerClick() { if (interactable && gameObject.activeInHierarchy) onClick.Invoke(); }
    }
}
