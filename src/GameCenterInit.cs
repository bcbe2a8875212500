/*
 * Component with an empty Awake; adding it to an object has no effect.
 */
using UnityEngine;

public class GameCenterInit : MonoBehaviour
{
	void Awake()
	{

	}
}
