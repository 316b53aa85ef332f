/*
 * A Pickable object is retagged Picked, parented and tweened onto pos over 1 s, and then
 * Level12.Picked runs. The new tag matches the drop area's default and stops the fork from taking
 * the object again.
 */
using UnityEngine;
using DG.Tweening;

namespace level_12
{

    public class ForkHand : MonoBehaviour
    {
        public Transform pos;
        public string pickable = "Pickable";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(pickable))
            {
                other.tag = "Picked";
                other.transform.SetParent(pos.parent);

                other.transform.DOLocalMove(pos.localPosition, 1, false);

                other.transform.DOLocalRotate(pos.localEulerAngles, 1);

                Level12.instance.Picked();
                
            }
        }
    }
}
