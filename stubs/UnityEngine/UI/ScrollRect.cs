// Stand-in for uGUI's ScrollRect (no Unity here): normalized position that moves the content by the part hidden outside the view, dragging, and velocity that decays after a drag.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private const float DecelerationRate = 0.135f;

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        private Vector2 m_Position = new Vector2(0f, 1f);
        private bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public bool inertia { get; set; } = true;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        public Vector2 normalizedPosition
        {
            get { return m_Position; }
            set { SetPosition(value); }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_Position.x; }
            set { SetPosition(new Vector2(value, m_Position.y)); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_Position.y; }
            set { SetPosition(new Vector2(m_Position.x, value)); }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        /// <summary>
        /// The pointer button is not checked here; Unity's ScrollRect starts a drag only for the
        /// left button.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            m_Dragging = true;
            velocity = Vector2.zero;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging) return;
            Vector2 d = eventData.delta;
            MoveBy(d);
            float dt = Time.unscaledDeltaTime;
            if (dt > 0f) velocity = d / dt;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
            if (!inertia) velocity = Vector2.zero;
        }

        protected virtual void LateUpdate()
        {
            if (m_Dragging || velocity == Vector2.zero) return;
            float dt = Time.unscaledDeltaTime;
            MoveBy(velocity * dt);
            Vector2 v = velocity * Mathf.Pow(DecelerationRate, dt);
            if (Mathf.Abs(v.x) < 1f) v.x = 0f;
            if (Mathf.Abs(v.y) < 1f) v.y = 0f;
            velocity = v;
        }

        // Moves the content by a pointer distance: dragging right or up shows what lies left or below.
        private void MoveBy(Vector2 contentDelta)
        {
            Vector2 hidden = HiddenSize();
            Vector2 p = m_Position;
            if (horizontal && hidden.x > 0f) p.x -= contentDelta.x / hidden.x;
            if (vertical && hidden.y > 0f) p.y -= contentDelta.y / hidden.y;
            SetPosition(p);
        }

        // How far the content reaches past the view on each axis.
        private Vector2 HiddenSize()
        {
            RectTransform view = m_Viewport != null ? m_Viewport : transform as RectTransform;
            if (m_Content == null || view == null) return Vector2.zero;
            return new Vector2(m_Content.rect.width - view.rect.width, m_Content.rect.height - view.rect.height);
        }

        private void SetPosition(Vector2 value)
        {
            // Position is always kept within 0..1, so nothing overshoots as under Unity's default
            // Elastic movement.
            value = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
            if (value == m_Position) return;
            m_Position = value;
            Vector2 hidden = HiddenSize();
            if (m_Content != null)
            {
                Vector2 a = m_Content.anchoredPosition;
                if (hidden.x > 0f) a.x = -value.x * hidden.x;
                if (hidden.y > 0f) a.y = (1f - value.y) * hidden.y;
                m_Content.anchoredPosition = a;
            }
            onValueChanged.Invoke(m_Position);
        }
    }
}
