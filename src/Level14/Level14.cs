/*
 * Runs one crane level. It shows the first briefing, then seven seconds later enables driving and
 * moves the progress bar into view, and waits for a load tagged Picked to enter this object's
 * trigger. On entry it anchors the camera to the parent of the base slots, detaches the crane, and
 * tweens the base plates and boundaries into their slots with a staggered start. prog_size 3
 * matches the three Percentage calls on this path: one on entry and one when each Animation
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

namespace Level14
{
    public class Level14 : MonoBehaviour
    {
        public static Level14 instance;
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

        public AttachOnCollision_QR2 MCrane1;
        public Transform[] basepos, boundriespos, base_plates, boundries;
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
                // Disabling its own collider makes the entry count once, even if the load touches
                // the trigger again.
                GetComponent<BoxCollider>().enabled = false;
                Controls.SetActive(false);
                camera1.Anchor = basepos[0].transform.parent;
                pointer1.SetActive(false);

                MCrane1.Detach();
                GameManager.instance.Percentage();
                Animation(basepos, base_plates);
                Animation(boundriespos, boundries);
            }
        }

        public void Animation(Transform[] pos, Transform[] source)
        {
            delay = 0;
            for (int i = 0; i < pos.Length; i++)
            {
                // Reparenting first puts source[i] in the same space as pos[i], so the slot's
                // local position and angles can be copied directly; source needs at least as many
                // entries as pos.
                source[i].SetParent(pos[i].parent);

                source[i].DOLocalMove(pos[i].localPosition, time, false).SetDelay(delay);

                source[i].DOLocalRotate(pos[i].localEulerAngles, time).SetDelay(delay);

                delay = delay + add;
            }
            // Scaling to the current scale only waits: with four slots the delays are 0, 0.1, 0.2
            // and 0.3, delay ends at 0.4, and Percentage fires at 1.4 s, after the last piece
            // lands at 1.3 s.
            transform.DOScale(transform.localScale, time + delay).OnComplete(() =>
            {
                GameManager.instance.Percentage();
            });
        }
    }
}
