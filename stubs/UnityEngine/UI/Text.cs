// Stand-in for uGUI's Text (no Unity here): holds the string and font settings; each change of the string is logged as "[ui] <path>: <text>" so a run reads like the screen.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                SetVerticesDirty();
                Debug.Log("[ui] " + PathOf(transform) + ": " + v);
            }
        }

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;

        // Plain estimate: half an em per character of the longest line.
        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in Lines()) longest = Math.Max(longest, line.Length);
                return longest * fontSize * 0.5f;
            }
        }

        private string[] Lines()
        {
            string s = supportRichText ? Regex.Replace(m_Text, "<[^>]+>", "") : m_Text;
            return s.Split('\n');
        }

        internal static string PathOf(Transform t)
        {
            StringBuilder sb = new StringBuilder(t.name);
            for (Transform p = t.parent; p != null; p = p.parent) sb.Insert(0, p.name + "/");
            return sb.ToString();
        }
    }
}
