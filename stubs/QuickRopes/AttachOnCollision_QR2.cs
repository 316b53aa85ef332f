// Stand-in for the rope asset's hook (QuickRopes): it takes a load tagged "Pickable" that it
// touches while it holds nothing, and lets it go on Detach.
using UnityEngine;
using UnityEngine.Events;

public class AttachOnCollision_QR2 : MonoBehaviour
{
    public bool picked;
    public GameObject lastobject;
    public UnityEvent onAttach = new UnityEvent();

    void OnTriggerEnter(Collider other) => Attach(other.gameObject);
    void OnCollisionEnter(Collision collision) => Attach(collision.gameObject);

    /// <summary>The load hangs under the hook and is retagged "Picked".</summary>
    void Attach(GameObject load)
    {
        if (picked || !load.CompareTag("Pickable"))
            return;
        load.transform.SetParent(transform);
        load.transform.localPosition = Vector3.down;
        load.tag = "Picked";
        picked = true;
        lastobject = load;
        onAttach.Invoke();
    }

    /// <summary>The load is let go where it is; lastobject stays.</summary>
    public void Detach()
    {
        if (picked)
            lastobject.transform.SetParent(null);
        picked = false;
    }
}
