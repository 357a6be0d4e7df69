// Stand-ins for Unity's rendering, animation and sound components and assets (Unity is not available here). Nothing is
// drawn or played: each keeps the values set on it, and assets are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);

        public Texture2D texture { get; set; } = new Texture2D();

        public Rect textureRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

        public void SetTextureScale(string name, Vector2 value)
        {
            textureScales[name] = value;
        }
    }

    public class Texture : Object
    {
        public int width { get; set; } = 1;

        public int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        public Color GetPixel(int x, int y)
        {
            // Always white, whatever the coordinates, unlike Unity, which returns the colour
            // stored in the texture at that pixel.
            return Color.white;
        }
    }

    public class Renderer : Component
    {
        private bool seen;

        public bool enabled { get; set; } = true;

        // Drawing the frame: each active renderer entering or leaving the main camera's orthographic view (its object's
        // collider bounds, else its position) sends OnBecameVisible / OnBecameInvisible to its object.
        internal static void SendVisibility()
        {
            Camera cam = Camera.main;
            foreach (Component c in Engine.ActiveComponents())
            {
                if (!(c is Renderer r) || !c.gameObject.inScene)
                    continue;
                bool inView = cam != null && r.enabled && cam.Sees(r.GetComponent<Collider2D>() is Collider2D box ? box.bounds : new Bounds(r.transform.position, Vector3.zero));
                if (inView != r.seen)
                {
                    r.seen = inView;
                    Engine.SendMessage(r.gameObject, inView ? "OnBecameVisible" : "OnBecameInvisible", null);
                }
            }
        }

        public int sortingOrder { get; set; }

        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class ParticleSystem : Component
    {
        /// <summary>The stand-in's own: whether Play was called.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public enum AnimatorUpdateMode
    {
        UnscaledTime
    }

    public class Animator : Behaviour
    {
        /// <summary>The stand-in's own: the triggers set on it, in order.</summary>
        public readonly List<string> Triggers = new List<string>();

        public AnimatorUpdateMode updateMode { get; set; }

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip audioClip;

        /// <summary>As in Unity, another clip stops the one playing.</summary>
        public AudioClip clip
        {
            get { return audioClip; }
            set
            {
                if (value != audioClip)
                    isPlaying = false;
                audioClip = value;
            }
        }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public float volume { get; set; } = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>The stand-in's own: the clips played with PlayOneShot, in order.</summary>
        public readonly List<AudioClip> OneShots = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            OneShots.Add(clip);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public Color backgroundColor { get; set; }

        public int cullingMask { get; set; } = -1;

        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.ActiveComponents())
                {
                    if (c is Camera cam && cam.enabled && cam.tag == "MainCamera")
                        return cam;
                }
                return null;
            }
        }

        public static Camera current
        {
            // Always the main camera here, unlike Unity, where current is the camera now rendering
            // and is null outside rendering.
            get { return main; }
        }

        internal bool Sees(Bounds b)
        {
            float h = orthographicSize;
            float w = Screen.height == 0 ? h : h * Screen.width / Screen.height;
            Vector3 d = b.center - transform.position;
            return Mathf.Abs(d.x) <= w + b.size.x / 2 && Mathf.Abs(d.y) <= h + b.size.y / 2;
        }

        // Orthographic: the screen's centre is the camera's position, its height 2 * orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Ignores the camera's rotation and its viewport rect and uses the full Screen size,
            // unlike Unity, which maps the point through the camera's whole view.
            float h = orthographicSize * 2f;
            float w = Screen.height == 0 ? h : h * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * w, p.y + (position.y / Screen.height - 0.5f) * h, p.z + position.z);
        }
    }

    public interface ICanvasRaycastFilter
    {
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Subtracts the rect's position only, ignoring cam, rotation and scale, and always
            // returns true, unlike Unity, which projects the point through the camera onto the
            // rect's plane and returns false when it misses.
            Vector3 p = rect.position;
            localPoint = new Vector2(screenPoint.x - p.x, screenPoint.y - p.y);
            return true;
        }
    }
}
