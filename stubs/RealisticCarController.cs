// Stand-in for the Realistic Car Controller asset (RCCCarControllerV2, RCCCamManager, RCCCameraOrbit,
// RCCCarCamera, RCCCarChange): no physics; the host's `set` stands in for driving.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool engineRunning;
    public float speed;
    public bool steeringWheelControl;
    public bool useAccelerometerForSteer;
    public bool headLightsOn;
}

public class RCCCamManager : MonoBehaviour { }

public class RCCCameraOrbit : MonoBehaviour { }

public class RCCCarCamera : MonoBehaviour
{
    public static RCCCarCamera instance;
    public Transform playerCar;

    void Awake()
    {
        instance = this;
    }
}

public class RCCCarChange : MonoBehaviour
{
    public static RCCCarChange instance;
    public RCCCarControllerV2[] vehicles;

    void Awake()
    {
        instance = this;
    }

    public void SelectClick()
    {
        RCCCarCamera.instance.playerCar = vehicles[0].transform;
    }
}
