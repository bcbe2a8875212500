/*
 * xUnit tests that play the bus tour through the Game helper, which runs scripted steps and
 * returns a log that tests search for sounds, ads and analytics events. Each test reads state from
 * the GameController singleton, the CheckPointWatch target and the Map, and asserts on UI text,
 * open windows, Time.timeScale and saved PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class TourTests
{
    static GameController gc => GameController.Instance;
    /// <summary>
    /// Looked up again on each access, so it returns the current target after a sight is reached.
    /// </summary>
    static GameObject aim => Object.FindObjectOfType<CheckPointWatch>().aim;

    // The tour as PLAY opens it, with the amazon sheet's reward saved by the menu.
    public TourTests()
    {
        // xUnit builds a new instance for every test, so each Fact starts from this same
        // menu-then-buy state.
        Game.Menu();
        Game.Run("click MenuManager.BuyCar", "wait 0.1");
    }

    [Fact]
    public void TourStartsAtAStartStop()
    {
        var bus = gc.player.transform.position;
        // Only x and z are compared, so a height difference between the bus and the stop does not
        // fail the check.
        Assert.Contains(gc.startTransform, t => t.position.x == bus.x && t.position.z == bus.z);
        Assert.InRange(gc.missionchecks, 2, 5);
        Assert.Equal("TOUR: 1", gc.missionAmountText.text);
        Assert.Equal("SHOWPLACE: 0/" + gc.missionchecks, gc.missionCheckpointsText.text);
        Assert.True(aim.CompareTag("start"));
        Assert.Equal("TAKE AWAY PEOPLE", gc.txtMission.text);
        // The mission window is still open at 3.5 s and closed by 4 s.
        Game.Run("wait 3.5");
        Assert.True(gc.windowMission.activeSelf);
        Game.Run("wait 0.5");
        Assert.False(gc.windowMission.activeSelf);
    }

    [Fact]
    public void WholeTourPaysEachSightAndWins()
    {
        Game.Run("drive 0.5");
        Assert.True(aim.CompareTag("start"));
        Assert.Equal(1, Time.timeScale);
        // Waiting 4 s covers the boarding of about 3.7 s that the fade test measures.
        Game.Run("drive 0", "wait 4");
        for (int i = 0; i < gc.missionchecks; i++)
        {
            Assert.True(aim.CompareTag("checkpoint"));
            Game.Run("drive 0.5", "drive 0", "wait 4");
            // Each sight pays 30, so three sights give 30, 60 and then 90.
            Assert.Equal(30 * (i + 1), gc.money);
            Assert.Equal("SHOWPLACE: " + (i + 1) + "/" + gc.missionchecks, gc.missionCheckpointsText.text);
        }
        Assert.True(aim.CompareTag("end"));
        // The win event shows up between 1.9 s and 2.0 s after the end stop is reached.
        Game.Run("leave", "drive 0", "wait 1.9");
        Assert.False(gc.wndWin.activeSelf);
        var log = Game.Run("wait 0.1");
        Assert.Contains("event Win Level 1", log);
        Assert.True(gc.wndWin.activeSelf);
        Assert.False(gc.controlCanvas.activeSelf);
        // A win moves the saved mission from 1 to 2 and saves the total pay.
        Assert.Equal(2, PlayerPrefs.GetInt("mission"));
        Assert.Equal(30 * gc.missionchecks, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void LeavingASightClosesTheDoor()
    {
        // The first drive reaches the start, and the second reaches a sight, where walking plays
        // and the tag becomes simple.
        Assert.Contains("play sndWalk", Game.Run("drive 0", "wait 4", "drive 0"));
        Assert.Equal("simple", gc.player.tag);
        // The door button is shown by hand so the test can see leave hide it.
        gc.btnDoor.SetActive(true);
        Game.Run("leave");
        Assert.Equal("Player", gc.player.tag);
        Assert.False(gc.btnDoor.activeSelf);
    }

    [Fact]
    public void FadeFreezesTimeWhilePassengersBoard()
    {
        Game.Run("drive 0");
        Assert.Equal(0, Time.timeScale);
        Assert.True(gc.waitPanel.activeSelf);
        Assert.False(gc.gPeoples);
        Game.Run("wait 2");
        // A fill of 0.5 to 0.65 at 2 s matches the board ending near 3.7 s, even though timeScale
        // is 0.
        Assert.InRange(gc.passangersTimeBar.fillAmount, 0.5f, 0.65f);
        Game.Run("wait 1.7");
        Assert.Equal(1, Time.timeScale);
        Assert.False(gc.waitPanel.activeSelf);
        Assert.Equal(0, gc.passangersTimeBar.fillAmount);
    }

    [Fact]
    public void WaterLosesAndKeepsTheLevel()
    {
        // Any odd amount works here; the test shows that losing saves the current money but keeps
        // mission 1.
        gc.money = 45;
        var log = Game.Run("water");
        Assert.Contains("event Lose Level1", log);
        Assert.True(gc.wndLose.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("TOUR: 1", gc.missionAmountTextInLose.text);
        Assert.Equal(1, PlayerPrefs.GetInt("mission"));
        Assert.Equal(45, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void MapAndArrowFollowTheTarget()
    {
        Game.Run("drive 0");
        var map = Map.Instance;
        var sight = Assert.Single(map.objectsOnTheMap);
        Assert.Same(aim, sight.WorldGO);
        var p = gc.player.transform.position;
        var w = sight.WorldTr.position;
        // The background moves opposite to the player at scale 2. For example, a player at x=3
        // gives 3*-2+10=4.
        Assert.Equal(p.x * -2 + 10, map.BackGround.anchoredPosition.x, 2);
        Assert.Equal(p.z * -2 + 5, map.BackGround.anchoredPosition.y, 2);
        Assert.Equal(w.x * 2 - 10, sight.MapTr.anchoredPosition.x, 2);
        Assert.Equal(w.z * 2 - 5, sight.MapTr.anchoredPosition.y, 2);
        // The heading uses only the target position. A target at x=1, z=-1 gives 135 degrees.
        var heading = System.MathF.Atan2(w.x, w.z) * 180 / System.MathF.PI;
        Assert.Equal((heading + 360) % 360, Object.FindObjectOfType<CheckPointWatch>().transform.eulerAngles.y, 2);
        Game.Run("wait 4", "drive 0");
        // Reaching the sight destroys the old icon, so Unity's bool test is false, and one new
        // entry takes its place.
        Assert.False(sight.MapGO);
        Assert.NotSame(sight, Assert.Single(map.objectsOnTheMap));
    }

    [Fact]
    public void ControlsSteerReverseRescuePauseAndReplay()
    {
        var car = gc.player.GetComponent<RCCCarControllerV2>();
        Game.Run("click GameController.SetAcell");
        Assert.True(car.useAccelerometerForSteer);
        Assert.False(gc.armD.activeSelf || gc.armR.activeSelf);
        Game.Run("click GameController.SetWheel");
        Assert.False(car.useAccelerometerForSteer);
        Assert.True(gc.armD.activeSelf && gc.armR.activeSelf);
        Game.Run("click GameController.ChangeDir");
        Assert.True(gc.breakImage.enabled && gc.armR.activeSelf);
        Assert.False(gc.gasImage.enabled || gc.armD.activeSelf);
        gc.player.transform.rotation = Quaternion.Euler(30, 50, 170);
        Game.Run("click GameController.Rescue");
        // Rescue keeps the yaw of 50 and clears the pitch and roll.
        Assert.Equal(new Vector3(0, 50, 0), gc.player.transform.eulerAngles);
        var log = Game.Run("click GameController.SetTimeScale 0", "click InGameFlurry.TapResumePW");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ad pause", log);
        Assert.Contains("event Tap Resume PW", log);
        var old = gc;
        Game.Run("click GameController.Replay", "wait 0");
        // Replay destroys the old controller, and timeScale goes back to 1.
        Assert.False(old);
        Assert.Equal(1, Time.timeScale);
    }
}
