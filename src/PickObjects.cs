/*
 * On any collision, prints a success message if the other object is tagged Loader and a failure
 * message otherwise.
 */
using UnityEngine;

public class PickObjects : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
	{
        if (other.gameObject.tag=="Loader")
		{
            print("Mission Done");
		}
		else
		{
            print("Mission Failed");
		}
	}
}
