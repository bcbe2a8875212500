/*
 * Watches the spawned car's triggers and collisions to move the mission along. Touching water
 * calls GameController.Lose. Stopping, at a speed of at most 0.4, inside a start or checkpoint
 * trigger loads passengers, and stopping inside an end trigger starts a two-second timer in Update
 * that grants the win. Loading passengers freezes time, runs the fade coroutine on unscaled real
 * time and asks GameController for the next point, and the coroutine sets timeScale back to 1 when
 * it finishes. The mission state it reads and changes lives on the GameController singleton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarManager : MonoBehaviour
{
    public GameController gc;
    public Transform arrow;
    public Rigidbody rb;
    private bool isStop;
    /// <summary>
    /// Set by OnTriggerStay when the car is stopped in an end trigger; Update then counts timer up
    /// and clears both when the win fires.
    /// </summary>
    public bool isTime;
    public float timer;
    private float dt, t;
    private Coroutine fadeCoroutine;
    // Use this for initialization
    void Start()
    {
        isTime = false;
    }

    void Update()
    {
        if (isTime)
        {
            timer += Time.deltaTime;
            // Once isTime is set, nothing in this class clears it before the 2 seconds pass, so
            // leaving the end trigger does not cancel the win.
            if (timer >= 2.0f)
            {
                // The level is raised before it is saved, so the event below subtracts 1 to report
                // the level just won: winning level 3 stores 4 and reports "Win Level 3".
                GameController.Instance.missionLevel += 1;
                GBNHZshow.Instance.Show("win");
                PlayerPrefs.SetInt("mission", GameController.Instance.missionLevel);
                isTime = false;
                timer = 0;
                GameController.Instance.Save();
                // With timeScale at 0, every deltaTime-based timer stops while the win window is
                // shown.
                Time.timeScale = 0f;
                GameController.Instance.controlCanvas.SetActive(false);
                GameController.Instance.wndWin.SetActive(true);
                LANRIDORFlurry.Instance.pSetEventStr("Win Level " + (GameController.Instance.missionLevel - 1).ToString());
            }
        }
    }

    /// <summary>
    /// Water is checked both here and in OnTriggerEnter, so a water object ends the game whether
    /// its collider is solid or a trigger.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.CompareTag("water"))
        {
            GameController.Instance.Lose();
        }
        if (!coll.gameObject.CompareTag("ground"))
        {
            
            if (coll.relativeVelocity.magnitude > 10f)
            {
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("water"))
        {
            GameController.Instance.Lose();

        }
    }

    /// <summary>
    /// Uses Time.realtimeSinceStartup because LoadPassangers sets timeScale to 0 before starting
    /// this, and scaled time would not advance. It runs in three phases: a 0.3 s fade of waitPanel
    /// to black, a 3 s fill of passangersTimeBar, then a 0.3 s fade to transparent.
    /// </summary>
    IEnumerator FaidScreen()
    {
        GameController.Instance.waitPanel.SetActive(true);
        Image background = GameController.Instance.waitPanel.GetComponent<Image>();
        Color originalColor = background.color;
        float t = Time.realtimeSinceStartup;
        Color goalColor = Color.black;
        while (t + 0.3 > Time.realtimeSinceStartup)
        {
            // progress goes from 0 toward 1; for example, 0.15 s into the phase gives 0.5, which
            // is halfway to black.
            float progress = (Time.realtimeSinceStartup - t) / 0.3f;
            background.color = Color.Lerp(originalColor, goalColor, progress);
            yield return 0;
        }
        t = Time.realtimeSinceStartup;
        while (t + 3 > Time.realtimeSinceStartup)
        {

            float progress = (Time.realtimeSinceStartup - t) / 3f;
            GameController.Instance.passangersTimeBar.fillAmount = progress;
            yield return 0;
        }
        t = Time.realtimeSinceStartup;
        goalColor = new Color(0f, 0f, 0f, 0f);
        while (t + 0.3 > Time.realtimeSinceStartup)
        {

            float progress = (Time.realtimeSinceStartup - t) / 0.3f;

            // Fades from black rather than from originalColor, so the panel always ends fully
            // transparent.
            background.color = Color.Lerp(Color.black, goalColor, progress);
            yield return 0;
        }
        GameController.Instance.waitPanel.SetActive(false);
        // The game resumes only here, after all three phases; if FadeTo restarts the coroutine,
        // the new run is the one that restores the time scale.
        Time.timeScale = 1;
        GameController.Instance.passangersTimeBar.fillAmount = 0;

    }

    IEnumerator barFiller()
    {
        float t = Time.realtimeSinceStartup;
        while (t + 3 < Time.realtimeSinceStartup)
        {

            float progress = (Time.realtimeSinceStartup - t) / 3f;
            GameController.Instance.passangersTimeBar.fillAmount = progress;
            yield return 0;
        }
    }

    /// <summary>
    /// Stops any earlier fade before starting a new one, so two runs never write the panel color
    /// and the bar at the same time.
    /// </summary>
    public void FadeTo(bool f)
    {
        if (fadeCoroutine != null)
        {
            Debug.Log("Coroutine stoped");
            StopCoroutine(fadeCoroutine);

        }
        fadeCoroutine = StartCoroutine(FaidScreen());
    }
    /// <summary>
    /// Destroys the current passenger group, freezes time, starts the fade and then calls
    /// NextPoint, which chooses the next target.
    /// </summary>
    public void LoadPassangers()
    {
        if (GameController.Instance.gPeoples)
        {
            Destroy(GameController.Instance.gPeoples);
        }
        Time.timeScale = 0;
        FadeTo(true);
        GameController.Instance.NextPoint();
    }
    void OnTriggerStay(Collider coll)
    {
        if (coll.CompareTag("start"))
        {
            // The 0.4 threshold means the car must have nearly stopped; rolling at 0.5 does
            // nothing.
            if (rb.velocity.magnitude <= 0.4f)
            {
                LoadPassangers();
                Debug.Log("Check");
            }
        }

        if (coll.CompareTag("checkpoint"))
        {
            if (rb.velocity.magnitude <= 0.4f)
            {
                LoadPassangers();
                // NextPoint reads currentmissionchecks before the decrement below. With 3 checks,
                // the start and the first two checkpoints each pick a new checkpoint. At the third
                // checkpoint the counter reads 1, so the end point is set, and the decrement then
                // takes it to 0.
                GameController.Instance.CurrentPoint();
                GameController.Instance.currentmissionchecks -= 1;
                GetComponent<Rigidbody>().isKinematic = false;
                // The reward for each checkpoint comes from the misrew key that MenuManager writes
                // from sheet data, and it defaults to 25.
                GameController.Instance.money += PlayerPrefs.GetInt("misrew", 25);
            }
        }
        // Если заезжаем на end после всех точек
        if (coll.CompareTag("end"))
        {
            if (rb.velocity.magnitude <= 0.4f)
            {
                isTime = true;
            }
        }
    }

    /// <summary>
    /// Leaving a checkpoint hides the door button and restores the Player tag that CurrentPoint
    /// changed to simple.
    /// </summary>
    void OnTriggerExit(Collider coll)
    {
        
        if (coll.CompareTag("checkpoint"))
        {
            GameController.Instance.btnDoor.SetActive(false);
            GameController.Instance.player.tag = "Player";
            Debug.Log("CheckExit");
        }

    }
}
