/*
 * Pulls this rigidbody toward magnet every frame while it is closer than distance. The force grows
 * with the offset.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{

    public Transform magnet;
    public float forceFactor = 10;
    public float distance = 10;
    public string tag_hook = "Hook";
    public Rigidbody rb;
    private Transform trans;

    private void Start()
    {
        trans = transform;
        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        // With an offset of 5, forceFactor 10 and 0.02 s smoothed frames, the force is 1 per
        // frame.
        if (Vector3.Distance(magnet.position, trans.position) <distance)
            rb.AddForce((magnet.position - trans.position) * forceFactor * Time.smoothDeltaTime);
    }


}
