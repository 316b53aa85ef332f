/*
 * Each frame, the touch input's Horizontal and Vertical axes go into the steer and throttle inputs
 * of every listed vehicle whose canControl is set. The list stays empty until GetVehicles fills
 * it.
 */
using UnityEngine;

/// <summary>
/// Hands the player's drive axes to the vehicle that canControl.
/// </summary>
public class CarControls : MonoBehaviour
{
    public static CarControls instance;
    private RCC_CarControllerV3[] vehicles = new RCC_CarControllerV3[0];

    void Awake()
    {
        instance = this;
    }

    public void GetVehicles()
    {
        vehicles = FindObjectsOfType<RCC_CarControllerV3>();
    }

    void Update()
    {
        foreach (var vehicle in vehicles)
        {
            if (vehicle.canControl)
            {
                vehicle.steerInput = ControlFreak2.CF2Input.GetAxis("Horizontal");
                vehicle.throttleInput = ControlFreak2.CF2Input.GetAxis("Vertical");
            }
        }
    }
}
