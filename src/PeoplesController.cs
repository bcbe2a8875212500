using UnityEngine;

// The group of passengers waiting at a stop.
public class PeoplesController : MonoBehaviour
{
}
