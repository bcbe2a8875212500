/*
 * On Awake, creates one instance of every entry in prefabs, in array order.
 */
using UnityEngine;

public class InitWorld : MonoBehaviour
{
    public Object[] prefabs;

    void Awake()
    {
        foreach (Object v in prefabs)
        {
            Instantiate(v);
        }
    }
}
