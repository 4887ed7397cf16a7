/*
 * Attaches a single click callback to any object that receives pointer clicks from Unity's event
 * system.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace JsonProductData
{
    /// <summary>
    /// Click listener for any object; onClick gets the clicked object.
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler
    {
        public delegate void VoidDelegate(GameObject go);
        public VoidDelegate onClick;

        /// <summary>
        /// Reuses an existing listener or adds one, so repeated calls share one component;
        /// assigning onClick replaces the earlier handler.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A click with no handler set does nothing.
            if (onClick != null)
            {
                onClick(gameObject);
            }
        }
    }
}
