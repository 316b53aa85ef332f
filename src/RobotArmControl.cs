/*
 * Moves the hand in its local space from three input axes on each physics step. Each axis value is
 * cut to an int, so only full deflection counts. Each axis adds or subtracts speed on y, z or x,
 * within the Up/Down, Left/Right and Front/Back limits. CheckPos applies a candidate position only
 * when it lies within radius of point.
 */
using UnityEngine;

public class RobotArmControl : MonoBehaviour
{
    [Header("Basic Excvator Controlls")]
    public Transform hand;
    [Header("Basic Excvator Controlls")]
    public Transform point;
    public float speed = 0.1f;
    public float radius = 0.5f;
    public float Left;
    public float Right;
    public float Up;
    public float Down;
    public float Front;
    public float Back;
    public string leftright;
    public string updown;
    public string forback;
    public int ArmUpDown;
    public int ArmLeftRight;
    public int ArmForwardBack;

    [Header("Sounds Settings")]
    public AudioClip bodyClip;
    public AudioSource audBody;
    private float angle;
   
    

    private Vector3 current_pos;
    Vector3 vec;
    void FixedUpdate()
    {
        // Casting drops the fraction, so partial stick input reads as 0.
        ArmUpDown = (int)ControlFreak2.CF2Input.GetAxis(updown);
        ArmLeftRight = (int)ControlFreak2.CF2Input.GetAxis(leftright);
        ArmForwardBack = (int)ControlFreak2.CF2Input.GetAxis(forback);

        //update vector3
        vec = hand.localPosition;

        switch (ArmUpDown)
        {
            case 1:
                // The limit is checked before the step, so y can pass Up by as much as speed.
                if (vec.y < Up)
                    vec.y += speed;
                CheckPos(vec);
                break;
            case -1:
                if (vec.y > Down)
                    vec.y -= speed;
                CheckPos(vec);
                break;

           
        }
        // The axis is negated, so an input of -1 raises z toward Left and +1 lowers it toward
        // Right.
        switch (-ArmLeftRight)
        {

            case 1:
                if (vec.z < Left)
                    vec.z += speed;
                CheckPos(vec);
                break;
            case -1:
                if (vec.z > Right)
                    vec.z -= speed;
                CheckPos(vec);
                break;
        }
        // vec keeps every earlier change even when CheckPos rejected it. This check then tests the
        // combined move, and on success applies it all at once.
        switch (ArmForwardBack)
        {

            case 1:
                if (vec.x < Front)
                    vec.x += speed;
                CheckPos(vec);
                break;
            case -1:
                if (vec.x > Back)
                    vec.x -= speed;
                CheckPos(vec);
                break;

        }
    }

    public void CheckPos(Vector3 vec)
    {
       // For example, with radius 0.5 and point at the origin, (0.3, 0.4, 0.1) is about 0.51 away
       // and is not applied.
       if( Vector3.Distance(vec,point.localPosition)<radius)
        {
            hand.localPosition = vec;
        }
    }
}
