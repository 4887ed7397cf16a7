// Stand-in of the Unity engine: EventSystem, pointer click handler and event data. Plain replacement written from the program's callers.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }

        public bool IsPointerOverGameObject()
        {
            return PlayerHost.pointerOverUI;
        }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }
}
