/*
 * When a collider named name_to_compare enters this trigger, the part is detached from its rope
 * and tweened for half a second onto this object. Then this object's mesh is hidden.
 */
using DG.Tweening;
using UnityEngine;

public class EngineDrop : MonoBehaviour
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
            // Unlike the other drops, there is no height offset: the first waypoint is level with
            // the part.
            path[0].y = other.transform.position.y ;
            path[1] = transform.position;

            other.transform.DOPath(path, .5f, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
            {
            
            });
            // Only the renderer is hidden, so the trigger stays live and another matching entry
            // would run this again.
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }


}
