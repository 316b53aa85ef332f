using UnityEngine;

public class RoadRoller : MonoBehaviour
{

	public Transform wheel;
	public Transform roller;
	public Transform other;
	private Quaternion vec;
	private void FixedUpdate()
	{
		vec = roller.rotation;
		vec.z = wheel.rotation.z;
		vec.y = wheel.rotation.y;
		// The roller eases toward other's rotation by fixedDeltaTime each step.
		roller.rotation=Quaternion.Lerp(roller.rotation, other.rotation, Time.fixedDeltaTime);
		// other keeps its w, has x and z zeroed, and takes y straight from wheel's quaternion.
		vec = other.rotation;
		vec.x = 0;
		vec.z = 0;
		vec.y = wheel.rotation.y;
		other.rotation = vec;

	}


}
