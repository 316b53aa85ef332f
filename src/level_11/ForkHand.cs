/*
 * When a Pickable object touches the fork, it is reparented to the parent of pos, tweened to the
 * local position and rotation of pos over 1 s, and Level11.Picked runs.
 */
using UnityEngine;
using DG.Tweening;

namespace level_11
{

    public class ForkHand : MonoBehaviour
    {
        public Transform pos;
        public string pickable = "Pickable";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(pickable))
            {
                other.transform.SetParent(pos.parent);

                other.transform.DOLocalMove(pos.localPosition, 1, false);

                other.transform.DOLocalRotate(pos.localEulerAngles, 1);

                Level11.instance.Picked();
                
            }
        }
    }
}
