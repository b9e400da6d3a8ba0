// Stand-in for the vehicle package: its settings, and the car controller whose speed (km/h) the
// host sets, since there is no physics.
using UnityEngine;

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}
