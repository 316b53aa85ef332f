/*
 * Receives crane loads. Each object tagged otherTag that enters is detached from the rope and
 * dropped into the next slot in pos, and the pick arrow moves above the next Pickable object if
 * one exists. After the last slot it disables its collider, which keeps count within pos, and
 * calls Level13.PillarPlaced.
 */
using UnityEngine;
using DG.Tweening;

namespace Level_13
{
public class LoadPillars : MonoBehaviour
{
    public Transform[] pos;
    int count;
    public GameObject pickarrow, droparrow;
    Vector3 arrowpos;
    GameObject pickable;
    public AttachOnCollision_QR2 rope;
    public string otherTag = "Picked";

    Vector3[] path = new Vector3[2];

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(otherTag))
        {
            droparrow.SetActive(false);

                pickable = GameObject.FindGameObjectWithTag("Pickable");
                if (pickable)
                {
                    pickarrow.SetActive(true);
                    arrowpos = pickable.transform.position;
                    arrowpos.y = arrowpos.y + 2;
                    pickarrow.transform.position = arrowpos;
                }
                
                rope.Detach();
                print(rope.name);

            other.transform.SetParent(pos[count].parent);

            // The two-point path drops the load straight down: a slot at local (0, 1, 0) gives (0,
            // 4, 0), then (0, 1, 0).
            path[0] = pos[count].localPosition;
            path[0].y = path[0].y + 3;
            path[1] = pos[count].localPosition;
            
            other.transform.DOLocalPath(path, .5f, PathType.CatmullRom, PathMode.Full3D);

            other.transform.DOLocalRotate(pos[count].localEulerAngles, .5f);

            count++;

            GameManager.instance.Percentage();
            if (count >= pos.Length)
            {
                GetComponent<BoxCollider>().enabled = false;
                Level13.instance.PillarPlaced();
            }
        }
    }
}
}
