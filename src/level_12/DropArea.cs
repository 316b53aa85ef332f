/*
 * Starts the bridge sequence through Level12.Animation whenever a collider tagged otherTag, Picked
 * by default, enters.
 */
using UnityEngine;

namespace level_12
{

    public class DropArea : MonoBehaviour
    {
        public string otherTag = "Picked";

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                

                Level12.instance.Animation();
            }
        }
    }
}
