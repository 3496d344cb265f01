// Stand-in for Unity's built-in components (Canvas, Camera, Animator, AudioSource, Collider2D), Collision2D and RectTransformUtility.
using System.Collections.Generic;

namespace UnityEngine
{
    // A Screen Space - Camera canvas on the game's camera: a root canvas sits at the world origin,
    // scaled so that the screen's height spans the camera's view.
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;

        void OnEnable()
        {
            if ((object)transform.parent == null)
            {
                RectTransform rt = (RectTransform)transform;
                rt.position = Vector3.zero;
                rt.localScale = Vector3.one * Camera.main.unitsPerPixel;
                rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            }
        }
    }

    // The game's orthographic camera, looking along +z from z = -10.
    public sealed class Camera : Behaviour
    {
        static Camera s_Main;

        internal float orthographicSize = 5f;

        // Made on first use in each scene, as the scene's "Main Camera" would be there.
        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    GameObject go = new GameObject("Main Camera");
                    go.transform.position = new Vector3(0f, 0f, -10f);
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        // The world size of a screen pixel: the view's height spans the screen's.
        internal float unitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        // A screen point on the camera's near plane, in world units.
        internal Vector3 ScreenToWorldPoint(Vector2 screenPoint)
        {
            float unit = unitsPerPixel;
            return transform.position + new Vector3((screenPoint.x - Screen.width / 2f) * unit, (screenPoint.y - Screen.height / 2f) * unit, 0f);
        }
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

    // A screen point goes through the camera given; without one, screen space is world space, as for an overlay.
    public static class RectTransformUtility
    {
        // The screen point cast along the view direction onto the rect's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 normal = rect.rotation * Vector3.back;
            Vector3 origin = (object)cam == null ? new Vector3(screenPoint.x, screenPoint.y, 0f) : cam.ScreenToWorldPoint(screenPoint);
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
