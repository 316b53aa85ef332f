/*
 * On each physics step, moves temp to raypos and casts 50 units along temp's forward, skipping the
 * Ignore Raycast layer. It tints raypos with setcolorondetect when the hit collider's name matches
 * name, and with setdefaultcolor otherwise. When a rope is assigned, a match counts only while
 * that rope has picked something.
 */
using UnityEngine;

public class RaycastChecking : MonoBehaviour
{
	public GameObject raypos;
	public string name;
	public Color setcolorondetect;
	public Color setdefaultcolor;
	public AttachOnCollision_QR2 rope;
	RaycastHit hit;
	public Transform temp;
    private int mask;
	private void Start()
	{
        // NameToLayer gives a layer index. The cast turns it into a bit and inverts it, so every
        // other layer is hit.
        mask = LayerMask.NameToLayer("Ignore Raycast");
		
	}
	private void FixedUpdate()
	{
        // Only the position is copied, so the ray follows temp's own rotation.
        temp.transform.position = raypos.transform.position;
        Vector3 fwd = temp.transform.TransformDirection(Vector3.forward);
        // Debug.DrawRay shows the 50 unit ray in the Scene view only. The cast skips the Ignore
        // Raycast layer.
        Debug.DrawRay(temp.transform.position, fwd* 50, Color.green);

        // When nothing is hit within 50 units, the colour is left as it was.
        if (Physics.Raycast(temp.transform.position, fwd, out hit, 50, ~(1 << mask)))
        {
            if (rope)
            {
                if (hit.collider.name == name && rope.picked)
                {
                    // Reading material gives this renderer its own material copy, so the tint
                    // affects only this object.
                    raypos.GetComponent<Renderer>().material.color = setcolorondetect;
                }
                else
                    raypos.GetComponent<Renderer>().material.color = setdefaultcolor;

            }
            else if (!rope)
            {
                if (hit.collider.name == name)
                {
                    raypos.GetComponent<Renderer>().material.color = setcolorondetect;
                }
                else
                    raypos.GetComponent<Renderer>().material.color = setdefaultcolor;
            }


        }
      
	}

  
}
