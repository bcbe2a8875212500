/*
 * Registers a builder for level 0, the menu, and level 1, the tour. Each builder creates its
 * level's game objects and wires them into the fields of the game's components. Obj makes an
 * object with a given active state, tag and ground position. Add makes an object and returns the
 * component it adds to it. Objects passed to Host.Prefab leave the scene and remain only as
 * originals to copy. Register must run before Host.Load, which calls whatever builder is stored
 * under the level number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Builds each level's objects and sets their fields as the level's scene does.
public static class Levels
{
    public static void Register()
    {
        Host.levels[0] = Menu;
        Host.levels[1] = Tour;
    }

    static GameObject Obj(string name, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
    {
        // The GameObject constructor already adds the object to Host.scene, so it takes part in
        // host steps until Host.Prefab removes it.
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

    public static void Menu()
    {
        var mm = Add<MenuManager>("MenuManager");
        mm.cars = new[] { Obj("Bus0"), Obj("Bus1"), Obj("Bus2") };
        mm.boughtCars = new bool[3];
        mm.menuWindow = Obj("menuWindow");
        mm.ShopWindow = Obj("ShopWindow", false);
        mm.windowload = Obj("windowload", false);
        mm.LoadingPanel = Obj("LoadingPanel");
        mm.NoMoneyPanel = Obj("NoMoneyPanel", false);
        mm.Cheats = Obj("Cheats");
        mm.moneyText = Add<Text>("moneyText");
        mm.buyButtonText = Add<Text>("buyButtonText");
        mm.buyButton = Add<Button>("buyButton");
        mm.priceText = Add<Text>("priceText");
        // The tests read whether a price is shown from this parent's active state, which they
        // reach through priceText.transform.parent.
        mm.priceText.transform.SetParent(Obj("pricePanel").transform);
        mm.bussName = Add<Text>("bussName");
        var skills = mm.updateSkills = Add<UpdateSkills>("skills");
        skills.speedText = Add<Text>("speedText");
        skills.controlText = Add<Text>("controlText");
        skills.acelerationText = Add<Text>("acelerationText");
        skills.breakingText = Add<Text>("breakingText");
        Add<MenuFlurryController>("MenuFlurryController");
        var showHide = Add<ShowHide>("ShowHide");
        showHide.menu = new[] { mm.menuWindow, mm.ShopWindow };
        showHide.btns = new[] { Obj("btnMoreGames"), Obj("btnRateApp") };
        var resizer = Add<Resizer>("Resizer");
        // The buttons start at x of -300 and 300. On a 1280 by 720 screen the tests find the right
        // one at 400, and at 300 only after a 960 width and the U key.
        resizer.btn = new[] { Obj("btnLeft", x: -300), Obj("btnRight", x: 300) };
        var ads = Obj("GBNHZinit");
        ads.AddComponent<GBNHZinit>();
        // Host.Prefab takes this original out of the scene, so its Start never runs. Only a copy
        // made by Instantiate rejoins the scene, and InitWorld holds the original in prefabs.
        Host.Prefab(ads);
        Add<InitWorld>("InitWorld").prefabs = new Object[] { ads };
        Add<GameCenterInit>("GameCenterInit");
        Add<LANRIDORMenu>("LANRIDORMenu");
    }

    public static void Tour()
    {
        var gc = Add<GameController>("GameController");
        gc.startTransform = new[] { Obj("start0", x: -20).transform, Obj("start1").transform, Obj("start2", x: 20).transform };
        gc.peoplePositions = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // x is i * 20 - 20, giving -20, 0 and 20 like the start points, at z = 20. Each spot
            // is inactive, tagged start and has a Collider.
            gc.peoplePositions[i] = Obj("people" + i, false, "start", i * 20 - 20, 20);
            gc.peoplePositions[i].AddComponent<Collider>();
        }
        // The checkpoints sit at x,z (100, 0), (0, 120), (-100, 0) and (0, -100). The drive
        // command moves the bus onto the one CheckPointWatch aims at and sends that checkpoint's
        // Collider.
        gc.missionPos = new[] { Obj("sight0", false, "checkpoint", 100), Obj("sight1", false, "checkpoint", 0, 120), Obj("sight2", false, "checkpoint", -100), Obj("sight3", false, "checkpoint", 0, -100) };
        foreach (var s in gc.missionPos)
        {
            s.AddComponent<Collider>();
        }
        gc.cars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each bus is tagged Player. Once its parts are added, Host.Prefab takes it out of the
            // scene together with its child arrow, so it is only an original to copy.
            var bus = gc.cars[i] = Obj("Bus" + i, tag: "Player");
            var car = bus.AddComponent<CarManager>();
            car.rb = bus.AddComponent<Rigidbody>();
            car.arrow = Obj("arrow").transform;
            car.arrow.SetParent(bus.transform);
            bus.AddComponent<RCCCarControllerV2>();
            Host.Prefab(bus);
        }
        gc.peoples = Obj("Peoples");
        gc.peoples.AddComponent<PeoplesController>();
        Host.Prefab(gc.peoples);
        gc.spr = new Sprite();
        gc.windowMission = Obj("windowMission", false);
        gc.windowMission.AddComponent<missTextInv>();
        gc.txtMission = Add<Text>("txtMission");
        gc.waitPanel = Obj("waitPanel", false);
        gc.waitPanel.AddComponent<Image>();
        gc.passangersTimeBar = Add<Image>("passangersTimeBar");
        gc.controlCanvas = Obj("controlCanvas");
        gc.btnRescue = Obj("btnRescue");
        gc.btnDoor = Obj("btnDoor", false);
        gc.wndGame = Obj("wndGame");
        gc.wndLose = Obj("wndLose", false);
        gc.wndWin = Obj("wndWin", false);
        gc.armD = Obj("armD");
        gc.armR = Obj("armR", false);
        gc.breakImage = Add<Image>("breakImage");
        gc.gasImage = Add<Image>("gasImage");
        gc.missionAmountText = Add<Text>("missionAmountText");
        gc.missionCheckpointsText = Add<Text>("missionCheckpointsText");
        gc.moneyText = Add<Text>("moneyText");
        gc.missionAmountTextInLose = Add<Text>("missionAmountTextInLose");
        var map = Add<Map>("Map");
        map.Kx = map.Ky = -2;
        map.Dx = 10;
        map.Dy = 5;
        // AddComponent<RectTransform> replaces the new object's plain Transform in slot 0 instead
        // of adding a second one, so transform returns the RectTransform. The marker below gets
        // the same swap.
        map.BackGround = Add<RectTransform>("BackGround");
        map.PlayersMark = Add<RectTransform>("PlayersMark");
        map.objOnMap = Obj("Marker");
        map.objOnMap.AddComponent<RectTransform>();
        map.objOnMap.AddComponent<Image>();
        Host.Prefab(map.objOnMap);
        map.objectsOnTheMap = new List<Map.ObjectOnTheMap>();
        Add<CheckPointWatch>("HUDArrow");
        Add<InGameFlurry>("InGameFlurry");
        Add<AudioSource>("sndWalk");
        Obj("ppoint");
        Obj("WalkPoint");
        Obj("water", tag: "water").AddComponent<Collider>();
    }
}
