/*
 * Tips a trailer body and its door about their local z axes on each physics step. State 0 tilts
 * toward maxBody and state 1 tilts back toward minBody. The door moves twice as far as the body.
 * While the angle is negative, PercentageParticle sizes the sand stream by how close the body is
 * to minBody. Particles are shown only above 50.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
    [Header("Trailer Controlls")]
    public GameObject trailer;
    public GameObject trailerDoor;
    public ParticleSystem sandParticles;
    public PhysicMaterial maxfriction;
    public float minBody;
    public float maxBody;
    public float angle;
    public int StateBody;
    public Transform body;
    public Transform door;
    private Vector3 vec;
    private float percentage;
    public int maxparticles=1000;
    public void UnloadLoader()
    {
        // Toggles between 0 and 1, as Mixture.Unload does. Any other value becomes 0.
        if (StateBody == 0)
            StateBody = 1;
        else
            StateBody = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        vec = new Vector3(0, 0, .4f); 
        
        // Starting in state 0 makes the body rotate toward maxBody from the first physics step.
        StateBody = 0;
    }
    void FixedUpdate()
    {
        switch (StateBody)
        {

            case 0:
                angle = body.transform.localEulerAngles.z;
                // localEulerAngles gives 0 to 360, so 350 becomes -10 and can be compared with
                // negative limits.
                angle = angle > 180 ? angle - 360 : angle;
                
                if (angle < maxBody)
                {
                    // The limit is checked before the step, so the body can end up to 0.4 degrees
                    // past maxBody.
                    body.localEulerAngles += vec;
                    door.localEulerAngles += vec*2;
                    PercentageParticle(angle);
                }

                break;
            case 1:
                angle = body.transform.localEulerAngles.z;
                angle = angle > 180 ? angle - 360 : angle;
                if (angle > minBody)
                {
                    body.localEulerAngles -= vec;
                    door.localEulerAngles -= vec * 2;
                    PercentageParticle(angle);
                }
                break;
        }
    }
    public void PercentageParticle(float angle)
    {
        if (angle < 0)
        {
            // Both values are negative. With minBody -40 and angle -20, percentage is 0.5, and
            // with maxparticles 1000 that gives 500.
            percentage = angle / minBody;
            sandParticles.maxParticles = (int)(maxparticles*percentage);
            // At positive angles this block is skipped, so the emitter keeps whatever state it
            // last had.
            if(sandParticles.maxParticles>50)
                sandParticles.gameObject.SetActive(true);
            
            else
                sandParticles.gameObject.SetActive(false);
        }
    }
}
