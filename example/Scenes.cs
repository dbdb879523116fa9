// The host's scenes: each scene of the build list made in code, as the game's scene files would
// make it, with the names, tags, children and fields that the scripts read. Art and sounds are
// blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes are built in code, object by object: Install hands Host the names and Build, and Build
/// fills in one scene from its name, setting every component field that the scripts read.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each of these nine names has a case in Build; STORE and Store differ only in case and are
    /// different scenes, and MainMenu 1 is built the same way as MainMenu.
    /// </summary>
    public static readonly string[] BuildList = { "Splash", "MainMenu", "STORE", "Store", "STATS", "GameOver", "Level 1", "Level 2", "MainMenu 1" };

    /// <summary>Hands the build list and the builder to the engine.</summary>
    public static void Install()
    {
        Host.scenes = BuildList;
        Host.build = Build;
    }

    static void Build(string scene)
    {
        // The switch is case-sensitive, and a name with no case adds nothing to the scene.
        switch (scene)
        {
            case "Splash": Splash(); break;
            case "MainMenu": case "MainMenu 1": MainMenu(); break;
            case "STORE": Garage(); break;
            case "Store": LevelSelect(); break;
            case "STATS": Results(false); break;
            case "GameOver": Results(true); break;
            case "Level 1": Level1(); break;
            case "Level 2": Level2(); break;
        }
    }

    // The music, AdMob and billing objects made here are kept across scenes.
    static void Splash()
    {
        // Only Splash and MainMenu give their camera a MultiRez.
        MainCamera().gameObject.AddComponent<MultiRez>();
        Obj("Movie").AddComponent<MoviePlay>().path = "Splash.mp4";
        // The object is tagged MainMusic, and its AudioSource holds the Theme clip before
        // MainMusic is added.
        var music = Obj("Music", null, "MainMusic");
        music.AddComponent<AudioSource>().clip = Clip("Theme");
        music.AddComponent<MainMusic>();
        // The object must stay named AdMob, because the ad script's object is looked up by that
        // name.
        Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        Obj("OpenIAB").AddComponent<InAppBtn>();
    }

    static void MainMenu()
    {
        MainCamera().gameObject.AddComponent<MultiRez>();
        var canvas = Canvas();
        // Menu holds the AudioSource, MainMenuScript and ChartBoostCall together, and every panel
        // below is a sibling under the canvas, not a child of Menu.
        var menuObject = Obj("Menu", canvas);
        menuObject.AddComponent<AudioSource>();
        var menu = menuObject.AddComponent<MainMenuScript>();
        menuObject.AddComponent<ChartBoostCall>();
        menu.click = Clip("Click");
        menu.gameid = "com.example.cargame";
        menu.QuitPanel = Obj("QuitPanel", canvas);
        menu.RateUsPanel = Obj("RateUsPanel", canvas);
        menu.scrollerTransform = Obj("Scroller", canvas).transform;
        menu.settingPanel = Obj("SettingPanel", canvas);
        Slide(menu.settingPanel);
        // The dialogue gets an Animator with no clips, and the menu's achievementDialogue field is
        // its AchievementList child, not the dialogue itself.
        var achievementDialogue = Obj("AchievementDialogue", canvas);
        achievementDialogue.AddComponent<Animator>();
        menu.achievementDialogue = Obj("AchievementList", achievementDialogue);
        menu.achievementCounterText = Label("AchievementCount", achievementDialogue);
        menu.storeInApp = Obj("StoreInApp", canvas);
        Slide(menu.storeInApp);
        // inappNumber runs 0 to 4 in button order; coins is 200, 250 and 150 for the coin packs
        // and 0 for Premium and NoAds, which are marked by isbuyAll and storeNoads instead.
        StoreButton(menu.storeInApp, "Coins200", 0, 200);
        StoreButton(menu.storeInApp, "Coins250", 1, 250);
        StoreButton(menu.storeInApp, "Coins150", 2, 150);
        StoreButton(menu.storeInApp, "Premium", 3, 0).isbuyAll = true;
        StoreButton(menu.storeInApp, "NoAds", 4, 0).storeNoads = true;
        menu.achievementBttn = Obj("AchievementButton", canvas);
        // New and Counter start inactive under the achievement button and are handed to
        // Achievement_Prefs below, and CounterText sits inside Counter.
        var newText = Inactive(Label("New", menu.achievementBttn, "New").gameObject);
        var counter = Inactive(Obj("Counter", menu.achievementBttn));
        Label("CounterText", counter);
        // One inactive particle object is shared by the menu and Achievement_Prefs.
        menu.achievementUnlockedParticles = Inactive(Obj("AchievementParticles", canvas));

        var achievements = Achievements(canvas);
        // Only this copy of the achievements gets an AudioSource and the button links; the one
        // GameOver builds gets neither.
        achievements.gameObject.AddComponent<AudioSource>();
        achievements.newTextOnAchievementBttn = newText;
        achievements.AchievmentCounterText = counter;
        achievements.achievementUnlockedParticles = menu.achievementUnlockedParticles;

        // These are two Images, one on the canvas and one in the setting panel, and ProfileImage
        // and InitializeProperties on Profile both get this same pair.
        var photo = Picture("ProfilePhoto", canvas);
        var menuPhoto = Picture("ProfileMenuPhoto", menu.settingPanel);
        var profile = Obj("Profile", canvas);
        var picker = profile.AddComponent<ProfileImage>();
        picker.maineMenuImage = photo;
        picker.profileMenuImage = menuPhoto;
        var saved = profile.AddComponent<InitializeProperties>();
        saved.profileImage = photo;
        saved.profileMenuImage = menuPhoto;
    }

    // The menu reads a panel's z as its state: the Open clip leaves it at z 1, the Close clip at z 0.
    static void Slide(GameObject panel)
    {
        var clips = panel.AddComponent<Animator>().clips;
        clips["Open"] = new Vector3(0, 0, 1);
        clips["Close"] = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// The InAppPurchased is returned so a caller can set a flag on it in the same expression.
    /// </summary>
    static InAppPurchased StoreButton(GameObject store, string name, int inappNumber, int coins)
    {
        var button = Obj(name, store);
        button.AddComponent<Button>();
        var product = button.AddComponent<InAppPurchased>();
        product.inappNumber = inappNumber;
        product.coins = coins;
        return product;
    }

    static Achievement_Prefs Achievements(GameObject canvas)
    {
        var achievements = Obj("Achievements", canvas).AddComponent<Achievement_Prefs>();
        achievements.achievement_Id = new[]
        {
            LanlaRel.achievement_champion, LanlaRel.achievement_great_challenger, LanlaRel.achievement_great_racer,
            LanlaRel.achievement_shining_champion, LanlaRel.achievement_great_champion, LanlaRel.achievement_super_client,
            LanlaRel.achievement_grand_master, LanlaRel.achievement_challenger, LanlaRel.achievement_rising_star,
            LanlaRel.achievement_pro_collector, LanlaRel.achievement_fantastic_challenger, LanlaRel.achievement_shining_star,
            LanlaRel.achievement_super_challenger, LanlaRel.achievement_review_the_game, LanlaRel.achievement_super_star,
            LanlaRel.achievement_elite_challenger, LanlaRel.achievement_super_champion,
        };
        // Range(1, 17) counts 1 to 17, so index 0 holds Popup1 and index 16 holds Popup17,
        // matching the seventeen ids; each popup starts inactive with an Image and Is_DB.
        achievements.achievementsArray = Enumerable.Range(1, 17).Select(i => Dialogue("Popup" + i, canvas)).ToArray();
        achievements.confetties = Inactive(Obj("Confetti", canvas));
        achievements.achievmentSound = Clip("Achievement");
        return achievements;
    }

    // The garage: a page a car, the cards under Char_movement's object.
    static void Garage()
    {
        MainCamera();
        var canvas = Canvas();
        var coins = Label("CoinsText", canvas);
        var scroll = Obj("ScrollView", canvas).AddComponent<ScrollSnapRect>();
        var cars = Obj("Cars", scroll.gameObject);
        // The cast holds because Obj gives Cars a RectTransform: ScrollView under the canvas got
        // one, so its child does too.
        scroll.content = (RectTransform)cars.transform;
        cars.AddComponent<AudioSource>();
        var garage = cars.AddComponent<Char_movement>();
        garage.TotalCoins = coins;
        garage.click = Clip("Click");
        // objLength equals the 13 cards made below, and ScrollSnapRect, counting content's
        // children, allows pages 0 to 12, with page 12 at anchored x -9600 at the default 800
        // width.
        garage.objLength = 13;
        garage.CAN_BUY = Dialogue("CAN_BUY", canvas);
        garage.CAN_NOT_BUY = Dialogue("CAN_NOT_BUY", canvas);
        garage.playBtn = Obj("PlayButton", canvas);
        garage.confetties = Inactive(Obj("Confetti", canvas));
        Obj("BuyAll", canvas, "Finish").AddComponent<Button>();
        var price = Label("PriceText", Obj("PricePanel", canvas));
        // The four names fix the index order, Power, Speed, Fuel and Suspension, that the card
        // loop uses for both texts and bars.
        var stats = new[] { "Power", "Speed", "Fuel", "Suspension" };
        var texts = stats.Select(s => Label(s + "Text", canvas)).ToArray();
        var bars = stats.Select(s => Picture(s + "Bar", canvas)).ToArray();
        foreach (var bar in bars)
        {
            // The bars start empty, and SliderLerpScript moves from the fill it finds; its Start
            // can get the Image because Picture added it first.
            bar.fillAmount = 0;
            bar.gameObject.AddComponent<SliderLerpScript>();
        }
        for (int i = 0; i < 13; i++)
        {
            // Each card is tagged with its index as text, 0 to 12, and its Image is added before
            // Charcter_Script.
            var card = Obj("C" + i, cars, i.ToString());
            card.AddComponent<Image>().sprite = Blank("Car" + i);
            var car = card.AddComponent<Charcter_Script>();
            car.CarPriceText = price;
            car.TotalCoins = coins;
            car.canBuyDialoge = garage.CAN_BUY;
            car.canNotBuyDialogue = garage.CAN_NOT_BUY;
            car.carPowerText = texts[0];
            car.carSpeedText = texts[1];
            car.carFuelText = texts[2];
            car.carSuspensionText = texts[3];
            car.carPowerSlider = bars[0];
            car.carSpeedSlider = bars[1];
            car.carFuelSlider = bars[2];
            car.carSuspensionSlider = bars[3];
            // The stats rise with the index: card 0 has 40, 30, 50 and 35, and card 12 has 88, 90,
            // 86 and 83; carId runs 1 to 13.
            car.carPower = 40 + 4 * i;
            car.carSpeed = 30 + 5 * i;
            car.carFuel = 50 + 3 * i;
            car.carSuspension = 35 + 4 * i;
            car.carId = i + 1;
            // Lock is always a card's first child; cards 9 and 10 then get Body and Light before
            // the two wheels, and the rest get only the wheels.
            Picture("Lock", card);
            foreach (var part in i == 9 || i == 10 ? new[] { "Body", "Light", "WheelBack", "WheelFront" } : new[] { "WheelBack", "WheelFront" })
                Picture(part, card);
        }
    }

    static void LevelSelect()
    {
        MainCamera();
        var canvas = Canvas();
        var cantUnlock = Dialogue("CantUnlock", canvas);
        var confetti = Inactive(Obj("Confetti", canvas));
        // Level 1 costs 0; each button gets its own Lock image and Price label, and all four share
        // one dialogue and one confetti object.
        int[] prices = { 0, 500, 1500, 3000 };
        for (int i = 0; i < prices.Length; i++)
        {
            var button = Obj("Level " + (i + 1), canvas);
            button.AddComponent<Button>();
            var level = button.AddComponent<LevelLockScript>();
            level.lockImage = Picture("Lock", button);
            level.priceOfLevel = prices[i];
            level.priceText = Label("Price", button);
            level.CantUnlockDialogue = cantUnlock;
            level.confetties = confetti;
        }
    }

    static void Results(bool gameOver)
    {
        MainCamera();
        var canvas = Canvas();
        var results = Obj("Results", canvas);
        var controller = results.AddComponent<GameOverSceneController>();
        // The AudioSource added to Results goes straight into the controller's audio field.
        controller.audio = results.AddComponent<AudioSource>();
        controller.click = Clip("Click");
        controller.GamePlayed = Label("GamePlayed", canvas);
        controller.TotalTime = Label("TotalTime", canvas);
        controller.BestTime = Label("BestTime", canvas);
        controller.LastTime = Label("LastTime", canvas);
        controller.LastCoins = Label("LastCoins", canvas);
        controller.BestCoins = Label("BestCoins", canvas);
        controller.TotalCoins = Label("TotalCoins", canvas);
        controller.TotalDistance = Label("TotalDistance", canvas);
        controller.BestDistance = Label("BestDistance", canvas);
        controller.LastDistance = Label("LastDistance", canvas);
        // STATS and GameOver differ only in this line.
        if (gameOver) Achievements(canvas);
    }

    static void Level1()
    {
        // Road returns the camera, the canvas and the inactive Prefabs holder, so anything made
        // under Prefabs is inactive in the hierarchy.
        var (camera, canvas, prefabs) = Road();
        var manager = Obj("HurdleManager").AddComponent<HurdleManager>();
        manager.coinText = Label("CoinText", canvas);
        manager.offset = 20;
        manager.cameraTransform = camera.transform;
        // The hurdle sits 3 below its parent, tagged hurdle and with a solid collider, so touch
        // Car Hurdle would send OnCollisionEnter2D to both objects.
        var hurdle = Obj("Hurdle", prefabs, "hurdle");
        hurdle.transform.localPosition = new Vector3(0, -3);
        hurdle.AddComponent<SpriteRenderer>();
        Collider(hurdle, false);
        hurdle.AddComponent<Destroyer>();
        hurdle.AddComponent<HurdleColliderScript>();
        manager.Hurdle = new[] { hurdle };
        manager.coin = Obj("CoinContainer", prefabs);
        // Coin is tagged coin and its collider is a trigger, so a touch sends OnTriggerEnter2D.
        var coin = Obj("Coin", manager.coin, "coin");
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<AudioSource>();
        Collider(coin, true);
        coin.AddComponent<CoinScript>().coinSound = Clip("Coin");
        var back = BackOf(camera);
        // This Destroyer is the only one in Level 1 given the manager's object.
        back.AddComponent<Destroyer>().hurdleManager = manager.gameObject;
        Obj("Timer").AddComponent<Timer>();
    }

    // Pooled hurdles: each holds its collider two levels down and its coins under child 1.
    static void Level2()
    {
        var (camera, canvas, prefabs) = Road();
        // Level 2 uses HurdleManager_RestlessBall, and its BackCollider gets a BackCollider
        // component instead of a Destroyer.
        var manager = Obj("HurdleManager").AddComponent<HurdleManager_RestlessBall>();
        manager.coinText = Label("CoinText", canvas);
        manager.HurdleParent = Obj("Hurdles");
        var ball = Obj("Ball", prefabs);
        ball.AddComponent<HurdleAnimScript>();
        var body = Obj("Body", ball);
        body.AddComponent<SpriteRenderer>();
        // Ball's children are Body, child 0, and Coins, child 1, and the hurdle tag and solid
        // collider are on BallCollider under Body.
        var hurdle = Obj("BallCollider", body, "hurdle");
        Collider(hurdle, false);
        hurdle.AddComponent<Destroyer>();
        var coins = Obj("Coins", ball);
        coins.AddComponent<SpriteRenderer>();
        // Three untagged trigger coins sit at local x 0, 1 and 2, 2 above Coins.
        for (int i = 0; i < 3; i++)
        {
            var coin = Obj("BallCoin", coins);
            coin.transform.localPosition = new Vector3(i, 2);
            coin.AddComponent<SpriteRenderer>();
            Collider(coin, true);
        }
        manager.HurdlePrefab = new[] { ball };
        BackOf(camera).AddComponent<BackCollider>().hurdleManager = manager;
    }

    // What both levels have: the camera on the car, the car, its fuel and the ground below.
    static (GameObject camera, GameObject canvas, GameObject prefabs) Road()
    {
        var camera = MainCamera().gameObject;
        var car = Obj("Car", null, "car");
        // The car moves maxSpeed units a second along x, 5 here, and its solid collider meets
        // hurdles as collisions and coins and fuel as triggers.
        car.AddComponent<SimpleControlVehicle>().maxSpeed = 5;
        car.AddComponent<Destroyer>();
        car.AddComponent<CarDestroy>();
        Collider(car, false);
        car.AddComponent<AudioSource>().clip = Clip("Engine");
        // carPosition and fuelSystem, both read by cameraMovement.Start, are filled here during
        // the build.
        var run = camera.AddComponent<cameraMovement>();
        run.carPosition = car.transform;
        camera.AddComponent<CameraControl>().target = car.transform;
        var canvas = Canvas();
        var prefabs = Inactive(Obj("Prefabs"));
        run.fuelSystem = Obj("Fuel").AddComponent<FuelSystemScript>();
        run.fuelSystem.fuelText = Label("FuelText", canvas);
        run.fuelSystem.fuelSliderBar = Picture("FuelBar", canvas).gameObject;
        // The fuel can is tagged fuel, the tag SimpleControlVehicle checks, and it has a trigger
        // collider under the inactive Prefabs.
        run.fuelSystem.fuelObject = Obj("FuelCan", prefabs, "fuel");
        Collider(run.fuelSystem.fuelObject, true);
        var bottom = Obj("BottomCollider", camera);
        // The bottom collider moves with the camera, 6 below it, and local z 10 puts it at world z
        // 0 against the camera's -10.
        bottom.transform.localPosition = new Vector3(0, -6, 10);
        Collider(bottom, false);
        bottom.AddComponent<Destroyer>();
        return (camera, canvas, prefabs);
    }

    static GameObject BackOf(GameObject camera)
    {
        var back = Obj("BackCollider", camera);
        back.transform.localPosition = new Vector3(-12, 0, 10);
        Collider(back, true);
        return back;
    }

    static Camera MainCamera()
    {
        // Every scene's camera is tagged MainCamera and sits at z -10.
        var camera = Obj("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        return camera.AddComponent<Camera>();
    }

    static GameObject Canvas()
    {
        var canvas = Obj("Canvas");
        // Because the canvas has a RectTransform, Obj gives one to each UI child, all the way down
        // the chain.
        canvas.AddComponent<RectTransform>();
        return canvas;
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var made = new GameObject(name);
        if (tag != null) made.tag = tag;
        if (parent != null) made.transform.SetParent(parent.transform);
        // Only a child of a RectTransform gets one, so UI objects show no world position in Show,
        // while objects such as Fuel or Car do.
        if (parent != null && parent.transform is RectTransform) made.AddComponent<RectTransform>();
        return made;
    }

    static GameObject Inactive(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    static GameObject Dialogue(string name, GameObject parent)
    {
        var dialogue = Obj(name, parent);
        dialogue.AddComponent<Image>();
        // Every dialogue has an Image and Is_DB and starts inactive.
        dialogue.AddComponent<Is_DB>();
        return Inactive(dialogue);
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

    static Collider2D Collider(GameObject owner, bool trigger)
    {
        var collider = owner.AddComponent<Collider2D>();
        collider.isTrigger = trigger;
        return collider;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Sprite Blank(string name)
    {
        // The sprite uses a 1x1 texture, and it is named so that Show prints the name instead of
        // 1x1.
        var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2());
        sprite.name = name;
        return sprite;
    }
}
