using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

namespace level_11
{
    public class Level11 : MonoBehaviour
    {
       public static Level11 instance;
        public string[] Missions;
        public CameraController camera1;
        public Transform cam_path;

        public GameObject Vehicle;
        public GameObject Controls;
        public GameObject ForkLifterControls;
        public float anlge;

        public RectTransform progressbar;

        public GameObject pointer1;
        public GameObject arrows;



        private string pickedstone;
        private bool one;
        private bool two;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            // Controls, camera anchor and progress bar wait 10 seconds, so the opening briefing
            // shows first.
            Invoke("LateStart", 10f);
            
        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            camera1.Anchor = Vehicle.transform;

            // Set to 2. In this file Percentage is called twice: in Picked and when the player
            // reaches this trigger.
            GameManager.instance.prog_size = 2;

            Controls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);

        }
        public void Picked()
        {
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[1]);
            pointer1.SetActive(false);
            arrows.SetActive(true);
            GameManager.instance.Percentage();
        }

        /// <summary>
        /// Reaching this trigger ends driving by hiding the controls and stopping vehicle input.
        /// It counts only while the arrows lead to it: after the pickup and before the first entry.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player") && arrows.activeSelf)
            {
                GameManager.instance.Percentage();
                Controls.SetActive(false);
                Vehicle.GetComponent<RCC_CarControllerV3>().canControl = false;
                arrows.SetActive(false);
            }

        }
    }
}
