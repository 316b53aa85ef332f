using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Simple health script for the tank.
/// This script is placed on to the tank prefab.
/// </summary>
public class TankHealth : MonoBehaviour
{

    public ParticleSystem[] particles;      // The particle system the tank uses.
	public int hitpoints;                                     // How many hits the tank can take.
	int hits;											// compare with hitpoints if hits>=hitpoints disable
	public Image health;    // Image whose fill amount decreases after a hit.
 	public Transform camera; // Can be changed with inspector to Ai cameras or kept track with with "UI_TankCamera"
	public UnityEvent onDisable; //Include EngineKill(value 0 ) From RCC_AICarController to KILL AI CAR when they got hit

 

	public string BulletTag = "Bullet";
    void OnCollisionEnter(Collision collision)
    {
		if (collision.gameObject.CompareTag(BulletTag))
		{
			// One damage effect is turned on per hit, in array order. Hits past the array length
			// add no more effects.
			if (hits < particles.Length)
			{ 
					var emission = particles[hits].emission;
				emission.enabled = true;
			}



			hits++;
			if (health)
				health.DOFillAmount(1 - (float)hits / hitpoints, 1);
			if (hits >= hitpoints)
        	    enabled = false;
			if(camera)
			CameraShake();
			 
		// Any bullet hit switches an AI car to chase the player.
		if(GetComponent<RCC_AICarController>())
			if(GetComponent<RCC_AICarController>()._AIType!=RCC_AICarController.AIType.ChasePlayer)
				GetComponent<RCC_AICarController>()._AIType=RCC_AICarController.AIType.ChasePlayer;
		}
	}
	#region two function to use Camera Shake and kill AI car when he got hit

	/// <summary>
	/// This runs on any disable, including deactivation or destroy, not only when the tank runs out
	/// of hitpoints.
	/// </summary>
	public void OnDisable()
    {
		onDisable.Invoke();
    }
	public void CameraShake()
		{
			// Completing the running shake first returns the camera to its place, so overlapping
			// shakes do not stack offsets.
			camera.DOKill(true);
			camera.DOShakePosition(1, 1, 10, 90, false, true).SetEase(Ease.Linear);
			
		}
#endregion
}
