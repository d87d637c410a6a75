/*
 * Forwards a pointer click on this object, together with the clicked object, to a single
 * replaceable delegate that AutoInjectUI sets to route clicks to the owning view. A click is
 * ignored while no delegate is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 节点的点击：交给 OnClickDelegate
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler
    {
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        /// <summary>
        /// A plain delegate field, so assigning it replaces any earlier handler.
        /// </summary>
        public PointerDelegate OnClickDelegate;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClickDelegate != null)
            {
                OnClickDelegate(gameObject, eventData);
            }
        }
    }
}
