// Stands in for UnityEngine.UI, headless: the widgets are the data the scripts read and set (text,
// sprite, colour, fill, interactable, scroll position, slider value…). Button.onClick fires on a pointer
// click (ExecuteEvents); InputField and Slider raise onValueChanged; ScrollRect moves its content from the
// normalized positions; a ContentSizeFitter's layout runs once a frame after it was marked dirty (enabled,
// or the Text changed). Text measures itself without a font: full-width characters take fontSize, others
// half of it; lines wrap at the rect's width.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        internal bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material defaultMat;
        Material mat;
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public virtual Material material { get { return mat ?? defaultMaterial; } set { mat = value; } }
        public virtual Material defaultMaterial { get { return defaultMat ?? (defaultMat = new Material((Shader)null) { name = "Default UI Material" }); } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        // The art is blank placeholders with no pixel size (see Assets.cs): the size stays.
        public void SetNativeSize() { }
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string content = "";
        const int fontSize = 14;
        public string text
        {
            get { return content; }
            set
            {
                content = value ?? "";
                foreach (ContentSizeFitter f in gameObject.GetComponents<ContentSizeFitter>()) f.MarkDirty();
            }
        }
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in content.Split('\n')) widest = Math.Max(widest, Measure(line));
                return widest;
            }
        }
        public float preferredHeight
        {
            get
            {
                float limit = rectTransform != null ? rectTransform.rect.width : 0f;
                int lines = 0;
                foreach (string line in content.Split('\n'))
                {
                    float w = Measure(line);
                    lines += limit > 0f && w > limit ? (int)Math.Ceiling(w / limit) : 1;
                }
                return lines * fontSize;
            }
        }
        float Measure(string line)
        {
            float w = 0f;
            foreach (char c in line) w += c < 0x2E80 ? fontSize * 0.5f : fontSize;
            return w;
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        float fill = 1f;
        public bool preserveAspect { get; set; }
        static Material etc1Mat;
        public static Material defaultETC1GraphicMaterial { get { return etc1Mat ?? (etc1Mat = new Material((Shader)null) { name = "Default ETC1 UI Material" }); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture2D texture { get; set; }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        protected override void Awake() { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); }
        // A press selects the object, as the engine's event system does.
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && interactable) EventSystem.current.currentSelectedGameObject = gameObject;
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
        void Press()
        {
            if (IsActive() && interactable) onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard = 0, Password = 7 }
        public ContentType contentType { get; set; }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        // A changed text raises onValueChanged, as the engine does; the end of an edit (focus leaving the
        // field) is the host's: it raises onEndEdit.
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        string value = "";
        public string text
        {
            get { return value; }
            set
            {
                if (this.value == (value ?? "")) return;
                this.value = value ?? "";
                onValueChanged.Invoke(this.value);
            }
        }
        // The label showing the text is linked in the editor, and no scene data is stored: there is no
        // label to update.
        public void ForceLabelUpdate() { }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content { get; set; }
        public bool horizontal { get; set; } = true;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        // 0 = content's left edge at the view's left edge, 1 = right edges together.
        public float horizontalNormalizedPosition
        {
            get { float hidden = Hidden(0); return hidden <= 0f ? 0f : -content.anchoredPosition.x / hidden; }
            set { SetNormalized(0, value); }
        }
        // 0 = bottom edges together, 1 = top edges together.
        public float verticalNormalizedPosition
        {
            get { float hidden = Hidden(1); return hidden <= 0f ? 0f : 1f + content.anchoredPosition.y / -hidden; }
            set { SetNormalized(1, value); }
        }
        float Hidden(int axis)
        {
            if (content == null) return 0f;
            Rect view = ((RectTransform)transform).rect;
            return axis == 0 ? content.rect.width - view.width : content.rect.height - view.height;
        }
        void SetNormalized(int axis, float value)
        {
            if (content == null) return;
            float hidden = Math.Max(0f, Hidden(axis));
            Vector2 p = content.anchoredPosition;
            if (axis == 0) p.x = -value * hidden; else p.y = (1f - value) * hidden;
            if (p == content.anchoredPosition) return;
            content.anchoredPosition = p;
            onValueChanged.Invoke(new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition));
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float current;
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        static readonly List<ContentSizeFitter> dirty = new List<ContentSizeFitter>();

        protected override void OnEnable() { MarkDirty(); }
        internal void MarkDirty() { if (!dirty.Contains(this)) dirty.Add(this); }

        // The fit modes are set in the editor, and no scene or prefab data is stored: both axes stay
        // Unconstrained, so the fitter itself leaves the size alone.
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }

        // The layout pass HeadlessLoop runs once a frame, after LateUpdate.
        internal static void RunLayout()
        {
            ContentSizeFitter[] now = dirty.ToArray();
            dirty.Clear();
            foreach (ContentSizeFitter f in now)
            {
                if (!f || !f.isActiveAndEnabled) continue;
                try { f.SetLayoutHorizontal(); f.SetLayoutVertical(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
