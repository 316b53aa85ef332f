using UnityEngine;

/// <summary>
/// The crane vehicle's crane. It works only while enabled, so levels switch it with enabled.
/// </summary>
public class MobileCrane : MonoBehaviour
{
    [Header("Crane Controlls")]
    public Transform upperbody;
    public Transform boom;
    public string turn;
    public string lift;
    public float speed = 0.4f;
    public float minBoom;
    public float maxBoom;
    private float angle;

    void FixedUpdate()
    {
        // As in RobotArmControl, the casts truncate, so only full deflection moves the crane.
        upperbody.Rotate(Vector3.up * (int)ControlFreak2.CF2Input.GetAxis(turn) * speed);

        angle = boom.localEulerAngles.x;
        angle = angle > 180 ? angle - 360 : angle;
        switch ((int)ControlFreak2.CF2Input.GetAxis(lift))
        {
            case 1:
                if (angle < maxBoom)
                    boom.Rotate(Vector3.right * speed);
                break;
            case -1:
                if (angle > minBoom)
                    boom.Rotate(Vector3.right * -speed);
                break;
        }
    }
}
