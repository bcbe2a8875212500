// Stand-in for the car-controller asset: no driving model, only the steering flag and the reset.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer;

    // Puts the bus back on its wheels where it stands, keeping its heading.
    public void ResetCar()
    {
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
}
