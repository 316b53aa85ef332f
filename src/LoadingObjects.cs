/*
 * Counts objects named objectName that are inside this trigger. It hides each one's first child
 * while it is inside and shows that child again on exit.
 */
using UnityEngine;

public class LoadingObjects : MonoBehaviour
{
    public string objectName;
    public int no;
    public GameObject gameobject;

    private void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name==objectName)
        {
            // Each collider raises its own event, so an object with two colliders adds two.
            no += 1;
            // The last object to enter is kept here and is not cleared on exit.
            gameobject = other.gameObject;
            if (other.transform.childCount > 0)
            {
                other.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == objectName)
        {
            no -= 1;
            if (other.transform.childCount > 0)
            {
                other.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }
}
