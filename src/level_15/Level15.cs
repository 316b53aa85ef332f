/*
 * Runs a crane level that ends with walls and a roof. When a load tagged Picked enters, it
 * disables the trigger, hides the controls, anchors the camera to the parent of the wall slots,
 * detaches the crane, and moves MCrane1.lastobject to pos over 1 s. Only after that move do the
 * walls and roof tween into their slots. prog_size 3 matches one Percentage call on entry and one
 * after each Animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

namespace level_15
{
    public class Level15 : MonoBehaviour
    {
       public static Level15 instance;
        public string[] Missions;
        public CameraController camera1;
        public Transform cam_path;

        public GameObject Vehicle1;
        public GameObject Controls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer1;
        public GameObject pointer2;
        public GameObject arrows;
        public GameObject pillarsplace;



        private string pickedstone;
        private bool one;
        private bool two;

        public Transform pos;
        public AttachOnCollision_QR2 MCrane1;
        public Transform[] wallspos, roofpos, walls, roof;
        float delay;
        float time = 1, add = 0.1f;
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

            GameManager.instance.prog_size = 3;

            Controls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);

        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Picked"))
            {
                GetComponent<BoxCollider>().enabled = false;
                Controls.SetActive(false);
                camera1.Anchor = wallspos[0].transform.parent;
                pointer1.SetActive(false);

                MCrane1.Detach();
                MCrane1.lastobject.transform.DOMove(pos.position, 1).OnComplete(() => {

                    Animation(wallspos, walls);
                    Animation(roofpos, roof);

                });
                // This Percentage call runs at once, before the 1 s move finishes.
                GameManager.instance.Percentage();
            }
        }

        public void Animation(Transform[] pos, Transform[] source)
        {
            for (int i = 0; i < pos.Length; i++)
            {
                // Reparenting lets the slot's local values be copied directly.
                source[i].SetParent(pos[i].parent);

                source[i].DOLocalMove(pos[i].localPosition, time, false).SetDelay(delay);

                source[i].DOLocalRotate(pos[i].localEulerAngles, time).SetDelay(delay);

                // delay is not reset between calls, so the roof continues the wall stagger: with
                // four walls, the first roof piece starts at 0.4 s.
                delay = delay + add;
            }
            transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
            {
                GameManager.instance.Percentage();
            });
        }
    }
}
