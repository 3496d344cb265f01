// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: no raycasting; the host or a test calls the handlers.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The scene's event system, if one was set; none by default.
        public static EventSystem current { get; set; }
    }
}
