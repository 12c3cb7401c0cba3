// Stand-in for uGUI's Graphic, MaskableGraphic, Image and RawImage (no Unity here): colour, sprite, fill and texture state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        // Graphics whose vertices or material changed since the last canvas update.
        private static readonly List<Graphic> s_Dirty = new List<Graphic>();

        private Color m_Color = Color.white;
        private Material m_Material;
        private bool m_VertsDirty;
        private bool m_MaterialDirty;

        public virtual Color color
        {
            get { return m_Color; }
            set { if (m_Color != value) { m_Color = value; SetVerticesDirty(); } }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { if (m_Material != value) { m_Material = value; SetMaterialDirty(); } }
        }

        public virtual bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                if (rt == null) rt = GetComponent<RectTransform>();
                return rt;
            }
        }

        public Canvas canvas => GetComponentInParent<Canvas>();

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Layout is never rebuilt in this stub; Unity's Graphic queues the element with the layout
        /// rebuilder here.
        /// </summary>
        public virtual void SetLayoutDirty() { }

        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
            if (!s_Dirty.Contains(this)) s_Dirty.Add(this);
        }

        public virtual void SetMaterialDirty()
        {
            m_MaterialDirty = true;
            if (!s_Dirty.Contains(this)) s_Dirty.Add(this);
        }

        protected virtual void UpdateGeometry() { }
        protected virtual void UpdateMaterial() { }

        public virtual void SetNativeSize() { }

        internal static void RebuildDirty()
        {
            Graphic[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (g == null) continue;
                if (g.m_VertsDirty) { g.m_VertsDirty = false; g.UpdateGeometry(); }
                if (g.m_MaterialDirty) { g.m_MaterialDirty = false; g.UpdateMaterial(); }
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        private Sprite m_Sprite;
        private Sprite m_OverrideSprite;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (m_Sprite != value) { m_Sprite = value; SetAllDirty(); } }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { if (m_OverrideSprite != value) { m_OverrideSprite = value; SetAllDirty(); } }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { float v = Mathf.Clamp01(value); if (m_FillAmount != v) { m_FillAmount = v; SetVerticesDirty(); } }
        }

        public Type type { get; set; } = Type.Simple;

        // Read-only (-1) in Unity's layout interface; the game assigns it, so here it is plain state.
        public float flexibleWidth { get; set; } = -1f;

        // Sizes the rect to the sprite's pixel size.
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            RectTransform rt = rectTransform;
            if (s == null || rt == null) return;
            // The sprite's pixel rect is used as is, without the pixels-per-unit scaling Unity's
            // Image applies.
            rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
            SetAllDirty();
        }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { if (m_Texture != value) { m_Texture = value; SetAllDirty(); } }
        }
    }
}
