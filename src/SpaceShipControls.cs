using UnityEngine;

public class SpaceShipControls : MonoBehaviour
{
	public string gas;
	public Rigidbody rb;
	public ParticleSystem[] particles;
	public float speed;
	float state;
	Transform trans;
	AudioSource audio;
	// Use this for initialization
	void Start()
	{
		// rb is not assigned here, so it must be set in the inspector.
		rb.GetComponent<Rigidbody>();
		trans = transform;
		audio = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{
		state = ControlFreak2.CF2Input.GetAxis(gas);
		// VelocityChange ignores the body's mass. Scaled by the frame's time, the thrust is the same
		// at any frame rate.
		rb.AddForce(trans.forward * speed * state * Time.deltaTime, ForceMode.VelocityChange);
		if (state != 0)
		{

			foreach (var p in particles)
			{
				var emission = p.emission;
				emission.enabled = true;
			}
			if (!audio.isPlaying)
				audio.Play();
			// Volume jumps to full while thrusting. After release it fades by 1 per second, so it
			// stops after about one second.
			audio.volume = 1;
		}
		else
		{
			foreach (var p in particles)
			{
				var emission = p.emission;
				emission.enabled = false;
			}
			audio.volume -= Time.deltaTime;
			if (audio.volume <= 0)
				audio.Stop();
		}

	}
}
