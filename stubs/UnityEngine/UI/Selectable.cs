// Stand-in for uGUI's Selectable and Button (no Unity here): interactable state (changes logged as "[ui] <path>: interactable"), target graphic, and a click that runs onClick.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                // Logged like a text change, so a run shows when a button becomes usable.
                if (m_Interactable != value)
                    Debug.Log("[ui] " + Text.PathOf(transform) + ": " + (value ? "interactable" : "not interactable"));
                m_Interactable = value;
            }
        }

        // Unset, it is the object's own graphic, as a button made in the editor has.
        public Graphic targetGraphic
        {
            get { return m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>(); }
            set { m_TargetGraphic = value; }
        }

        // A button made in the editor always carries its Image; a blank one gets a plain Image on first use.
        public Image image
        {
            get
            {
                Graphic g = targetGraphic;
                if (g == null) g = gameObject.AddComponent<Image>();
                return g as Image;
            }
            set { m_TargetGraphic = value; }
        }

        // Interactable unless a CanvasGroup above it (up to one that ignores its parents) turns interaction off.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g == null || !g.enabled) continue;
                if (!g.interactable) return false;
                if (g.ignoreParentGroups) break;
            }
            return true;
        }

        public virtual void Select()
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }

        private void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }
}
