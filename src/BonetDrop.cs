/*
 * When a collider named name_to_compare enters this trigger, the part is released from the rope
 * component on its parents. It then flies for half a second on a curve down onto this object, and
 * this object's mesh is hidden.
 */
using DG.Tweening;
using UnityEngine;

public class BonetDrop : MonoBehaviour
{

    public string name_to_compare;
    public Level1 level;
    Vector3[] path = new Vector3[2];
    void OnTriggerEnter(Collider other)
    {
        if (other.name == name_to_compare)
        {

            other.GetComponentInParent<AttachOnCollision_QR2>().Detach();
            path[0].x = transform.position.x;
            path[0].z = transform.position.z;
            // The first waypoint is over the target, 0.2 above the part's current height, so the
            // part ends by dropping onto the target point.
            path[0].y = other.transform.position.y + 0.2f;
            path[1] = transform.position;

            other.transform.DOPath(path, .5f, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
            {

              

            });
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }


}
