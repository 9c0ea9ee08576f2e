/*
 * Runs xUnit cases over the game's scripts in the stub engine. Each case builds its objects with
 * the helpers below, sets the scripts' fields, steps frames at 60 per second, and then asserts on
 * UI objects, PlayerPrefs and the static counters. xUnit builds a new instance for each case, so
 * the constructor clears the scene, the routines, PlayerPrefs and the ad count before every case.
 * Frame counts in the cases are therefore counted from an empty scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the cases run one after another over the stand-in's static scene.
public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        ADManager.requests = 0;
    }

    /// <summary>
    /// Each component gets its own GameObject with an empty name. The object is active, so the
    /// script's Start runs on the next Step.
    /// </summary>
    static T Make<T>() where T : Component, new() { return new GameObject("").AddComponent<T>(); }

    /// <summary>
    /// Switched off right after it is built, so Step skips it until a script shows it.
    /// </summary>
    static GameObject Hidden()
    {
        var hidden = new GameObject("");
        hidden.SetActive(false);
        return hidden;
    }

    // Delivers a trigger from a new collider, as the physics would.
    static GameObject Enter(Component script, string name, string tag = "", string message = "OnTriggerEnter")
    {
        var other = new GameObject(name) { tag = tag };
        script.gameObject.SendMessage(message, other.AddComponent<Collider>());
        return other;
    }

    static HoldToStart Title()
    {
        var hold = Make<HoldToStart>();
        hold.img = Make<Image>();
        hold.start = Make<CanvasGroup>();
        hold.tap = Hidden();
        // The loading screen starts hidden, so the case can tell whether the prompt opened it.
        hold.LoadingScreen = Hidden();
        return hold;
    }

    static indicator Car()
    {
        var car = Make<indicator>();
        car.textUse = Hidden();
        car.textBonus = Hidden();
        car.textDeduct = Hidden();
        car.SCORE = Make<Text>();
        // One frame runs the car's Start before any trigger reaches it.
        Engine.Step(1);
        return car;
    }

    static ParkingLot Lot()
    {
        var lot = Make<ParkingLot>();
        lot.controls = new GameObject("");
        lot.progress = Make<Image>();
        // Image starts at a fill of 1, so the bar is emptied first.
        lot.progress.fillAmount = 0;
        lot.FullImage = Hidden();
        return lot;
    }

    [Fact]
    public void HintBlinksThenPressFadesThePromptAndOpensLoading()
    {
        var hold = Title();
        Engine.Step(1);
        Assert.True(hold.tap.activeSelf);
        Engine.Step(60);
        Assert.False(hold.tap.activeSelf);
        // The hint's timing: it is on at frame 1 and off at frame 61. It is still off at frame 90
        // and back on at frame 91, so it shows for one second and hides for half a second.
        Engine.Step(29);
        Assert.False(hold.tap.activeSelf);
        Engine.Step(1);
        Assert.True(hold.tap.activeSelf);

        hold.Down();
        Engine.Step(20);
        // 20 frames are a third of a second. The fill must land in 0.55 to 0.6, and the prompt's
        // alpha must equal it. The loading screen is expected open by frame 55, about 0.92 s.
        Assert.InRange(hold.img.fillAmount, 0.55f, 0.6f);
        Assert.Equal(hold.img.fillAmount, hold.start.alpha);
        Engine.Step(35);
        Assert.True(hold.LoadingScreen.activeSelf);
        Assert.False(hold.gameObject.activeSelf);
    }

    [Fact]
    public void SavedStateSkipsOrResetsThePrompt()
    {
        // A saved Hold of "no" skips the prompt on its first frame and rewrites Hold to "Yes".
        PlayerPrefs.SetString("Hold", "no");
        var hold = Title();
        Engine.Step(1);
        Assert.True(hold.LoadingScreen.activeSelf);
        Assert.False(hold.gameObject.activeSelf);
        Assert.Equal("Yes", PlayerPrefs.GetString("Hold"));

        // Reset inside the case starts a second, empty scene. There, a Loader of "no" is expected
        // to set both keys to "Yes", zero SelectedVehicle and leave the prompt up.
        Engine.Reset();
        PlayerPrefs.SetString("Loader", "no");
        PlayerPrefs.SetInt("SelectedVehicle", 2);
        hold = Title();
        Engine.Step(1);
        Assert.Equal("Yes", PlayerPrefs.GetString("Hold"));
        Assert.Equal("Yes", PlayerPrefs.GetString("Loader"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.True(hold.gameObject.activeSelf);
    }

    [Fact]
    public void LoadingFillsThenOpensMenu()
    {
        var loading = Make<LoadingWait1>();
        loading.full = Make<Image>();
        loading.full.fillAmount = 0;
        loading.percentage = Make<Text>();
        loading.menu = Hidden();
        // The menu must still be closed after 249 frames and open at frame 250, about 4.17 s, with
        // exactly one ad request.
        Engine.Step(249);
        Assert.False(loading.menu.activeSelf);
        Engine.Step(1);
        Assert.True(loading.menu.activeSelf);
        Assert.Equal("98 %", loading.percentage.text);
        Assert.False(loading.gameObject.activeSelf);
        Assert.Equal(1, ADManager.requests);
    }

    [Fact]
    public void ZonesShowHintsAndChangeTheScore()
    {
        var car = Car();
        Assert.False(Enter(car, "", "use").activeSelf);
        Assert.True(car.textUse.activeSelf);
        Engine.Step(60);
        Assert.False(car.textUse.activeSelf);

        PlayerPrefs.SetInt("Score", 100);
        // With the indicator on and Score 100, an off zone shows the bonus. The score stays 100 at
        // frame 59 and reads 200 at frame 61. The next off zone, without the indicator, takes it
        // back to 100.
        car.indicatore();
        Enter(car, "", "off");
        Assert.True(car.textBonus.activeSelf);
        Engine.Step(59);
        Assert.Equal("100", car.SCORE.text);
        Engine.Step(2);
        Assert.Equal("200", car.SCORE.text);

        Enter(car, "", "off");
        Assert.True(car.textDeduct.activeSelf);
        Engine.Step(61);
        Assert.Equal("100", car.SCORE.text);
    }

    [Fact]
    public void DeductionNeedsAScoreAndComesOnceASecond()
    {
        var car = Car();
        // At a Score of 0, an off zone changes nothing. From 300, two off zones 30 frames apart
        // take off only 100, leaving 200.
        Enter(car, "", "off");
        Engine.Step(120);
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));

        PlayerPrefs.SetInt("Score", 300);
        Enter(car, "", "off");
        Engine.Step(30);
        Enter(car, "", "off");
        Engine.Step(61);
        Assert.Equal(200, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void ThirdHitFailsTheLevelOnce()
    {
        var car = Car();
        var level = Make<level>();
        level.totalHit = 3;
        level.failedPanel = Hidden();
        level.controls = new GameObject("");
        level.HitText = Make<Text>();
        var wall = new GameObject("") { tag = "hit" };
        Engine.Step(1);
        var shown = level.HitText.text;
        // Four hits against a total of 3 give "3", "2", "1", "0", "0". The fourth hit keeps the
        // count at 0, and the failure asks for one ad only.
        for (int hit = 0; hit < 4; hit++)
        {
            car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
            Engine.Step(1);
            shown += level.HitText.text;
        }
        Engine.Step(100);
        Assert.Equal("32100", shown);
        Assert.True(level.failedPanel.activeSelf);
        Assert.False(level.controls.activeSelf);
        Assert.True(TimeController.isTimeOver);
        Assert.Equal(1, ADManager.requests);
    }

    [Fact]
    public void FourWheelsInParkTheCar()
    {
        PlayerPrefs.SetString("Level", "1");
        PlayerPrefs.SetInt("Score", 100);
        // The Rigidbody sits on its own object tagged cars. The panel hangs under an object tagged
        // UI, and both are expected to change when the fourth wheel is in. The score goes from 100
        // to 600, which is 500 added.
        var body = new GameObject("") { tag = "cars" }.AddComponent<Rigidbody>();
        var panel = Hidden();
        panel.transform.SetParent(new GameObject("") { tag = "UI" }.transform);
        var lot = Lot();
        foreach (var wheel in new[] { "FL", "FR", "RR", "RL" })
        {
            Enter(lot, wheel);
        }
        Engine.Step(120);
        Assert.True(body.isKinematic);
        Assert.False(lot.controls.activeSelf);
        Assert.True(panel.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("Score"));
        Assert.Equal("unlocked", PlayerPrefs.GetString("Level2"));
        Assert.True(TimeController.parktest);
        Assert.Equal(1, ADManager.requests);
    }

    [Fact]
    public void BarFollowsTheWheelsInside()
    {
        var lot = Lot();
        Enter(lot, "FL");
        Enter(lot, "RR");
        // With FL and RR in and a Body entry, the bar settles near 0.5, so each wheel counts a
        // quarter and Body nothing. After RR leaves, it settles near 0.25. The controls stay
        // active throughout.
        Enter(lot, "Body");
        Engine.Step(200);
        Assert.InRange(lot.progress.fillAmount, 0.485f, 0.515f);
        Assert.True(lot.FullImage.activeSelf);
        Assert.True(lot.controls.activeSelf);
        Enter(lot, "RR", "", "OnTriggerExit");
        Engine.Step(100);
        Assert.InRange(lot.progress.fillAmount, 0.235f, 0.265f);
    }
}
