/*
 * Runs a level with three vehicles. After the briefing and a seven-second wait, the first crane
 * vehicle is active and the third is locked. LoadPillars calls PillarPlaced once every pillar is
 * loaded, which hands driving to the second vehicle. When a Player reaches this trigger, control
 * passes to the third vehicle's crane and the carried pillars are made ready for pickup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

namespace Level_13
{
    public class Level13 : MonoBehaviour
    {
        public static Level13 instance;
        public string[] Missions;
        public CameraController camera1;
        public Transform cam_path;
        public GameObject Vehicle1;
        public GameObject Vehicle2;
        public GameObject Vehicle3;
        public GameObject Controls;
        public GameObject MCraneControls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer1;
        public GameObject pointer2;
        public GameObject arrows;
        public GameObject pillarsplace;

        private string pickedstone;
        private bool one;
        private bool two;

        public AttachOnCollision_QR2 MCrane1, MCrane2;

        public Transform[] pillars;

        private bool loaded;
        Vector3 pos;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 7f);

        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            camera1.Anchor = Vehicle1.transform;

            GameManager.instance.prog_size = 10;

            MCraneControls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);

            // Vehicle3 stays locked until a Player enters this trigger.
            Vehicle3.GetComponent<RCC_CarControllerV3>().canControl = false;
            Vehicle3.GetComponent<MobileCrane>().enabled = false;
        }
        public void PillarPlaced()
        {
            GameManager.instance.Percentage();
            arrows.SetActive(true);
            Loaded();

        }
        public void Loaded()
        {
            // loaded limits the handover to Vehicle2 to one time, while the crane controls are
            // hidden on every call.
            if(!loaded)
            {
                Vehicle1.GetComponent<RCC_CarControllerV3>().canControl = false;
                Vehicle1.GetComponent<MobileCrane>().enabled = false;

                camera1.Anchor = Vehicle2.transform;
                Vehicle2.GetComponent<RCC_CarControllerV3>().canControl = true;

                Controls.SetActive(true);

                loaded = true;
            }
                

            MCraneControls.SetActive(false);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                MCraneControls.SetActive(true);
                Controls.SetActive(false);
                arrows.SetActive(false);
                camera1.Anchor = Vehicle3.transform;
                Vehicle2.GetComponent<RCC_CarControllerV3>().canControl = false;
                Vehicle3.GetComponent<MobileCrane>().enabled = true;
                Vehicle3.GetComponent<RCC_CarControllerV3>().canControl = true;

                pointer1.SetActive(true);
                // Each pillar is retagged Pickable, the tag LoadPillars searches for, moved to the
                // Stones layer and given a trigger collider.
                for(int i = 0; i < pillars.Length; i++)
                {
                    pillars[i].tag = "Pickable";
                    pillars[i].gameObject.layer = LayerMask.NameToLayer("Stones");
                    pillars[i].GetComponent<BoxCollider>().isTrigger = true;
                }
                // Takes whichever Pickable object Unity finds first and puts pointer1 3 units
                // above it; for example, a pillar at y 2 gets the pointer at y 5.
                pos = GameObject.FindGameObjectWithTag("Pickable").transform.position;
                pos.y = pos.y + 3;
                pointer1.transform.position = pos;
                pointer2.transform.position = pillarsplace.transform.position;
            }
        }
    }
}
