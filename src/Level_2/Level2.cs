/*
 * Runs the paving level. After five seconds it starts the particle emitter and the controls, with
 * prog_size 202. Park calls Parked, which stops emission and fades to black to swap the camera to
 * the printer and show the runway.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Level_2
{
    public class Level2 : MonoBehaviour
    {
        public static Level2 instance;
        public string[] Missions;
        public GameObject Controls;
        public GameObject runway;

        public ParticleSystem particle;

        public com.ootii.Cameras.CameraController camera;

        public Transform loader, printer;

        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
            Invoke("LateStart", 5f);

        
        }

        public void LateStart()
        {
            var emission = particle.emission;
            emission.enabled = true;
            GameManager.instance.prog_size = 202;

            Controls.SetActive(true);
        }

        public void Parked()
        {
            var emission = particle.emission;
            emission.enabled = false;
            // Timeline: the fade to black ends at 2 s and the swap happens then; the fade back
            // waits 1 s and ends at 5 s, and only then do the second briefing and printer control
            // start.
            GameManager.instance.blacksreen.GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
            {
                camera.Anchor = printer;
                runway.SetActive(true);

                GameManager.instance.blacksreen.GetComponent<Image>().DOFade(0, 2).SetDelay(1).OnComplete(() =>
                {
                    MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[1]);

                    printer.GetComponent<RCC_CarControllerV3>().canControl = true;

                });
            });
            
        }
    }
}
