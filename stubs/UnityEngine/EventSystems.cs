// Stands in for UnityEngine.EventSystems: the pointer / drag / submit handler interfaces, PointerEventData,
// EventSystem (current, the selected object, RaycastAll over the UI) and ExecuteEvents.Execute, which
// calls the handler interface on every active component of the target that implements it.
// Headless there is no pointer device: events reach the UI only through ExecuteEvents.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem active;
        // The scene's event system; scenes are not stored, so one is made the first time it is asked for.
        public static EventSystem current
        {
            get
            {
                if (active == null)
                {
                    var go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    active = go.AddComponent<EventSystem>();
                }
                return active;
            }
        }
        protected override void OnEnable() { active = this; }
        protected override void OnDisable() { if (active == this) active = null; }

        public GameObject currentSelectedGameObject { get; internal set; }

        // Every active raycast-target Graphic whose rect holds eventData.position, the top-most first
        // (higher canvas sortingOrder first, then later in the hierarchy = drawn later).
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<KeyValuePair<long, GameObject>>();
            int order = 0;
            foreach (GameObject go in GameObject.live.ToArray())
                if (go.transform.parent == null && go.activeInHierarchy) Walk(go.transform, eventData.position, hits, ref order);
            hits.Sort((a, b) => b.Key.CompareTo(a.Key));
            foreach (KeyValuePair<long, GameObject> h in hits) raycastResults.Add(new RaycastResult { gameObject = h.Value });
        }
        static void Walk(Transform t, Vector2 screen, List<KeyValuePair<long, GameObject>> hits, ref int order)
        {
            if (!t.gameObject.activeSelf) return;
            order++;
            Graphic g = t.GetComponent<Graphic>();
            if (g != null && g.enabled && g.raycastTarget && t is RectTransform rt)
            {
                Canvas canvas = t.gameObject.GetComponentInParent<Canvas>();
                Camera cam = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
                if (RectTransformUtility.RectangleContainsScreenPoint(rt, screen, cam))
                    hits.Add(new KeyValuePair<long, GameObject>(((long)(canvas == null ? 0 : canvas.sortingOrder) << 32) + order, t.gameObject));
            }
            foreach (Transform c in t.children.ToArray()) Walk(c, screen, hits, ref order);
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, e) => h.OnSubmit(e);

        // True when at least one component handled the event; a handler's exception is logged.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool handled = false;
            foreach (Component c in target.components.ToArray())
            {
                if (!(c is T handler) || c.destroyed || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                try { functor(handler, eventData); }
                catch (System.Exception e) { Debug.LogException(e); }
                handled = true;
            }
            return handled;
        }
    }
}
