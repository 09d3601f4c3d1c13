// Stand-ins for the engine's standard vehicle and camera scripts: no driving or camera work is rebuilt.
// CarAIControl keeps the transform the car drives to, AutoCam the one the camera follows.
using UnityEngine;

public class CarAIControl : MonoBehaviour
{
    internal Transform target;

    public void SetTarget(Transform target) => this.target = target;
}

public class AutoCam : MonoBehaviour
{
    internal Transform target;

    public void SetTarget(Transform newTransform) => target = newTransform;
}

public class CarSelfRighting : MonoBehaviour
{
    // Lifts the car one unit and sets it upright, facing where it faced.
    public void RightCar()
    {
        var facing = transform.forward;
        transform.position += Vector3.up;
        transform.rotation = Quaternion.LookRotation(new Vector3(facing.x, 0, facing.z));
    }
}
