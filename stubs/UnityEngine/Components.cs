// Stands in for the engine's built-in components, headless: Camera and RectTransformUtility (an
// orthographic projection onto the virtual Screen), Canvas, Animator (keeps its parameters and the
// state it was told to play, whose normalizedTime runs at 1 per second times speed), AudioSource
// (no sound; keeps clip, volume and whether it is playing), renderers, particles (nothing is emitted),
// physics bodies and colliders (no simulation: nothing reads a body's motion, so forces change nothing).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }
    public enum ForceMode { Acceleration = 5, Impulse = 1 }

    public sealed class Camera : Behaviour
    {
        // The engine picks the camera tagged "MainCamera"; tags come from scenes, which are not stored, so
        // the first camera on an active object stands for it.
        public static Camera main
        {
            get
            {
                Camera[] all = Object.FindObjectsOfType<Camera>();
                return all.Length > 0 ? all[0] : null;
            }
        }
        public bool orthographic { get; set; }
        internal float orthographicSize = 5f;
        public float fieldOfView { get; set; } = 60f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

        // World to pixels: the camera's position maps to the screen centre, orthographicSize units above it to the top edge.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // The projection is orthographic even when orthographic is false, and fieldOfView is
            // never read, unlike Unity, which uses a perspective projection for a non-orthographic
            // camera.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x * PixelsPerUnit + Screen.width / 2f, local.y * PixelsPerUnit + Screen.height / 2f, local.z);
        }
        internal Vector3 ScreenToWorldPoint(Vector2 s)
        {
            var local = new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit, (s.y - Screen.height / 2f) / PixelsPerUnit, 0f);
            return transform.position + transform.rotation * local;
        }
    }

    public static class RectTransformUtility
    {
        // Without a camera (overlay canvases) world units are screen pixels.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            // This always returns true, unlike Unity, which returns false when the screen ray
            // misses the rect's plane.
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local);
            return rect.rect.Contains(local);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }
    public sealed class CanvasRenderer : Component { }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal float time;
        /// <summary>
        /// Here this is seconds played times speed, because there are no clips, unlike Unity, where
        /// it is the time divided by the state's length.
        /// </summary>
        public float normalizedTime { get { return time; } }
        public bool IsName(string name) { return stateName == name; }
    }

    public class Animator : Behaviour
    {
        static readonly List<Animator> all = new List<Animator>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        AnimatorStateInfo state;
        public float speed { get; set; } = 1f;
        public Animator() { all.Add(this); }

        public void Play(string stateName) { state = new AnimatorStateInfo { stateName = stateName }; }
        /// <summary>
        /// The transition is skipped and the new state starts at once, unlike Unity, which blends
        /// over transitionDuration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        /// <summary>
        /// layerIndex is ignored and every layer shares one state, unlike Unity, which keeps one
        /// state per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
        public void SetInteger(string name, int value) { ints[name] = value; }

        // Run by HeadlessLoop after Update, as the engine evaluates animation.
        internal static void AdvanceAll(float dt)
        {
            all.RemoveAll(a => a.destroyed);
            foreach (Animator a in all.ToArray())
                if (a.enabled && a.state.stateName != null && a.gameObject.activeInHierarchy) a.state.time += dt * a.speed;
        }
        internal override Component CloneComponent()
        {
            var a = (Animator)base.CloneComponent();
            all.Add(a);
            a.ints = new Dictionary<string, int>(ints);
            return a;
        }
    }
    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Once set, this stays true until Stop, unlike Unity, where it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
        public int sortingOrder { get; set; }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer { }
    public sealed class TrailRenderer : Renderer { public void Clear() { } }
    public sealed class MeshFilter : Component { public Mesh mesh { get; set; } }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
        public struct EmissionModule
        {
            public bool enabled { get; set; }
            public MinMaxCurve rate { get; set; }
        }
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public EmissionModule emission { get; set; } = new EmissionModule { enabled = true, rate = new MinMaxCurve(10f) };
        public void Play() { }
        public void Stop() { }
    }

    public class Collider : Component { }
    public class Collider2D : Component { }
    public sealed class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public Vector3 angularVelocity { get; set; }
        public void Sleep() { }
        public void AddForce(Vector3 force, ForceMode mode) { }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { }
        public void AddRelativeTorque(Vector3 torque) { }
    }
}
