// Stands in for the Unity engine: Camera (perspective math), Screen, lights, render settings, Animator, and plain holders for art, sound and UI images.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 in this stub, unlike Unity, where the width and height follow the
        /// actual screen or window.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public enum CameraClearFlags { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float depth;
        public CameraClearFlags clearFlags;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera[] allCameras => Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled);

        // Camera-space offset (camera looks along +z) of a screen point at the given depth.
        Vector3 Local(Vector3 screen)
        {
            float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * screen.z;
            return new Vector3(nx * h * aspect, ny * h, screen.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * Local(position);

        public Ray ScreenPointToRay(Vector3 position)
        {
            position.z = 0.3f; // the near clip plane
            Vector3 near = ScreenToWorldPoint(position);
            return new Ray(near, near - transform.position);
        }

    }

    public enum LightType { }

    public class Light : Behaviour
    {
        public LightType type;
        public float intensity;
        public Color color;
    }

    public enum FogMode { }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Rendering.AmbientMode ambientMode { get; set; }
        public static Color ambientLight { get; set; }
        public static Material skybox { get; set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    // Play switches the state at once; normalizedTime advances with scaled time / the clip's length.
    public class Animator : Behaviour
    {
        internal static readonly List<Animator> all = new List<Animator>();
        internal Dictionary<string, float> clips = new Dictionary<string, float>();
        internal string state;
        float normalized;
        bool playback;
        public float speed = 1f;

        float Length => state != null && clips.TryGetValue(state, out float l) && l > 0f ? l : 1f;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (float.IsNegativeInfinity(normalizedTime)) { if (stateName == state) return; normalizedTime = 0f; }
            state = stateName;
            normalized = normalizedTime;
        }

        public void StartPlayback() => playback = true;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = normalized };

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                var list = new List<AnimationClip>();
                foreach (var c in clips) list.Add(new AnimationClip { name = c.Key, length = c.Value });
                return new RuntimeAnimatorController { animationClips = list.ToArray() };
            }
        }

        internal static void Advance()
        {
            foreach (Animator a in all.ToArray())
                if (a.isEnabled && !a.playback && a.state != null && a.gameObject.activeInHierarchy)
                    a.normalized += Time.deltaTime * a.speed / a.Length;
        }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// Only the rect is kept here; the texture, pivot and pixels per unit are ignored, while
        /// Unity's sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { rect = rect };
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// An empty body here: nothing is emitted, unlike Unity, which starts the particle system.
        /// </summary>
        public void Play() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume;
        public bool mute;
        public bool loop;
        /// <summary>
        /// No sound is made in this stub; Play only reports the source to EngineLoop.SoundPlayed,
        /// whereas Unity plays the clip.
        /// </summary>
        public void Play() { EngineLoop.SoundPlayed?.Invoke(this); }
        /// <summary>
        /// The delay is ignored and playing starts at once, unlike Unity, which waits the given
        /// seconds.
        /// </summary>
        public void PlayDelayed(float delay) => Play();
    }

    // Java calls work only on Android.
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { throw new PlatformNotSupportedException("AndroidJavaObject works only on Android"); }
        public T Call<T>(string methodName, params object[] args) => throw new PlatformNotSupportedException();
        public T GetStatic<T>(string fieldName) => throw new PlatformNotSupportedException();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
        public Transform rectTransform => transform;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IPointerDownHandler { }
    public interface IPointerUpHandler { }
    public interface IDragHandler { }
}
