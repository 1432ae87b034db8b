// Stand-in for the Unity engine (UnityEngine): renderers, materials, shaders, textures, cameras,
// lights and particles. They keep their state and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static Shader Find(string name) { return new Shader { name = name }; }

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) : this(source.shader)
        {
            foreach (KeyValuePair<int, Color> c in source.colors) colors[c.Key] = c.Value;
            foreach (KeyValuePair<int, float> f in source.floats) floats[f.Key] = f.Value;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
            renderQueue = source.renderQueue;
            name = source.name;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string propertyName, Color color) { SetColor(Shader.PropertyToID(propertyName), color); }
        public void SetColor(int nameID, Color color) { colors[nameID] = color; }
        public Color GetColor(string propertyName) { return GetColor(Shader.PropertyToID(propertyName)); }
        public Color GetColor(int nameID) { return colors.TryGetValue(nameID, out Color c) ? c : Color.white; }
        public void SetFloat(string propertyName, float value) { floats[Shader.PropertyToID(propertyName)] = value; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Mesh : Object { }

    /// <summary>
    /// A fixed unit box at the origin unless set, unlike Unity, where bounds is read-only and
    /// computed from the rendered geometry.
    /// </summary>
    public class Renderer : Component
    {
        Material shared;
        bool ownMaterial;

        public bool enabled { get; set; } = true;
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);

        public Material sharedMaterial { get { return shared; } set { shared = value; ownMaterial = false; } }

        // As in Unity, the first read of material gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    shared = shared != null ? new Material(shared) { name = shared.name + " (Instance)" } : new Material((Shader)null);
                    ownMaterial = true;
                }
                return shared;
            }
            set { shared = value; ownMaterial = true; }
        }

        /// <summary>
        /// Only a one-element array holding material, and the setter keeps only the first element,
        /// unlike Unity, where materials covers every material slot of the renderer.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }

        internal override void ResetForCopy(GameObject owner)
        {
            base.ResetForCopy(owner);
            ownMaterial = false;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        /// <summary>
        /// A fixed 16:9 unless set, unlike Unity, which derives it from the screen;
        /// ScreenPointToRay below ignores this value.
        /// </summary>
        public float aspect { get; set; } = 16f / 9f;

        /// <summary>
        /// The ray starts at the camera's own position and uses the screen's aspect and ignores
        /// position.z, whereas Unity starts it on the near clip plane and uses this camera's
        /// aspect.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            float tan = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float px = (position.x / Screen.width * 2f - 1f) * tan * aspect, py = (position.y / Screen.height * 2f - 1f) * tan;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(px, py, 1f)));
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1f;
        public float startLifetime { get; set; } = 5f;
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Terrain : Behaviour
    {
        public float heightmapPixelError { get; set; } = 5f;
    }
}
