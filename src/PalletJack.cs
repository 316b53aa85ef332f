/*
 * Raises and lowers the lifter from two inputs. Held on-screen buttons set the moveUp and moveDown
 * flags through the pointer methods, and the PalletHand axis is read on each physics step. The
 * buttons stop at local heights 2.2 and -0.2. The axis stops at maxHand and minHand.
 */
using UnityEngine;

public class PalletJack : MonoBehaviour
{
    public GameObject lifter;
    bool moveUp;
    bool moveDown;
    public int StateHand;
    public Transform hand;
    public float minHand;
    public float maxHand;
    private float angle;
    public float moveSpeed = 2;

    void FixedUpdate()
    {
        // The cast drops the fraction, so only a full 1 or -1 moves the lifter. For example, 0.9
        // becomes 0.
        StateHand = (int) ControlFreak2.CF2Input.GetAxis("PalletHand");
        
        if (moveUp)
        {
            print("Lifter y: " + lifter.transform.position.y);
            // The return ends the whole step. While up is held at the top, the axis switch below
            // is skipped too.
            if (lifter.transform.localPosition.y >= 2.2f)
                return;
            // Translate moves along the lifter's own up axis at moveSpeed units per second.
            lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
        }
        if (moveDown)
        {
            //move down
            print("Lifter y: " + lifter.transform.position.y);
            // When both buttons are held, the up and down moves cancel in the same step.
            if (lifter.transform.localPosition.y <= -0.2f) 
                return;
            lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
        }
        switch (StateHand)
        {

            case 1:
                if (lifter.transform.localPosition.y < maxHand)
                {
                    lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);

                }

                break;
            case -1:
                if (lifter.transform.localPosition.y > minHand)
                {
                    lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);

                }
                break;
        }


    }

    /// <summary>
    /// Each flag stays set until the matching PointerUp call clears it.
    /// </summary>
    public void UpPointerDown()
    {
        moveUp = true;
    }
    public void UpPointerUp()
    {
        moveUp = false;

    }
    public void DownPointerDown()
    {
        moveDown = true;

    }
    public void DownPointerUp()
    {
        moveDown = false;

    }
}
