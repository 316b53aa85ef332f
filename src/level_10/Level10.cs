/*
 * Starts level ten. It shows the first briefing and stops the player. One second later it frees
 * the player's position, keeping rotation locked, and stops the player again. It also sets the
 * progress size to 5 and enables the controls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace level_10
{
    public class Level10 : MonoBehaviour
    {
        public static Level10 instance;
        public string[] Missions;
        public GameObject Controls;
        public Rigidbody player;
        void Start()
        {

            instance = this;

            MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);

            // Invoke finds LateStart by this string, so the name must match exactly.
            Invoke("LateStart", 1f);

            player.velocity = Vector3.zero;


        }
        public void LateStart()
        {

            //Activating the player rigidbody
            player.constraints = RigidbodyConstraints.None;
            // Assigning replaces every earlier flag, which leaves only rotation frozen. The player
            // can move but not tip over.
            player.constraints = RigidbodyConstraints.FreezeRotation;
            // Zeroing again removes any speed picked up during the one-second wait.
            player.velocity = Vector3.zero;
            GameManager.instance.prog_size = 5;

            Controls.SetActive(true);

        }

    }
}
