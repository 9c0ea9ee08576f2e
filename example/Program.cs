// Plays the engine's and the player's part: builds what the game's scene would hold, sets the
// scripts' fields as the editor would, steps frames and prints one line for each outcome.
using System;
using UnityEngine;
using UnityEngine.UI;

class Program
{
    /// <summary>
    /// Each component gets its own GameObject. Creating the object adds it to the engine's scene,
    /// and since it is active, AddComponent calls OnEnable at once.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    /// <summary>
    /// Switched off after creation, so Step runs neither Start nor Update on it until a script
    /// shows it.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The collider, not its object, is what the trigger message carries. The tag travels with its
    /// object.
    /// </summary>
    static Collider Zone(string tag) { return new GameObject(tag + " zone") { tag = tag }.AddComponent<Collider>(); }

    static void Main()
    {
        // Title: the hold-to-start prompt over the closed loading screen.
        var loading = Make<LoadingWait1>("LoadingScreen");
        // Kept inactive so the loading script waits until the prompt opens this object.
        loading.gameObject.SetActive(false);
        loading.full = Make<Image>("Bar");
        loading.full.fillAmount = 0;
        loading.percentage = Make<Text>("Percentage");
        loading.menu = Hidden("Menu");
        var hold = Make<HoldToStart>("Prompt");
        hold.img = Make<Image>("Fill");
        hold.start = hold.gameObject.AddComponent<CanvasGroup>();
        hold.LoadingScreen = loading.gameObject;
        hold.tap = Hidden("Tap");
        // The first frame runs each active script's Start. The next 60 frames are one second at
        // the engine's fixed rate.
        Engine.Step(1);
        bool shown = hold.tap.activeSelf;
        Engine.Step(60);
        Console.WriteLine($"Title: tap hint shown {shown}, hidden after 1 s {!hold.tap.activeSelf}");
        // Down is called directly in place of a press. 20 + 35 = 55 frames, about 0.92 s, is when
        // the tests also expect the loading screen open.
        hold.Down();
        Engine.Step(20);
        Console.WriteLine($"Title: pressed, fill {hold.img.fillAmount:0.00}, prompt alpha {hold.start.alpha:0.00}");
        Engine.Step(35);
        Console.WriteLine($"Title: loading screen open {loading.gameObject.activeSelf}, prompt closed {!hold.gameObject.activeSelf}");

        // Loading: the bar fills, then the menu opens.
        Engine.Step(100);
        Console.WriteLine($"Loading: bar {loading.full.fillAmount:0.00}, shows {loading.percentage.text}");
        // 100 + 150 = 250 frames, about 4.17 s. The loading test sees the menu open at exactly
        // that frame.
        Engine.Step(150);
        Console.WriteLine($"Loading: menu open {loading.menu.activeSelf}, loading closed {!loading.gameObject.activeSelf}, shows {loading.percentage.text}, ads {ADManager.requests}");

        // Driving: the car passes a "use" zone, then an "off" zone with the indicator on and one without.
        var car = Make<indicator>("Car");
        // The parking test expects a Rigidbody on a cars-tagged object to turn kinematic once the
        // car is parked.
        car.gameObject.tag = "cars";
        var body = car.gameObject.AddComponent<Rigidbody>();
        car.textUse = Hidden("UseHint");
        car.textBonus = Hidden("BonusText");
        car.textDeduct = Hidden("DeductText");
        car.SCORE = Make<Text>("SCORE");
        Engine.Step(1);
        var use = Zone("use");
        // SendMessage hands the collider to each of the car's components that has an
        // OnTriggerEnter.
        car.gameObject.SendMessage("OnTriggerEnter", use);
        shown = car.textUse.activeSelf;
        Engine.Step(60);
        Console.WriteLine($"Driving: use hint shown {shown}, hidden after 1 s {!car.textUse.activeSelf}, zone disabled {!use.gameObject.activeSelf}");
        // Called once, before the first off zone. The tests see that zone give the bonus and the
        // next one a deduction.
        car.indicatore();
        car.gameObject.SendMessage("OnTriggerEnter", Zone("off"));
        shown = car.textBonus.activeSelf;
        // 61 frames, because the tests read the old score at 59 frames and the new one at 61.
        Engine.Step(61);
        Console.WriteLine($"Driving: indicator on, bonus shown {shown}, SCORE {car.SCORE.text}");
        car.gameObject.SendMessage("OnTriggerEnter", Zone("off"));
        shown = car.textDeduct.activeSelf;
        Engine.Step(61);
        Console.WriteLine($"Driving: indicator off, deduction shown {shown}, SCORE {car.SCORE.text}");

        // Parking: the wheels enter the spot one by one, for the level that the level select stored.
        PlayerPrefs.SetString("Level", "1");
        var lot = Make<ParkingLot>("ParkingSpot");
        lot.controls = new GameObject("Controls");
        lot.progress = Make<Image>("Progress");
        lot.progress.fillAmount = 0;
        lot.FullImage = Hidden("FullImage");
        var complete = Hidden("LevelComplete");
        // The panel must sit under an object tagged UI.
        complete.transform.SetParent(new GameObject("UI") { tag = "UI" }.transform);
        var bars = "";
        // In the tests each wheel adds a quarter to the bar, so these readings climb as wheels
        // enter.
        foreach (var wheel in new[] { "FL", "FR", "RR", "RL" })
        {
            lot.gameObject.SendMessage("OnTriggerEnter", Make<Collider>(wheel));
            Engine.Step(25);
            bars += $" {wheel} {lot.progress.fillAmount:0.00}";
        }
        Console.WriteLine($"Parking: wheels in, bar{bars}, full image shown {lot.FullImage.activeSelf}");
        Engine.Step(5);
        Console.WriteLine($"Parking: car kinematic {body.isKinematic}, controls closed {!lot.controls.activeSelf}, level complete open {complete.activeSelf}, Score {PlayerPrefs.GetInt("Score")}, Level2 {PlayerPrefs.GetString("Level2")}, parktest {TimeController.parktest}, ads {ADManager.requests}");

        // Failure, as a second round: three hits end the level.
        var level = Make<level>("Level");
        level.totalHit = 3;
        level.failedPanel = Hidden("FailedPanel");
        // The level gets the controls the parking closed, switched back on so the level can close
        // them again.
        level.controls = lot.controls;
        level.controls.SetActive(true);
        level.HitText = Make<Text>("HitText");
        var wall = new GameObject("Wall") { tag = "hit" };
        // One frame for the level's Start, so HitText is read before any hit.
        Engine.Step(1);
        var shownHits = level.HitText.text;
        for (int hit = 0; hit < 3; hit++)
        {
            // The hit goes to the car's components, and the wall's hit tag rides in the Collision.
            car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
            Engine.Step(1);
            shownHits += ", " + level.HitText.text;
        }
        Engine.Step(100);
        Console.WriteLine($"Failure: hits left {shownHits}, failed panel open {level.failedPanel.activeSelf}, controls closed {!level.controls.activeSelf}, isTimeOver {TimeController.isTimeOver}, ads {ADManager.requests}");
    }
}
