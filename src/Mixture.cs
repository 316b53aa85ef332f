/*
 * Drives a mixer. On tweens body3 into place over one second. Only when the rotation tween
 * completes does the drum (body2) start spinning and the unload button appear. Unload toggles
 * StateBody. FixedUpdate then tilts body toward minBody in state 1 or maxBody in state 0, by 0.4
 * degrees per physics step. The particle cap grows while tilting out and shrinks while tilting
 * back. off stops everything, resets the state and returns body3.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mixture : MonoBehaviour
{
    public Transform body;
    public Transform body2;
    public Transform body3;
    public Button onbtn;
    public Button offbtn;
    public Button unloadbtn;
    [Header("Mixture Controlls")]
    public float speed=10;
    public ParticleSystem particle;
    public float minBody;
    public float maxBody;
    private float angle;
    private Vector3 vec;
    public GameObject unload;
    public bool on = false;
    public int StateBody;
    private bool moveRight;
    // Start is called before the first frame update
    void Start()
    {
       vec= new Vector3(0, 0, .4f);
        // The particles start capped at zero, so nothing flows until the body tilts toward
        // minBody.
        particle.maxParticles = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (on)
        {
            // speed is in degrees per second, so at 10 a full turn takes 36 seconds.
            body2.Rotate(Vector3.right * Time.deltaTime*speed);
        }     
    }

    void FixedUpdate()
    {
        switch (StateBody)
        {

            case 0:
                angle = body.transform.localEulerAngles.z;
                // Maps 0 to 360 onto -180 to 180, so that 350 reads as -10 against the limits.
                angle = angle > 180 ? angle - 360 : angle;
                if (angle < maxBody)
                {

                    body.localEulerAngles += vec;
                    // The cap drops by one per step, but only while the body is still moving.
                    if(particle.maxParticles>0)
                    particle.maxParticles-=1;
                }

                break;
            case 1:
                angle = body.transform.localEulerAngles.z;
                angle = angle > 180 ? angle - 360 : angle;
                if (angle > minBody) { 
                body.localEulerAngles -= vec;
                    // Testing for at most 100 lets the cap reach 101 before it stops rising.
                    if (particle.maxParticles <= 100)
                        particle.maxParticles +=1;
                }
                break;
        }
    }

    public void On()
    {
        offbtn.gameObject.SetActive(true);
        onbtn.gameObject.SetActive(false);
        body3.transform.DOLocalMove(new Vector3(0.05f, 1.52f, -0.37f), 1);
        
        // The move tween runs alongside with the same one-second length. The drum starts spinning
        // only from this completion callback.
        body3.transform.DOLocalRotate(new Vector3(0,90,7),1).SetEase(Ease.Unset).OnComplete(()=> { on = true; unloadbtn.gameObject.SetActive(true); } ) ;
    }
    public void off()
    {
        // Killing the on tweens first keeps their pending callback from turning the drum back on.
        body3.transform.DOKill();

        on = false;
        // Resetting to state 0 tilts the body back toward maxBody and drains the particle cap.
        StateBody = 0;
        body3.transform.DOLocalRotate(new Vector3(0, 90, 90), 1).SetEase(Ease.Unset);
        body3.transform.DOLocalMove(new Vector3(0.05f, 0.8f, -1.2f), 1);
        onbtn.gameObject.SetActive(true);
        offbtn.gameObject.SetActive(false);
        unloadbtn.gameObject.SetActive(false);
    }
    public void Unload()
    {
        if (StateBody == 0)
        {
            StateBody = 1;
            
        }
        else
            StateBody = 0;
    }
}
