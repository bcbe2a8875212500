/*
 * Scales the x positions of the listed objects by the screen's width-to-height ratio divided by
 * w/h. It starts from positions captured once in Awake, so repeated calls never compound, and
 * pressing U recomputes.
 */
using UnityEngine;

public class Resizer : MonoBehaviour
{
    public GameObject[] btn;
    private Vector3[] vbtn;
    public float w = 4;
    public float h = 3;
    float cw, ch, k = 1, ck;
    // Use this for initialization
    public void Awake()
    {
        
        vbtn = new Vector3[btn.Length];
        for (int i = 0; i < btn.Length; i++)
        {
            vbtn[i] = btn[i].transform.position;
        }
        ResizeGUI();
	}

    public void ResizeGUI()
    {
        k = w / h;
        cw = Screen.width;
        ch = Screen.height;
        ck = cw / ch;

        for (int i = 0; i < btn.Length; i++)
        {
            // With w 4 and h 3 on a 1920x1080 screen, k is 1.333 and ck is 1.778, so x is
            // multiplied by 1.333 while y and z stay the same.
            btn[i].transform.position = new Vector3(vbtn[i].x * ck / k, vbtn[i].y, vbtn[i].z);
        }
    }
    public void Update ()
    {
        // resize button: u
        if (Input.GetKeyDown(KeyCode.U))
        {
            ResizeGUI();
        }
	}
}
