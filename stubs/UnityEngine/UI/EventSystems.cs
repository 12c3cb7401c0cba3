// Stand-in for UnityEngine.EventSystems (no Unity here): the event system object, input module, pointer event data and handler interfaces. Events are sent by UnityEngine.StandIn.Pointer, not by a raycaster.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_Selected;

        // The scene's event system; one is made on demand when the scene has none (as a scene built in the editor always does).
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    GameObject go = new GameObject("EventSystem");
                    s_Current = go.AddComponent<EventSystem>();
                    go.AddComponent<StandaloneInputModule>();
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        /// <summary>
        /// Adds a StandaloneInputModule when none is present, unlike Unity, which does not create
        /// one here.
        /// </summary>
        public BaseInputModule currentInputModule
        {
            get
            {
                BaseInputModule module = GetComponent<BaseInputModule>();
                if (module == null) module = gameObject.AddComponent<StandaloneInputModule>();
                return module;
            }
        }

        // The object the last pointer event went to while the pointer is held or hovering (set by Pointer).
        internal GameObject pointerOver;

        public void SetSelectedGameObject(GameObject selected) { m_Selected = selected; }

        public bool IsPointerOverGameObject() { return pointerOver != null; }
        /// <summary>
        /// pointerId is ignored in this stub; Unity checks only that pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return pointerOver != null; }

        protected virtual void OnEnable() { s_Current = this; }
        protected virtual void OnDisable() { if (s_Current == this) s_Current = null; }
    }

    // Reads the device input for a module; here the engine's Input.
    public class BaseInput : UIBehaviour
    {
        public virtual Vector2 mousePosition => Input.mousePosition;
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public BaseInput input
        {
            get
            {
                BaseInput b = GetComponent<BaseInput>();
                if (b == null) b = gameObject.AddComponent<BaseInput>();
                return b;
            }
        }
    }

    public class StandaloneInputModule : BaseInputModule { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { currentInputModule = eventSystem != null ? eventSystem.currentInputModule : null; }
        public BaseInputModule currentInputModule { get; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public Vector2 screenPosition;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public int clickCount { get; set; }
        public bool dragging { get; set; }
    }
}
