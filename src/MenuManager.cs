/*
 * Runs the main menu and the car shop. Awake restores money, the current car and per-car purchase
 * flags from PlayerPrefs, and registers OnAdsLoaded with GBNHZinit. That callback loads the shop,
 * bus and reward tables and stores the mission reward under misrew for the driving scene. Update
 * relabels the buy button every frame from the selected car's state; ChangeCar browses the cars,
 * and BuyCar plays, selects or buys depending on that label and on money.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    private static MenuManager _instance;

    public int money, adswin;
    public GameObject[] cars;
    public int carId, selectedCarId;
    public bool[] boughtCars;
    public GameObject menuWindow, ShopWindow, windowload;
    public Text moneyText, buyButtonText;
    public Button buyButton;
    public Text priceText;
    public bool isAds;
    public float adsTimer;

    public UPG[] upg;
    public BUS[] bus;
    public AMZ[] amz;

    public UpdateSkills updateSkills;

    public GameObject LoadingPanel;

    public Text bussName;

    public GameObject NoMoneyPanel;

    public GameObject Cheats;

    public static MenuManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuManager>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// bus is filled only here, and Update and ChangeCar index into it, so those paths depend on
    /// this callback having run.
    /// </summary>
    private void OnAdsLoaded(bool ok)
    {
        LoadingPanel.SetActive(false);
        upg = LANRIDORCloud.ReadSheet<UPG>("YOUR_SPREADSHEET_ID", "shop_skills");
        bus = LANRIDORCloud.ReadSheet<BUS>("YOUR_SPREADSHEET_ID", "bus");
        amz = LANRIDORCloud.ReadSheet<AMZ>("YOUR_SPREADSHEET_ID", "amazon");

        // Only the first amazon row is read.
        PlayerPrefs.SetInt("misrew", amz[0].misrew);
        PlayerPrefs.Save();
        bussName.text = bus[carId].name;
        updateSkills.LoadPP(PlayerPrefs.GetInt("carId"));
    }

    void OnDestroy()
    {
        // Pairs with the AddOnLoadListener call in Awake.
        GBNHZinit.RemoveOnLoadListener(OnAdsLoaded);
    }

    public void GiveMoney()
    {
       
        money += 100500;
    }

    public void ClearPr()
    {

        PlayerPrefs.DeleteAll();
    }

    void Awake()
    {
        Cheats.SetActive(false);
        GBNHZinit.AddOnLoadListener(OnAdsLoaded);
        money = PlayerPrefs.GetInt("money", 0);
        carId = selectedCarId = PlayerPrefs.GetInt("carId");

        // Flags are stored under boughtCar_0, boughtCar_1 and so on, with 0 meaning not bought;
        // car 0 is always treated as owned.
        for (int i = 0; i < boughtCars.Length; i++)
        {
            boughtCars[i] = (PlayerPrefs.GetInt("boughtCar_" + i) == 0) ? false : true;
        }
        boughtCars[0] = true;
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        isAds = false;
        foreach (GameObject a in cars)
        {
            a.SetActive(false);
        }
        cars[carId].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (isAds)
        {
            adsTimer += Time.deltaTime;
            if (adsTimer >= 4.0f)
            {
                adsTimer = 0;
                isAds = false;
            }
        }

        

        moneyText.text = money.ToString();
        // An owned car that is also current shows PLAY, an owned car that is not current shows
        // SELECT, and an unowned car shows its price and BUY. BuyCar branches on this text.
        if (boughtCars[selectedCarId])
        {
            priceText.transform.parent.gameObject.SetActive(false);
            if (carId == selectedCarId)
            {
                buyButtonText.text = "PLAY";
            }
            else
            {
                buyButtonText.text = "SELECT";
            }
        }
        else
        {
            priceText.transform.parent.gameObject.SetActive(true);
            priceText.text = bus[selectedCarId].price.ToString();
            buyButton.interactable = true;
            buyButtonText.text = "BUY";
        }
    }

    /// <summary>
    /// side is added to the index with wraparound: with 5 cars, 4 + 1 gives 0 and 0 - 1 gives 4.
    /// </summary>
    public void ChangeCar(int side)
    {
        selectedCarId += side;
        if (selectedCarId >= cars.Length) { selectedCarId = 0; }
        if (selectedCarId < 0) { selectedCarId = cars.Length - 1; }
        foreach (GameObject a in cars)
        {
            a.SetActive(false);
        }
        cars[selectedCarId].SetActive(true);
        bussName.text = bus[selectedCarId].name;
        updateSkills.LoadPP(selectedCarId);
    }

    /// <summary>
    /// With PLAY, it saves the skills, saves the data and loads the game scene. The ownership check
    /// below is a separate if, so it also runs after that. An owned car becomes current; an unowned
    /// car is bought only if money covers its bus price, and otherwise NoMoneyPanel is shown.
    /// </summary>
    public void BuyCar()
    {
        if (buyButtonText.text == "PLAY")
        {
            windowload.SetActive(true);
            updateSkills.SavePP(selectedCarId);
            carId = selectedCarId;
            Save();
            StartGame();
        }
        if (boughtCars[selectedCarId])
        {
            carId = selectedCarId;
            Save();
        }
        else
        {
            // With 300 money and a price of 250, the car is bought and 50 is left.
            if (money >= bus[selectedCarId].price)
            {
                GBNHZshow.Instance.Show("buyitem");
                boughtCars[selectedCarId] = true;
                money -= bus[selectedCarId].price;
                carId = selectedCarId;
                Save();
                LANRIDORFlurry.Instance.pSetEventStr("Buy Item " + bus[carId].name);
            }
            else
            {
                Instance.NoMoneyPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the current car again and drops whatever car was only being browsed.
    /// </summary>
    public void ExitShop()
    {
        if (selectedCarId != carId)
        {
            foreach (GameObject a in cars)
            {
                a.SetActive(false);
            }
            cars[carId].SetActive(true);
            selectedCarId = carId;
        }
    }

    public void StartGame()
    {
        // Defaults to 0 here when no mission has been saved, while GameController defaults to 1.
        LANRIDORFlurry.Instance.pSetEventStr("Start Level" + PlayerPrefs.GetInt("mission", 0));
        Application.LoadLevel(1);
    }


    /// <summary>
    /// Writes money, car id and every purchase flag, then flushes them with PlayerPrefs.Save.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("carId", carId);

        for (int i = 0; i < boughtCars.Length; i++)
        {
            PlayerPrefs.SetInt("boughtCar_" + i, (boughtCars[i] == false) ? 0 : 1);
        }
        PlayerPrefs.Save();
    }
}
