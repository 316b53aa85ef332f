/*
 * Turns ground pieces black when this object's trigger or its particles hit them, and retags them
 * to otherTag2nd with one Percentage call per piece. The retag stops a piece from matching
 * otherTag again, and with the default tags RoadPrinter then acts on the Fire pieces.
 */
using DG.Tweening;
using UnityEngine;

namespace Level_2
{
    public class ConceretDrop : MonoBehaviour
    {
        public Material Blackmat;
        public string otherTag = "Ground";
        public string otherTag2nd = "Fire";


        void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(otherTag))
            {
                    other.GetComponent<MeshRenderer>().material = Blackmat;
                    other.tag = otherTag2nd;
                GameManager.instance.Percentage();
            }
        }

        void OnParticleCollision(GameObject other)
        {
            if (other.CompareTag(otherTag))
            {
                    Vector3 scale = other.transform.localScale;
                    // Starting from zero scale makes the piece grow back to its saved scale over
                    // 0.5 s.
                    other.transform.localScale = Vector3.zero;
                    
                    other.GetComponent<MeshRenderer>().enabled = true;
                    other.GetComponent<MeshRenderer>().material = Blackmat;
                other.tag = otherTag2nd;
                    other.transform.DOScale(scale, 0.5f);
                GameManager.instance.Percentage();
            }
        }
    } 
}
