/*
 * Forwards every UI drop on this object to Level4.instance.OnDrop, so a Level4 must exist in the
 * scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Level_4
{
    public class DropArea : MonoBehaviour, IDropHandler
    {

        public void OnDrop(PointerEventData eventData)
        {
            Level4.instance.OnDrop(eventData);
        }
    }
}
