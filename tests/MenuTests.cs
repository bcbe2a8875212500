/*
 * Checks the menu level by running the console host's commands and reading MenuManager's fields,
 * its texts and the PlayerPrefs it writes. The constructor runs Game.Menu, so each test, on its
 * own instance, starts from cleared prefs, a 1280 by 720 screen and a freshly loaded menu. The
 * tests run one after another because Game's assembly attribute turns off parallel runs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static MenuManager menu => MenuManager.Instance;

    public MenuTests() => Game.Menu();

    [Fact]
    public void AdLoadShowsTheSavedBus()
    {
        Assert.False(menu.LoadingPanel.activeSelf);
        Assert.Equal(30, PlayerPrefs.GetInt("misrew"));
        PlayerPrefs.SetInt("carId", 2);
        PlayerPrefs.SetInt("boughtCar_0", 0);
        PlayerPrefs.SetInt("boughtCar_2", 1);
        PlayerPrefs.SetInt("speedLvl_2", 7);
        // Reloading makes the menu read the prefs just set. wait 0.1 gives the new scene six
        // steps, five waited and one after.
        Host.Load(0);
        Game.Run("wait 0.1");
        var skills = menu.updateSkills;
        Assert.Equal("Double Decker", menu.bussName.text);
        // Only speed was saved for bus 2, so 7 shows there and the other three are that bus's
        // defaults.
        Assert.Equal(new[] { "7", "4", "3", "4" }, new[] { skills.speedText.text, skills.controlText.text, skills.acelerationText.text, skills.breakingText.text });
        Assert.True(menu.boughtCars[0]);
        Assert.True(menu.cars[2].activeSelf);
        Assert.False(menu.cars[0].activeSelf);
        Assert.Equal("PLAY", menu.buyButtonText.text);
    }

    [Fact]
    public void BrowsingWrapsAtBothEnds()
    {
        // Starting on bus 0, -1 wraps to the last bus, 2, and 1 from there wraps back to 0.
        Game.Run("click MenuManager.ChangeCar -1");
        Assert.Equal(2, menu.selectedCarId);
        Assert.Equal("BUY", menu.buyButtonText.text);
        Assert.Equal("900", menu.priceText.text);
        Assert.True(menu.priceText.transform.parent.gameObject.activeSelf);
        Assert.Equal("Double Decker", menu.bussName.text);
        Game.Run("click MenuManager.ChangeCar 1");
        Assert.Equal(0, menu.selectedCarId);
        Assert.Equal("PLAY", menu.buyButtonText.text);
        Assert.False(menu.priceText.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingWithEnoughMoneyOwnsAndSavesTheBus()
    {
        // Money starts at 0, GiveMoney adds 100500 and bus 1 costs 400, which leaves the 100100
        // checked below.
        var log = Game.Run("click MenuManager.GiveMoney", "click MenuManager.ChangeCar 1", "click MenuManager.BuyCar");
        Assert.Contains("ad buyitem", log);
        Assert.Contains("event Buy Item Sightseer", log);
        Assert.True(menu.boughtCars[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("boughtCar_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("carId"));
        Assert.Equal(100100, PlayerPrefs.GetInt("money"));
        Assert.Equal("100100", menu.moneyText.text);
        Game.Run("click MenuManager.ChangeCar -1");
        Assert.Equal("SELECT", menu.buyButtonText.text);
        // Buying an owned bus only selects it, so carId returns to 0.
        Game.Run("click MenuManager.BuyCar");
        Assert.Equal(0, PlayerPrefs.GetInt("carId"));
        Assert.Equal("PLAY", menu.buyButtonText.text);
    }

    [Fact]
    public void BuyingWithTooLittleMoneyShowsTheNoMoneyPanel()
    {
        Game.Run("click MenuManager.ChangeCar 1", "click MenuManager.BuyCar");
        Assert.True(menu.NoMoneyPanel.activeSelf);
        Assert.False(menu.boughtCars[1]);
        Assert.Equal(0, menu.money);
    }

    [Fact]
    public void PlaySavesAndLoadsTheTour()
    {
        // With the owned starting bus chosen, BuyCar means play. The bus and its levels are saved
        // and the tour is loaded, so MenuManager.Instance then reads as false.
        var log = Game.Run("click MenuManager.BuyCar");
        Assert.Contains("event Start Level0", log);
        Assert.Equal(1, PlayerPrefs.GetInt("boughtCar_0"));
        Assert.Equal(2, PlayerPrefs.GetInt("controlLvl_0"));
        Assert.False(MenuManager.Instance);
        Assert.True(GameController.Instance);
    }

    [Fact]
    public void ExitShopShowsTheChosenBusAgain()
    {
        Game.Run("click MenuManager.ChangeCar 1", "click MenuManager.ExitShop");
        Assert.Equal(0, menu.selectedCarId);
        Assert.True(menu.cars[0].activeSelf);
        Assert.False(menu.cars[1].activeSelf);
    }

    [Fact]
    public void CheatsGiveMoneyAndClearThePrefs()
    {
        Game.Run("click MenuManager.GiveMoney");
        Assert.Equal("100500", menu.moneyText.text);
        Game.Run("click MenuManager.ClearPr");
        Assert.Equal(-1, PlayerPrefs.GetInt("misrew", -1));
    }

    [Fact]
    public void ShowHideShowsTheButtonsWhileAMenuIsOpen()
    {
        var btns = Object.FindObjectOfType<ShowHide>().btns;
        Assert.True(btns[0].activeSelf);
        menu.menuWindow.SetActive(false);
        // wait 0 runs no waited steps, but Do's closing step still gives ShowHide one Update.
        Game.Run("wait 0");
        Assert.False(btns[1].activeSelf);
        menu.ShopWindow.SetActive(true);
        Game.Run("wait 0");
        Assert.True(btns[1].activeSelf);
    }

    [Fact]
    public void ResizerStretchesButtonsToTheScreenAndAgainOnU()
    {
        var btn = Object.FindObjectOfType<Resizer>().btn[1].transform;
        // The third argument is the number of decimal places compared. The screen command alone
        // leaves the button in place; only the U key, read for one step, moves it to 300.
        Assert.Equal(400, btn.position.x, 2);
        Game.Run("screen 960 720");
        Assert.Equal(400, btn.position.x, 2);
        Game.Run("key U");
        Assert.Equal(300, btn.position.x, 2);
    }

    [Fact]
    public void MenuTapsSendTheirEvents()
    {
        var log = Game.Run("click MenuFlurryController.TapPlayGameMM", "click MenuFlurryController.Shop");
        Assert.Contains("event Tap Play Game MM", log);
        Assert.Contains("event Shop", log);
    }
}
