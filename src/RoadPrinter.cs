/*
 * Removes each piece tagged otherTag that it touches: the collider is disabled so the piece counts
 * once, it shrinks to zero over 1 s, and Percentage is called.
 */
using DG.Tweening;
using Level_2;
using UnityEngine;
using UnityEngine.EventSystems;

public class RoadPrinter : MonoBehaviour
{
    public string otherTag = "Fire";

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(otherTag))
        {
            other.GetComponent<BoxCollider>().enabled = false;
            other.transform.DOScale(0, 1).SetEase(Ease.Linear);
            GameManager.instance.Percentage();
        }
    }
}
