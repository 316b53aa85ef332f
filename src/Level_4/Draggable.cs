/*
 * Lets a UI image be dragged to a drop target. While dragging, the image follows the pointer and
 * stores itself in the static picked, and it snaps back to its start position on release. A
 * follower, if set, trails the image every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Level_4
{
    public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public static GameObject picked;
        public RectTransform follower;
        public float followpseed = 2;

        public GameObject destination;
        public GameObject afterthis;
        RectTransform trans;
        Vector3 startpos;
        Image image;
        void Start()
        {
            trans = GetComponent<RectTransform>();
            startpos = trans.anchoredPosition;
            image = GetComponent<Image>();
        }
        private void Update()
        {
            if (follower)
            {
                // Moves a frame-rate-scaled share of the gap each frame: about 3 percent at 60 fps
                // with followpseed 2.
                follower.position = Vector3.Lerp(follower.position, trans.position, Time.deltaTime * followpseed);
            }
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            picked = gameObject;
            destination.SetActive(true);
            trans.transform.position = eventData.position;
            // Switching off raycasts lets the pointer reach the drop area under the image so that
            // it can receive OnDrop.
            image.raycastTarget = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
            trans.transform.position = eventData.position;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            destination.SetActive(false);
            trans.anchoredPosition = startpos;
            image.raycastTarget = true;
        }
        public void AfterDrop()
        {
            if (afterthis)
            {
                afterthis.SetActive(true);
            }
        }
    }
}
