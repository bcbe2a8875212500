using UnityEngine;

// Mission banner: hides itself once its time has run out.
public class missTextInv : MonoBehaviour
{
    public float time;

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
