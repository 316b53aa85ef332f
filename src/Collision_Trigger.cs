using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Keeps the last collider that entered and the one staying. The scene points the events at the
/// level that reads them.
/// </summary>
public class Collision_Trigger : MonoBehaviour
{
    public static Collision_Trigger instance;
    public Collider ontriggerenter;
    public Collider ontriggerstay;
    public UnityEvent onEnter = new UnityEvent();
    public UnityEvent onStay = new UnityEvent();

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider other)
    {
        ontriggerenter = other;
        onEnter.Invoke();
    }

    void OnTriggerStay(Collider other)
    {
        ontriggerstay = other;
        onStay.Invoke();
    }
}
