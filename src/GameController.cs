/*
 * Central singleton for the driving scene. Awake spawns the saved car at a random start and places
 * the passenger group. From then on, CarManager's triggers move the mission through NextPoint
 * (choose the next checkpoint or the end), CurrentPoint (first stop at a checkpoint) and Lose.
 * Update runs a 30-second passenger removal timer and refreshes the tour, showplace and money
 * labels every frame. Money and car id go to and from PlayerPrefs, and Map gets a marker for each
 * new target.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    //Singleton
    private static GameController _instance;

    public GameObject player;
    public int carId, money, tempmoney;
    public int missionchecks, currentmissionchecks;
    public PeoplesController peoplesController;
    public bool isTimer, isFirst;

    public GameObject p;
    private RCCCarControllerV2 carController;

    [Header("-==Mission Info==-")]
    public int missionAmount;
    public int missionLevel;
    public Transform[] startTransform;
    public GameObject[] peoplePositions;
    public int missionId;
    public GameObject[] missionPos;
    public bool isInParckingPos;
    private TimeSpan timeSpan;

    [Header("-==GUI==-")]
    public Image breakImage;
    public Image gasImage;
    public GameObject armD, armR;

    public Text missionTimerText;
    public Sprite spr;
    public Text tempmoneytext;
    public GameObject wndGame, wndLose, wndWin, btnDoor;
    public int countPeoples;
    private GameObject PeoplesOnPoint;
    public Text missionAmountText, missionCheckpointsText, moneyText, missionAmountTextInLose;

    [Header("-==Prefabs==-")]
    public GameObject timeInfo;
    public GameObject Particle, peoples;
    public GameObject[] cars;

    public GameObject controlCanvas, btnRescue;


    private bool isDrive = true;
    public bool isLose, isCloseDoor, isStartCheck;
    public bool isOpenDoor;
    public bool OnBoard;
    public bool isWalk;
    public float walkTimer;
    public GameObject WalkPoint;

    public GameObject gPeoples;

    private int adsCounter;

    private int adslose, adswin;

    public bool isDeletePeoples;
    public float deletePeopleTimer;

    public GameObject windowMission;
    public Text txtMission;

    public GameObject waitPanel;

    public Image passangersTimeBar;
    public Text passengersLeftTime;

    /// <summary>
    /// Found once with FindObjectOfType and then cached; it returns null if the scene has no
    /// GameController.
    /// </summary>
    public static GameController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameController>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        // Integer Random.Range excludes its upper bound, so a mission has 2 to 5 checkpoints.
        missionchecks = UnityEngine.Random.Range(2, 6);
        currentmissionchecks = 0;
        currentmissionchecks = missionchecks;
        missionAmount = 1;
        // Defaults to 1 when no mission has been saved.
        missionLevel = PlayerPrefs.GetInt("mission", 1);
        // Load must run before the spawn because cars[carId] uses the saved car id.
        Load();
        // One random index picks both the start transform and the peoplePositions entry, so the
        // two arrays must line up by index and peoplePositions needs at least as many entries as
        // startTransform.
        int random = UnityEngine.Random.Range(0, startTransform.Length);
        GameObject p = Instantiate(cars[carId], startTransform[random].position, startTransform[random].rotation);
        p.GetComponent<Rigidbody>().isKinematic = false;
        peoplePositions[random].SetActive(true);
        // Passengers appear 5 units along world x from that position and are then turned 90
        // degrees about y.
        gPeoples = Instantiate(peoples, new Vector3(peoplePositions[random].transform.position.x +5, peoplePositions[random].transform.position.y, peoplePositions[random].transform.position.z), peoplePositions[random].transform.rotation);
        gPeoples.transform.Rotate(new Vector3(0f, 90f, 0f));
        p.name = "Player";
        p.GetComponent<CarManager>().gc = this;
        player = p;
        carController = player.GetComponent<RCCCarControllerV2>();
        // The car takes the rotation of the arrow transform held by its CarManager.
        player.transform.rotation = player.GetComponentInChildren<CarManager>().arrow.transform.rotation;

    }

    public void SoundPlay(string s)
    {
        // Looks the object up by name; if no such object exists, or it has no AudioSource, the
        // call throws.
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    public void OpenCloseDoor()
    {

        isOpenDoor = true;
        btnDoor.SetActive(false);

    }

    // Use this for initialization
    void Start()
    {

        Time.timeScale = 1;
        PlayerPrefs.SetInt("firstStart", 1);
        SetMissionText("TAKE AWAY PEOPLE");

    }

    public void SetMissionText(string name)
    {
        windowMission.SetActive(true);
        windowMission.GetComponent<missTextInv>().time = 4f;
        txtMission.text = name;
    }

    /// <summary>
    /// Called from CarManager.LoadPassangers. It resets the passenger removal timer, makes the car
    /// non-kinematic, shows the controls and clears every passenger spot. With one checkpoint left,
    /// it removes the checkpoint marker and makes peoplePositions[0], retagged end, the final
    /// target. Otherwise it picks a new checkpoint and sets isFirst, so CurrentPoint acts at the
    /// next stop.
    /// </summary>
    public void NextPoint()
    {
        SetMissionText("GETTING TO THE POINT");
        deletePeopleTimer = 0;
        isDeletePeoples = false;
        player.GetComponent<Rigidbody>().isKinematic = false;
        controlCanvas.SetActive(true);
        btnRescue.SetActive(true);
        OnBoard = true;
        foreach (GameObject a in peoplePositions)
        {
            a.SetActive(false);
        }
        if (currentmissionchecks == 1)
        {
            
            Map.Instance.Remove(missionPos[missionId]);
            missionPos[missionId].SetActive(false);
            peoplePositions[0].SetActive(true);
            peoplePositions[0].tag = "end";
            Map.Instance.AddNew(peoplePositions[0], spr);
        }
        else
        {
            Map.Instance.Remove(missionPos[missionId]);
            ChangeTargetCheckPoint(" ");
            isFirst = true;
        }
    }

    public void SetWheel()
    {
        carController.useAccelerometerForSteer = false;
        armD.SetActive(true);
        armR.SetActive(true);
    }

    public void SetAcell()
    {
        carController.useAccelerometerForSteer = true;
        armD.SetActive(false);
        armR.SetActive(false);
    }

    /// <summary>
    /// Acts only once per target because it clears isFirst. It retags the car simple, which
    /// CarManager changes back to Player on checkpoint exit, and starts the 30-second passenger
    /// removal timer.
    /// </summary>
    public void CurrentPoint()
    {
        if (isFirst)
        {
            SoundPlay("sndWalk");
            p = GameObject.Find("ppoint");
            WalkPoint = GameObject.Find("WalkPoint");
            isFirst = false;
            isWalk = true;
            Debug.Log("CURRENTPOINT");
            player.GetComponent<Rigidbody>().isKinematic = true;
            player.tag = "simple";
            isDeletePeoples = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isDeletePeoples)
        {
            deletePeopleTimer += Time.deltaTime;
            // After 30 seconds of scaled time, the passenger group is destroyed and countPeoples
            // is set to 5.
            if (deletePeopleTimer >= 30.0f)
            {
                countPeoples = 5;
                deletePeopleTimer = 0;
                isDeletePeoples = false;
                Destroy(gPeoples);
            }
        }


        missionAmountText.text = "TOUR: " + missionLevel.ToString();
        // Shows visited over total; with 4 checks and 3 remaining it reads 1/4.
        missionCheckpointsText.text = "SHOWPLACE: " + (missionchecks - currentmissionchecks).ToString() + "/" + missionchecks.ToString();
        moneyText.text = money.ToString();

    }

    /// <summary>
    /// Saves the current level unchanged together with the money, then pauses with timeScale 0 and
    /// shows the lose window.
    /// </summary>
    public void Lose()
    {
        missionAmountTextInLose.text = missionAmountText.text;
        PlayerPrefs.SetInt("mission", missionLevel);
        LANRIDORFlurry.Instance.pSetEventStr("Lose Level" + missionLevel.ToString());
        isLose = true;
        Time.timeScale = 0;
        wndLose.SetActive(true);
        Save();
    }

    /// <summary>
    /// Flips isDrive; the gas image and armD show when it is true, and the brake image and armR
    /// when it is false.
    /// </summary>
    public void ChangeDir()
    {
        isDrive = !isDrive;
        breakImage.enabled = !isDrive;
        gasImage.enabled = isDrive;
        armR.SetActive(!isDrive);
        armD.SetActive(isDrive);
    }

    /// <summary>
    /// Draws random indexes until one differs from the current missionId and its point is at least
    /// 50 units from the car. It then activates only that point and adds a map marker for it.
    /// </summary>
    public void ChangeTargetCheckPoint(string message)
    {
        int random;
        do
        { random = UnityEngine.Random.Range(0, missionPos.Length); }
        while ((random == missionId) || (Vector3.Distance(missionPos[random].transform.position , player.transform.position) < 50f));
        missionId = random;

        foreach (GameObject a in missionPos)
        { a.SetActive(false); }

        missionPos[missionId].SetActive(true);
        isInParckingPos = false;
        float distance = Mathf.Sqrt(Vector3.Distance(player.transform.position, missionPos[missionId].transform.position) * 120) * (1 - 0.8f * missionAmount / 350);



        Map.Instance.AddNew(missionPos[missionId], spr);
    }

    /// <summary>
    /// adsCounter goes 1, 2, and wraps to 0 on every third pause.
    /// </summary>
    public void SetTimeScale(int timeScale)
    {
        Time.timeScale = timeScale;
        GBNHZshow.Instance.Show("pause");
        if (timeScale == 0)
        {
            adsCounter++;

            if (adsCounter == 3)
            {
                adsCounter = 0;
            }
        }
    }

    public void Replay()
    {

        Application.LoadLevel(1);
    }

    public void SetTimeScaleWithoutAds(int timeScale)
    {
        Time.timeScale = timeScale;
        if (timeScale == 0)
        {
        }
    }
    public void LoadLevel(int id)
    {
        Application.LoadLevel(id);
    }
    /// <summary>
    /// Missing keys read as 0, so a fresh install uses car 0 and starts with no money.
    /// </summary>
    public void Load()
    {
        carId = PlayerPrefs.GetInt("carId");
        money = PlayerPrefs.GetInt("money");
    }
    /// <summary>
    /// Only money is written here; callers write the mission level separately.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
    }

    public void Rescue()
    {
        player.GetComponent<RCCCarControllerV2>().ResetCar();
    }
}
