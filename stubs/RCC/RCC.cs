// Stand-in for the car controller asset: a vehicle that moves and turns its transform by the
// inputs it is handed, only while canControl; and the AI controller's mode.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float steerInput;
    public float throttleInput;
    public float maxSpeed = 10;
    public float steerSpeed = 45;

    void FixedUpdate()
    {
        if (!canControl)
            return;
        transform.Rotate(Vector3.up * steerInput * steerSpeed * Time.fixedDeltaTime);
        transform.Translate(Vector3.forward * throttleInput * maxSpeed * Time.fixedDeltaTime);
    }
}

public class RCC_AICarController : MonoBehaviour
{
    public enum AIType { FollowWaypoints, ChasePlayer }
    public AIType _AIType;
}
