/*
 * On the first collider tagged otherTag it hides itself, so it fires once, stops that vehicle's
 * input and calls Level2.Parked.
 */
using UnityEngine;

namespace Level_2
{

    public class Park : MonoBehaviour
    {
        public string otherTag = "Loader";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                gameObject.SetActive(false);
                other.GetComponentInParent<RCC_CarControllerV3>().canControl = false;
                Level2.instance.Parked();
            }
        }
    }
}
