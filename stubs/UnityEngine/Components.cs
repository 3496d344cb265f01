// Stand-in for Unity's built-in components (Canvas, Camera, Animator, AudioSource, Collider2D), Collision2D and RectTransformUtility.
using System.Collections.Generic;

namespace UnityEngine
{
    // Screen-space overlay canvas: a root canvas covers the screen, so screen pixels are world units.
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;

        void OnEnable()
        {
            if ((object)transform.parent == null)
            {
                RectTransform rt = (RectTransform)transform;
                rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            }
        }
    }

    public sealed class Camera : Behaviour
    {
        // The UI-only scene has no camera.
        public static Camera main { get { return null; } }
    }

    // The animation itself isn't played; the state asked for is kept.
    public class Animator : Behaviour
    {
        // Host-facing: the last state passed to Play.
        public string playingState { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            playingState = stateName;
        }
    }

    // Sound isn't output; what played is recorded.
    public sealed class AudioSource : Behaviour
    {
        // Host-facing: every clip played by any source, in order.
        public static readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if ((object)clip != null)
            {
                played.Add(clip);
            }
        }
    }

    // 2D physics isn't rebuilt: colliders only mark objects; the host or a test delivers the messages.
    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        // Host-facing: a collision with that object, as the engine would report it.
        public Collision2D(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
        }

        public GameObject gameObject { get; private set; }
        public Collider2D collider { get; private set; }
        public Transform transform { get { return (object)gameObject == null ? null : gameObject.transform; } }
    }

    // An overlay canvas: screen space is world space, whatever the camera.
    public static class RectTransformUtility
    {
        // The screen point cast along the view direction onto the rect's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 normal = rect.rotation * Vector3.back;
            Vector3 origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
            Vector3 dir = Vector3.forward;
            float denom = Vector3.Dot(dir, normal);
            if (Mathf.Abs(denom) < 1E-06f)
            {
                return false;
            }
            float t = Vector3.Dot(rect.position - origin, normal) / denom;
            worldPoint = origin + dir * t;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                return false;
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Present so `using UnityEngine.SceneManagement;` compiles; scenes aren't loaded here.
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Rendering
{
    // Present so `using UnityEngine.Rendering;` compiles.
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly
    }
}
