/*
 * Runs the forklift bridge level in four steps, each calling Percentage to fill prog_size 4:
 * reaching this trigger, picking up the load through ForkHand, dropping it in the drop area, and
 * finishing the bridge animation. Animation locks the vehicle, calls Activate on the camera's
 * SplineMotor, anchors the camera on camfocus, and flies planks and fences from where they lie
 * onto their target positions under bridgeParent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.ootii.Cameras;

namespace level_12
{
    public class Level12 : MonoBehaviour
    {
       public static Level12 instance;
        public string[] Missions;
        public CameraController cam;
        public Transform cam_path;
        public GameObject Vehicle;
        public GameObject Controls;
        public GameObject ForkLifterControls;
        public float anlge;
        public RectTransform progressbar;
        public GameObject pointer, arrows, droparea;
        private string pickedstone;
        private bool one;
        private bool two;

        public Transform bridgeParent, camfocus;
        public Transform[] woodPlankspos, woodplanks, fencepos, fence;
        float delay;
        float time = 0.5f, add = 0.05f;
        Vector3[] path = new Vector3[3];
        SplineMotor cam_motor;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5f);

        }
        public void LateStart()
        {
            CarControls.instance.GetVehicles();
            cam.Anchor = Vehicle.transform;

            GameManager.instance.prog_size = 4f;

            Controls.SetActive(true);
            progressbar.DOAnchorPosY(-50, 1);
        }

       

       

        private void OnTriggerEnter(Collider other)
        {
            // Any collider counts; disabling the sphere collider makes this step run only once.
            GetComponent<SphereCollider>().enabled = false;
            
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[1]);
            arrows.SetActive(false);
            pointer.SetActive(true);
            GameManager.instance.Percentage();
        }
        public void Picked()
        {
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[2]);
            pointer.SetActive(false);
            arrows.SetActive(true);
            GameManager.instance.Percentage();
            // The drop area is enabled only once the load is on the fork.
            droparea.SetActive(true);

        }
        public void Animation()
        {
            droparea.SetActive(false); 
            Controls.SetActive(false);
            Vehicle.GetComponent<RCC_CarControllerV3>().canControl = false;
            cam_motor = cam.GetMotor<SplineMotor>();
            cam_motor.Activate(cam.GetMotor<OrbitFollowMotor>());
            cam.Anchor = camfocus;
            PlatformsAnimation();
            GameManager.instance.Percentage();
        }
        public void PlatformsAnimation()
        {
            delay = 0;
            for (int i = 0; i < woodPlankspos.Length; i++)
            {
                woodplanks[i].SetParent(bridgeParent);
                
                // Each piece follows a three-point world path: up 5 units, across at that height,
                // then down. A plank at (0, 0, 0) with a target at (10, 2, 0) passes through (0,
                // 5, 0), (10, 7, 0) and (10, 2, 0).
                path[0] = woodplanks[i].position;
                path[0].y = path[0].y + 5;
                
                path[1] = woodPlankspos[i].position;
                path[1].y = path[1].y + 5;
                
                path[2] = woodPlankspos[i].position;

                PathAnimation(woodplanks[i], path, woodPlankspos[i], time, delay);
                delay = delay + add;
            }
            // Fences restart at zero delay and run from the last index down, so both rows start at
            // the same time.
            delay = 0;
            for (int i = fencepos.Length - 1; i >= 0; i--)
            {
                fence[i].SetParent(bridgeParent);

                path[0] = fence[i].position;
                path[0].y = path[0].y + 5;

                path[1] = fencepos[i].position;
                path[1].y = path[1].y + 5;

                path[2] = fencepos[i].position;

                PathAnimation(fence[i], path, fencepos[i], time, delay);

                delay = delay + add;
            }
            // Scaling to the current scale is only a timer. It waits for the longer of the two
            // rows: with 10 planks Percentage fires at 1 s, after the last plank lands.
            transform.DOScale(transform.localScale, time + Mathf.Max(delay, woodPlankspos.Length * add)).OnComplete(() =>
            {
                GameManager.instance.Percentage();
            });
        }
        /// <summary>
        /// Moves, rotates and scales trans to match target over time seconds, starting after delay.
        /// </summary>
        public void PathAnimation(Transform trans,Vector3[] path,Transform target,float time,float delay)
        {
            // DOPath works in world space, which matches the .position values in path; rotation
            // also uses world angles, while scale copies the target's local scale.
            trans.DOPath(path, time, PathType.CatmullRom, PathMode.Full3D).SetDelay(delay).OnStart(() => {
                
            });

            trans.DORotate(target.eulerAngles, time).SetDelay(delay);

            trans.DOScale(target.localScale, time).SetDelay(delay);
        }

    }
}
