/*
 * Turns this object every frame to face the current target, preferring a start-tagged object, then
 * a checkpoint, then an end. It then keeps only the y angle, so it points level along the ground.
 */
using UnityEngine;

public class CheckPointWatch : MonoBehaviour
{
    public GameObject aim, innerArrow;
    public float x, z;
	// Use this for initialization
	void Start ()
    {
        aim = GameObject.FindGameObjectWithTag("start");
    }
	
	// Update is called once per frame
	void Update ()
    {
        aim = GameObject.FindGameObjectWithTag("start");
        if (aim == null)
        {
            aim = GameObject.FindGameObjectWithTag("checkpoint");
        if (aim == null)
        {aim = GameObject.FindGameObjectWithTag("end");}
        }

        if (aim != null)
        {
        transform.LookAt(aim.transform,Vector3.up);
        }
        transform.localRotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
    }
}
