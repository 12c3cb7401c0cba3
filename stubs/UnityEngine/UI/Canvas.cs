// Stand-in for UnityEngine's Canvas and CanvasGroup (no Unity here): their state only; nothing is drawn.
using UnityEngine.UI;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }

        // Runs the pending graphic rebuilds (UpdateGeometry/UpdateMaterial of dirty graphics).
        public static void ForceUpdateCanvases()
        {
            Graphic.RebuildDirty();
        }
    }

    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
}
