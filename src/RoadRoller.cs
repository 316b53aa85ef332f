/*
 * On each physics step, eases roller's rotation toward other's. It then rebuilds other's rotation
 * from wheel's y component, with x and z set to zero.
 */
using UnityEngine;

public class RoadRoller : MonoBehaviour
{

	public Transform wheel;
	public Transform roller;
	public Transform other;
	private Quaternion rotation;
	private void FixedUpdate()
	{
		rotation = roller.rotation;
		rotation.z = wheel.rotation.z;
		rotation.y = wheel.rotation.y;
		// Lerping by fixedDeltaTime, for example 0.02, closes about 2 percent of the gap per step.
		roller.rotation=Quaternion.Lerp(roller.rotation, other.rotation, Time.fixedDeltaTime);
		rotation = other.rotation;
		// These are quaternion components, not Euler angles, so they are set directly.
		rotation.x = 0;
		rotation.z = 0;
		rotation.y = wheel.rotation.y;
		other.rotation = rotation;

	}


}
