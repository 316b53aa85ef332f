/*
 * Runs level one. It shows the first mission briefing, then after five seconds enables the
 * controls and sets the progress size to 20. OnTrigger reads the collider that Collision_Trigger
 * is currently touching and shrinks any Ground-tagged object in height each call. When the object
 * is flat it reports progress once and stops colliding.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level1 : MonoBehaviour
{
    public string[] Missions;
    public static Level1 instance;
    public GameObject Controls;
    public float speed;
    public float size;
    private string otherTag = "Ground";
    void Start()
    {
        // instance is set in Start, so other scripts can read it only after this has run.
        instance = this;
        MissionStatement.instance.btnOpenBriefingDontAutoclose(Missions[0]);
        // Invoke finds the method by this string, so it must match the LateStart name exactly.
        Invoke("LateStart", 5f);
    }
    public void LateStart()
    {
        Controls.SetActive(true);
        GameManager.instance.prog_size = 20;
    }
    public void OnTrigger()
    {
        Collider collider = Collision_Trigger.instance.ontriggerstay;
        if (collider.CompareTag(otherTag))
        {
            Transform ground = collider.transform;
            Vector3 scale = ground.localScale;
            // The check on positive scale keeps a flattened object from reporting progress again.
            // For example, speed 2 with 0.02 s frames removes 0.04 per call.
            if (scale.y > 0)
            {
                scale.y -= speed * Time.deltaTime;
                ground.localScale = scale;
                if (scale.y <= 0)
                {
                    GameManager.instance.Percentage();
                    collider.GetComponent<MeshCollider>().enabled = false;
                }
            }
        }
    }
}
