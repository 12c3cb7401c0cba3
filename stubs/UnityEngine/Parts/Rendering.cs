// Stand-in for UnityEngine's renderers and render assets (no Unity here): Renderer, SpriteRenderer, LineRenderer, Sprite, Texture(2D), RenderTexture, Material, MaterialPropertyBlock, Shader, Font hold state and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// isVisible here is only enabled and active in the hierarchy, unlike Unity, where it means
    /// some camera sees the renderer.
    /// </summary>
    public class Renderer : Component
    {
        Material m_Shared;
        Material m_Instance;
        MaterialPropertyBlock m_Block;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible => enabled && gameObject.activeInHierarchy;

        public Material sharedMaterial
        {
            get { return m_Shared; }
            set { m_Shared = value; m_Instance = null; }
        }

        // As Unity, reading .material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = m_Shared != null ? new Material(m_Shared) : new Material((Shader)null);
                    m_Shared = m_Instance;
                }
                return m_Instance;
            }
            set { m_Shared = value; m_Instance = value; }
        }

        /// <summary>
        /// This stub holds one material: the getter gives a one-element array and the setter keeps
        /// only the first entry, whereas Unity keeps one per submesh.
        /// </summary>
        public Material[] materials
        {
            get { return new[] { material }; }
            set { material = value != null && value.Length > 0 ? value[0] : null; }
        }

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            m_Block = new MaterialPropertyBlock();
            m_Block.CopyFrom(properties);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        /// <summary>
        /// Rotation is ignored: the box comes from position and lossy scale only, whereas Unity's
        /// world bounds enclose a rotated sprite.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds b = sprite.bounds;
                Vector3 s = transform.lossyScale;
                Vector3 c = b.center;
                if (flipX) c.x = -c.x;
                if (flipY) c.y = -c.y;
                return new Bounds(transform.position + Vector3.Scale(c, s),
                    new Vector3(Math.Abs(b.size.x * s.x), Math.Abs(b.size.y * s.y), 0f));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public Color startColor { get; set; } = Color.white;

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    public class Sprite : Object
    {
        public Sprite() : this(null, new Rect(0f, 0f, 0f, 0f), new Vector2(0.5f, 0.5f), 100f) { }

        Sprite(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            this.texture = texture;
            this.rect = rect;
            this.pixelsPerUnit = pixelsPerUnit;
            this.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        // in pixels from the rect's lower left corner, as Unity reports it
        public Vector2 pivot { get; private set; }

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / pixelsPerUnit;
                Vector2 center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
                return new Bounds(center, size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite(texture, rect, pivot, pixelsPerUnit) { name = texture != null ? texture.name : "" };
    }

    public class Texture : Object
    {
        public Texture() { }
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D() : this(1, 1) { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        /// <summary>
        /// Does nothing in this stub; in Unity it uploads pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture() : this(256, 256, 0) { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public int depth { get; set; }
        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        bool created;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public Shader() { }

        // No shader files here: every name finds one shader object per name.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!found.TryGetValue(name, out Shader s) || s == null) found[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material() : this((Shader)null) { }
        public Material(Shader shader) { this.shader = shader; values["_Color"] = Color.white; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.values) values[kv.Key] = kv.Value;
            keywords.UnionWith(source.keywords);
        }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(string name) => values.TryGetValue(name, out object v) && v is T t ? t : default(T);

        public void SetColor(string name, Color value) { values[name] = value; }
        public Color GetColor(string name) => Get<Color>(name);
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) => Get<float>(name);
        public void SetInt(string name, int value) { values[name] = (float)value; }
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public Vector4 GetVector(string name) => Get<Vector4>(name);
        public void SetTexture(string name, Texture value) { values[name] = value; }
        public Texture GetTexture(string name) => Get<Texture>(name);
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Clear() { values.Clear(); }
        internal void CopyFrom(MaterialPropertyBlock other) { foreach (var kv in other.values) values[kv.Key] = kv.Value; }

        public void SetTexture(string name, Texture value) { values[name] = value; }
        public Texture GetTexture(string name) => values.TryGetValue(name, out object v) ? v as Texture : null;
        public void SetColor(string name, Color value) { values[name] = value; }
        public Color GetColor(string name) => values.TryGetValue(name, out object v) && v is Color c ? c : default(Color);
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public Vector4 GetVector(string name) => values.TryGetValue(name, out object v) && v is Vector4 f ? f : default(Vector4);
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }
}
