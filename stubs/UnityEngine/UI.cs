// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems), not the
// real thing: the widgets the game's scripts use, with no drawing and no layout engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        /// <summary>
        /// Holds runtime listeners only; Unity's UnityEvent also calls listeners set in the
        /// Inspector, which this has no way to hold.
        /// </summary>
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();

        /// <summary>Calls the listeners there were when it began.</summary>
        public void Invoke() => calls.ToList().ForEach(call => call());
        internal override UnityEventBase Copy() => new UnityEvent { calls = calls.ToList() };
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) => calls.ToList().ForEach(call => call(arg0));
        internal override UnityEventBase Copy() => new UnityEvent<T0> { calls = calls.ToList() };
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        /// <summary>
        /// Sets color at once and for good; Unity fades the CanvasRenderer's color over the
        /// duration and leaves Graphic.color as it was.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = targetColor;
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public struct ColorBlock
    {
        public Color disabledColor;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Graphic targetGraphic;

        /// <summary>Interactable, and no CanvasGroup on it or above says otherwise.</summary>
        protected bool IsInteractable() => interactable && Engine.Groups(gameObject).All(g => g.interactable);
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [SerializeField] bool m_IsOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
                isOn = !isOn;
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        /// <summary>
        /// A plain field: setting it moves no content and so never leads to onValueChanged, as it
        /// does in Unity.
        /// </summary>
        public float horizontalNormalizedPosition;
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();
    }

    /// <summary>There is no layout engine: nothing to rebuild.</summary>
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class AutoExpandGridLayoutGroup : MonoBehaviour
    {
        public int constraintCount;
    }
}
