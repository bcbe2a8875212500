/*
 * Every frame, shows all objects in btns if any non-null menu entry is active itself, and hides
 * them otherwise.
 */
using UnityEngine;
public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject[] btns;
    bool b;
    int i;
    private void Update()
    {
        b = false;
        foreach(GameObject a in menu)
        {
            if ((a != null)&&(a.activeSelf))
            {
                b = true;
            }
        }
        foreach(GameObject a in btns)
        {
            a.SetActive(b);
        }
    }
}
