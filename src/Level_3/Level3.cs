/*
 * Runs a crane placement level where pick and pos are parallel lists indexed by count, one pickup
 * and one slot per step. ON_Attach marks the current slot. OnDrop places the Picked object held by
 * Collision_Trigger into that slot and counts progress, then points the arrow at the next pickup,
 * or ends the controls when none remain.
 */
using DG.Tweening;
using UnityEngine;

namespace Level_3
{
    public class Level3 : MonoBehaviour
    {
        public static Level3 instance;
        public string[] Missions;
        int count;
        public GameObject controls;
        public Transform[] pick, pos;
        public Transform arrow;

        public Transform look_angle;
        public AttachOnCollision_QR2 rope;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5f);
        }
        public void LateStart()
        {
            GameManager.instance.prog_size = 2;

            controls.SetActive(true);
        }

        public void ON_Attach()
        {
            arrow.transform.position = pos[count].position;
            pos[count].gameObject.SetActive(true);
        }
        public void OnDrop()
        {
            print("Drop");
            // Only a collider tagged Picked is placed; any other object leaves count and the arrow
            // unchanged.
            if (Collision_Trigger.instance.ontriggerenter.CompareTag("Picked"))
            {
                rope.Detach();
                Collision_Trigger.instance.ontriggerenter.transform.SetParent(pos[count].parent);

                Collision_Trigger.instance.ontriggerenter.transform.DOMove(pos[count].position, 1);

                Collision_Trigger.instance.ontriggerenter.transform.DORotate(pos[count].eulerAngles, 1);
                GameManager.instance.Percentage();
                count++;

                if (count < pick.Length)
                {
                    Vector3 arrowpos = pick[count].position;
                    // Raised 10 units so the arrow hangs above the next pickup, whose collider is
                    // enabled only at this point.
                    arrowpos.y += 10;
                    arrow.transform.position = arrowpos;
                    pick[count].GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    arrow.gameObject.SetActive(false);
                    controls.SetActive(false);
                }
            }
        }
    }
}
