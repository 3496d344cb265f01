// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData and PointerEventData: the data handed to the handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public GameObject pointerEnter { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        // The canvas is raycast through the game's camera.
        public Camera enterEventCamera
        {
            get { return Camera.main; }
        }

        public Camera pressEventCamera
        {
            get { return Camera.main; }
        }
    }
}
