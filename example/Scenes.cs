/*
 * Builds the objects of the MainMenu and GP scenes. Register must run before Engine.Load, which
 * calls the builder stored under the scene's name. Make creates a GameObject, parents it, and
 * gives a tagged object a Collider; Add, Many and Stop are built on Make. Each builder wires the
 * script fields directly, so which panels start hidden is set here and the scripts switch them
 * later. GP builds ten levels: indexes 0 to 6 get a three-point levelcheckpoints route, and 7 to 9
 * get an uperLevelChecks route with up to four stops and a final point.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the objects of the two scenes, MainMenu and GP, and sets the fields that src/ reads, as the
/// scene files and their inspectors would. Each object is named after the field that holds it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys must match Engine.buildScenes, because Load looks the builder up by scene name.
        Engine.builders["MainMenu"] = MainMenu;
        Engine.builders["GP"] = GP;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        if (tag != null)
        {
            // A tagged object also gets a Collider, because Program's Trigger only picks tagged
            // objects that have one.
            go.tag = tag;
            go.AddComponent<Collider>();
        }
        // Passing active false hides the object. Its children stay active themselves but are not
        // active in the hierarchy until it is shown.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static GameObject[] Many(string name, int count, GameObject parent, bool active)
    {
        // Names are numbered from zero; for example, Many("CarsArray", 5, ...) makes CarsArray0 to
        // CarsArray4.
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent, active)).ToArray();
    }

    static string[] Texts(string what)
    {
        // Returns ten strings, one per level index 0 to 9; for example, Texts("Paused")[0] is
        // "Paused (level 1)".
        return Enumerable.Range(1, 10).Select(i => what + " (level " + i + ")").ToArray();
    }

    static void MainMenu()
    {
        // The menu and the garage share this one AudioSource and clip, so muting it affects both.
        AudioSource audio = Add<AudioSource>("Asource");
        AudioClip clip = new AudioClip();
        GameManagerMM menu = Add<GameManagerMM>("GameManagerMM");
        menu.Asource = audio;
        menu.Aclip = clip;
        menu.MainMenuPanel = Make("MainMenuPanel");
        // Only MainMenuPanel starts shown. The garage, level selection, quit, price warning and
        // loading panels start hidden.
        menu.GaragePanel = Make("GaragePanel", null, false);
        menu.LevelSelectionPanel = Make("LevelSelectionPanel", null, false);
        menu.QuitPanel = Make("QuitPanel", null, false);
        menu.notEnoughPricePanel = Make("notEnoughPricePanel", null, false);
        menu.loadingScreen = Make("loadingScreen", null, false);
        menu.soundOn = new Sprite();
        menu.soundOff = new Sprite();
        menu.sound = Make("sound", menu.MainMenuPanel);
        // The sound button starts with the soundOn sprite, inside MainMenuPanel.
        menu.sound.AddComponent<Image>().sprite = menu.soundOn;
        menu.CoinText1 = Add<Text>("CoinText1");

        // GarageUpdation sits on GaragePanel itself, so it gets no Awake or Start until the panel
        // is shown. The engine wakes and starts only behaviours that are active in the hierarchy.
        GarageUpdation garage = menu.GaragePanel.AddComponent<GarageUpdation>();
        garage.Asource = audio;
        garage.Aclip = clip;
        garage.CarsArray = Many("CarsArray", 5, menu.GaragePanel, false);
        garage.LeftButton = Make("LeftButton", menu.GaragePanel);
        garage.RightButton = Make("RightButton", menu.GaragePanel);
        garage.PurchaseButtons = Many("PurchaseButtons", 5, menu.GaragePanel, false);
        garage.GoButton = Make("GoButton", menu.GaragePanel);
        // These reference the same panel objects as the menu's fields, so showing or hiding a
        // panel from either script affects the same object.
        garage.NotEnoughPrice = menu.notEnoughPricePanel;
        garage.Garage = menu.GaragePanel;
        garage.ModePanel = menu.LevelSelectionPanel;

        LevelsUpdation levels = menu.LevelSelectionPanel.AddComponent<LevelsUpdation>();
        // The ten level buttons are active themselves but hidden with their panel. All of them
        // start non-interactable.
        levels.levelButtons = Many("levelButtons", 10, menu.LevelSelectionPanel, true);
        foreach (GameObject button in levels.levelButtons)
            button.AddComponent<Button>().interactable = false;

        Add<ShareAndRate>("ShareAndRate");
        Add<UnityAdsForAdvertisment>("UnityAdsForAdvertisment");
    }

    static void GP()
    {
        GameManagerGP game = Add<GameManagerGP>("GameManagerGP");
        Add<AudioSource>("AudioSource");
        Add<GoogleMobileAdsDemoScript>("GoogleMobileAdsDemoScript");
        game.rccMobileButtonsScript = Add<RCC_MobileButtons>("rccMobileButtonsScript");
        game.Gas = Make("Gas");
        game.brake = Make("brake");
        game.TimerObject = Make("TimerObject");
        game.fuelmage = Add<Image>("fuelmage");
        game.CoinsText = Add<Text>("CoinsText");
        game.HealthSlider = Add<Slider>("HealthSlider");
        game.ParkingFill = Add<Image>("ParkingFill", null, false);
        // One time limit per level index: index 0 gets 60 and index 9 gets 150, rising by 10 per
        // level.
        game.setTimer = new float[] { 60, 70, 80, 90, 100, 110, 120, 130, 140, 150 };
        game.objectiveTextStrings = Texts("Drive the passengers to every stop");
        game.StartPanel = Make("StartPanel", null, false);
        game.StartMissionText = Add<Text>("StartMissionText", game.StartPanel);

        game.GamePausedPanel = Make("GamePausedPanel", null, false);
        LevelPauseText pause = game.GamePausedPanel.AddComponent<LevelPauseText>();
        pause.PauseTextStrings = Texts("Paused");
        pause.pauseText = Add<Text>("pauseText", game.GamePausedPanel);

        game.GameFailPanel = Make("GameFailPanel", null, false);
        LevelfailText fail = game.GameFailPanel.AddComponent<LevelfailText>();
        fail.GameManagerGPScript = game;
        fail.FailTextStrings = Texts("Out of fuel or wrecked");
        fail.failText = Add<Text>("failText", game.GameFailPanel);
        fail.skipLevelButton = Make("skipLevelButton", game.GameFailPanel);

        game.GameCompletePanel = Make("GameCompletePanel", null, false);
        PointsUpdation points = game.GameCompletePanel.AddComponent<PointsUpdation>();
        points.completeTextStrings = Texts("Well driven");
        points.winningText = Add<Text>("winningText", game.GameCompletePanel);
        // No field of GameManagerGP holds this panel; only each PlayerManager's
        // GameCompletePanelSecond refers to it.
        GameObject secondPanel = Make("GameCompletePanelSecond", null, false);

        game.LoadingPanel = Make("LoadingPanel", null, false);
        game.FaderPanel = Make("FaderPanel", null, false);
        game.settingsPanel = Make("settingsPanel", null, false);
        game.TimeRewardRewardedVideo = Make("TimeRewardRewardedVideo", null, false);
        game.HealthRewardRewardedVideo = Make("HealthRewardRewardedVideo", null, false);
        // These two active root objects are the targets for trigger commands; for example, "enter
        // Fuel" or "stay gameover 3".
        Make("FuelStation", null, true, "Fuel");
        Make("Obstacle", null, true, "gameover");

        // One start transform per level index, so StartingPositions[i] pairs with Levels[i].
        game.StartingPositions = Enumerable.Range(0, 10).Select(i => Make("StartingPositions" + i).transform).ToArray();
        for (int i = 0; i < 10; i++)
        {
            // For example, index 3 is placed at x 300 with quaternion components (0, 0.3, 0, 1).
            game.StartingPositions[i].position = new Vector3(100 * i, 0, 0);
            game.StartingPositions[i].rotation = new Quaternion(0, 0.1f * i, 0, 1);
        }

        // Five hidden buses. Each gets a PlayerManager that shares the game's Gas and brake
        // objects, health slider and both complete panels.
        game.PlayersArray = Many("PlayersArray", 5, null, false);
        foreach (GameObject bus in game.PlayersArray)
        {
            PlayerManager player = bus.AddComponent<PlayerManager>();
            player.Race = game.Gas;
            player.Brake = game.brake;
            player.HealthSlider = game.HealthSlider;
            player.GameCompletePanel = game.GameCompletePanel;
            player.GameCompletePanelSecond = secondPanel;
            // Each bus holds two hidden passengers in each of its two groups, made as children of
            // the bus.
            player.passengers = Many("passengers", 2, bus, false);
            player.passengers2 = Many("passengers2", 2, bus, false);
        }

        // All ten levels start hidden.
        game.Levels = Many("Levels", 10, null, false);
        for (int i = 0; i < 7; i++)
        {
            levelcheckpoints route = Add<levelcheckpoints>("levelcheckpoints", game.Levels[i]);
            // Points0 and Points1 are stops and Points2 is the final point tagged "levelcomplete".
            // All three start active here, and levelcheckpoints.Start hides all but Points0.
            route.Points = new[] { Stop("Points0", game.Levels[i], true), Stop("Points1", game.Levels[i], true), Make("Points2", game.Levels[i], true, "levelcomplete") };
        }
        for (int i = 7; i < 10; i++)
        {
            GameObject level = game.Levels[i];
            uperLevelChecks route = Add<uperLevelChecks>("uperLevelChecks", level);
            route.FirstPoint = Stop("FirstPoint", level, true);
            route.SecondPoint = Stop("SecondPoint", level, true);
            // The third and fourth stops start hidden, while the first two and the final point
            // start active.
            route.ThirdPoint = Stop("ThirdPoint", level, false);
            route.FourthPoint = Stop("FourthPoint", level, false);
            route.FinalPoint = Make("FinalPoint", level, true, "levelcomplete");
            route.IsFirstPoint = true;
            // Only level index 9 needs the fourth point.
            route.IsForthPointNeeded = i == 9;
            // Each group holds one passenger. Only the first group starts visible.
            route.Passengers = Many("Passengers", 1, level, true);
            route.Passengers2 = Many("Passengers2", 1, level, false);
            route.Passengers3 = Many("Passengers3", 1, level, false);
            route.Passengers4 = Many("Passengers4", 1, level, false);
        }
    }

    /// <summary>A stop tagged "StartPoint" with a passenger waiting two metres from the bus door.</summary>
    static GameObject Stop(string name, GameObject level, bool active)
    {
        // The "StartPoint" tag makes Make add a Collider, so the stop can be a trigger target.
        GameObject stop = Make(name, level, active, "StartPoint");
        passengerWalk passenger = Add<passengerWalk>("passengerWalk", stop);
        passenger.target = Make("target", stop).transform;
        passenger.transform.position = new Vector3(2, 0, 0);
        // At speed 2 with the default 0.02 s frames and timeScale 1, the passenger moves 0.04
        // units per frame, so a 2-unit walk takes 50 frames.
        passenger.speed = 2;
        return stop;
    }
}
