// The game's ten scenes, built in code in place of the project's scene files: the objects that the scripts find
// by name or tag, their fields wired as the scripts expect, and blank placeholder art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each level differs only in enemy count and chase distance. For example, "ChaseIt Two Enemies
    /// Level 4" builds 2 enemies with distance 80. "upgradescene" builds no objects.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("splash", Splash);
        Engine.AddScene("mainmenu", MainMenu);
        Engine.AddScene("ChaseIt", () => Level(1, 100));
        Engine.AddScene("ChaseIt Two Enemies", () => Level(2, 100));
        Engine.AddScene("ChaseIt Single Enemy Fast Motion", () => Level(1, 60));
        Engine.AddScene("ChaseIt Two Enemies Level 4", () => Level(2, 80));
        Engine.AddScene("missions", MissionSelect);
        Engine.AddScene("upgradescene", () => { });
        Engine.AddScene("store2", Hangar);
        Engine.AddScene("store", OldStore);
    }

    /// <summary>
    /// The tag is set first, then the parent, then the active state. SetParent with
    /// worldPositionStays false keeps any later localPosition relative to the parent. SetActive
    /// comes last, so an inactive object is created and then switched off.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sets the local position and returns the same object, so a call can wrap Obj and keep
    /// chaining.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// A child object carrying a Text component, with its initial text.
    /// </summary>
    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Creates an object with an Image and a Button and returns the Button. Callers that need the
    /// object use .gameObject.
    /// </summary>
    static Button Btn(string name, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Placeholder assets carry only a name, so Host's Describe prints, for example, "sprite
    /// health_full".
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }
    static Texture Tex(string name) { return new Texture { name = name }; }
    static AudioClip Sound(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// The MainCamera tag lets Camera.main find this camera, and followMouse depends on
    /// Camera.main.
    /// </summary>
    static GameObject MainCamera()
    {
        GameObject cam = Obj("Main Camera", null, true, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        return cam;
    }

    /// <summary>
    /// The screen is active only in the splash scene. The separate SliderMgr object holds the
    /// screen, so sliderMgr.enableSlider(index) stores the level index and switches the screen on.
    /// </summary>
    static void LoadingScreen(bool splash)
    {
        GameObject screen = Obj("LoadingScreen", null, splash);
        SplashManager loader = screen.AddComponent<SplashManager>();
        loader.is_splashScene = splash;
        loader.loadingText = Label("LoadingText", screen, "Loading.");
        loader.loadingSlider = Obj("LoadingSlider", screen).AddComponent<Slider>();
        Obj("SliderMgr").AddComponent<sliderMgr>().slider = screen;
    }

    /// <summary>
    /// Product ids for each purchase. The dollars label passed in is the same Text the scene shows
    /// as its cash.
    /// </summary>
    static void Shop(Text dollars)
    {
        InappPurchases shop = Obj("InappPurchases").AddComponent<InappPurchases>();
        shop.purchase_cash = "cash_50000";
        shop.purchase_cash_bundle1 = "cash_150000";
        shop.purchase_cash_bundle2 = "cash_250000";
        shop.purchase_missile3 = "missiles_3";
        shop.purchase_missile5 = "missiles_5";
        shop.purchase_missile10 = "missiles_10";
        shop.purchase_speed_booster = "speed_booster";
        shop.dollars = dollars;
    }

    /// <summary>
    /// Launcher and booster default to null; only Level passes real ones.
    /// </summary>
    static void Videos(WeaponLauncher launcher = null, SpeedBooster booster = null)
    {
        unity_video video = Obj("UnityVideo").AddComponent<unity_video>();
        video.WeaponLauncher_obj = launcher;
        video.SpeedBooster_obj = booster;
        Obj("HeyzapVideo").AddComponent<HezapIncentivizedAD>();
    }

    static void Splash()
    {
        MainCamera();
        GameObject ads = Obj("Ads");
        ads.AddComponent<ADSinitializer2>();
        ads.AddComponent<MediationADS>();
        LoadingScreen(true);
    }

    /// <summary>
    /// Menu helicopters start inactive, float without gravity and have HeliController's menu-rotate
    /// settings. The Rotor child spins each frame unless SimpleRotation.shouldStop is set.
    /// </summary>
    static GameObject MenuHeli(string name)
    {
        GameObject heli = Obj(name, null, false);
        heli.AddComponent<Rigidbody>().useGravity = false;
        HeliController spin = heli.AddComponent<HeliController>();
        spin.MenuRotate = true;
        spin.rotSpeedeForMenu = 0.5f;
        spin.LowerY = -100;
        spin.UpperY = 100;
        Obj("Rotor", heli).AddComponent<SimpleRotation>();
        return heli;
    }

    /// <summary>
    /// The five helicopter objects use the same names as in the hangar: Gunship, Tiger, Cobra,
    /// havoc and mi17showcase.
    /// </summary>
    static void MainMenu()
    {
        MainCamera();
        GameObject music = Obj("Background Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<soundController>();
        GameObject canvas = Obj("Canvas");
        MainMenuController menu = Obj("MainMenu").AddComponent<MainMenuController>();
        menu.Appache = MenuHeli("Gunship");
        menu.Tiger = MenuHeli("Tiger");
        menu.Cobra = MenuHeli("Cobra");
        menu.Havoc = MenuHeli("havoc");
        menu.Mi17 = MenuHeli("mi17showcase");
        menu.dollars = Label("Cash", canvas);
        menu.Menu = Obj("Menu", canvas);
        menu.Menu.AddComponent<CallSelectedAd>().action = CallSelectedAd.PerformThis.CallMeditiationAndBanner;
        menu.nextButton = Btn("Next", menu.Menu).gameObject;
        menu.PreviousButton = Btn("Previous", menu.Menu).gameObject;
        // Settings, quit, video and cash dialogs all start inactive.
        menu.SettingDialauge = Obj("Settings", canvas, false);
        menu.soundButton = Btn("Sound", menu.SettingDialauge);
        menu.calliberationButton = Btn("Calliberation", menu.SettingDialauge);
        menu.quitdialog = Obj("QuitDialog", canvas, false);
        menu.Videodialog = Obj("VideoDialog", canvas, false);
        menu.inappCashDialauge = Obj("CashDialog", canvas, false);
        menu.S_on = Art("sound_on");
        menu.S_off = Art("sound_off");
        menu.click = Sound("click");
        LoadingScreen(false);
        Shop(menu.dollars);
        Videos();
    }

    /// <summary>
    /// An ammocontroller with its price is added only when price &gt; 0, so the turret's Shell
    /// (price 0) has none. Engine.Prefab is called after every component is added.
    /// </summary>
    static GameObject Projectile(string name, int price, GameObject splash)
    {
        GameObject shot = Obj(name);
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<SphereCollider>().radius = 0.5f;
        if (price > 0)
            shot.AddComponent<ammocontroller>().ammoPrice = price;
        shot.AddComponent<WaterCollision>().Effect = splash;
        Engine.Prefab(shot);
        return shot;
    }

    /// <summary>
    /// Builds one chase level: HUD, player helicopter with weapons, enemies, waypoints, world
    /// colliders, turret, carrier and pause wiring.
    /// </summary>
    static void Level(int enemies, float chaseDistance)
    {
        Obj("Background Music").AddComponent<AudioSource>();
        GameObject splash = Obj("Splash");
        Engine.Prefab(splash);
        GameObject jet = Obj("F16");
        jet.AddComponent<FlightSystem>().Speed = 120;
        Engine.Prefab(jet);

        GameObject canvas = Obj("Canvas");
        GameObject topBar = Obj("TopBar", canvas);
        HealthController health = Obj("Health", topBar).AddComponent<HealthController>();
        // Ten health segments, I1 to I10, all starting on the health_full sprite. The health_empty
        // sprite is kept in Empty.
        Image[] segment = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            segment[i] = Obj("I" + (i + 1), health.gameObject).AddComponent<Image>();
            segment[i].sprite = Art("health_full");
        }
        health.I1 = segment[0]; health.I2 = segment[1]; health.I3 = segment[2]; health.I4 = segment[3]; health.I5 = segment[4];
        health.I6 = segment[5]; health.I7 = segment[6]; health.I8 = segment[7]; health.I9 = segment[8]; health.I10 = segment[9];
        health.Empty = Art("health_empty");
        health.dollars = Label("Cash", topBar);
        health.CalliberateButton = Btn("CalliberateButton", topBar).gameObject;
        Text counter = Label("TargetCounter", topBar);
        Text ammo = Label("AmmoText", topBar);
        GameObject controls = Obj("PlayControls", canvas);
        Slider missiles = Obj("MissileSlider", controls).AddComponent<Slider>();
        SpeedBooster booster = Obj("Boost", controls).AddComponent<SpeedBooster>();
        GameObject crosshairUI = Obj("CrosshairUI", canvas);
        GameObject lifeBar = Obj("EnemyLifeBar", canvas, false);
        lifeBar.AddComponent<followMouse>();

        // The player starts at height 100, inside the HeliController limits of 30 to 300.
        GameObject player = At(Obj("Player", null, true, "Player"), 0, 100, 0);
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<SphereCollider>().radius = 4;
        HeliController heli = player.AddComponent<HeliController>();
        heli.UpperY = 300;
        heli.LowerY = 30;
        heli.speedmin = 40;
        heli.speedmax = 80;
        heli.Forward = Tex("forward");
        heli.Back = Tex("back");
        heli.Blockage = Tex("blockage");
        // The player's HP is 600, twice each enemy's 300.
        player.AddComponent<DamageManager>().HP = 600;
        player.AddComponent<RadarSystem>();
        player.AddComponent<AmmoUsedCost>();
        // The same chase distance goes on the player and on every enemy.
        player.AddComponent<DistanceManager>().distance = chaseDistance;
        player.AddComponent<SetHeliSpecs>();
        At(Obj("Camhelper", player, true, "Camhelper"), 0, 5, 0);
        Obj("Rotor", player, true, "RotorBlur").AddComponent<SimpleRotation>();
        TigerRotorRotation tail = At(Obj("TailRotor", player), 0, 2, -10).AddComponent<TigerRotorRotation>();
        tail.speed = 900;
        tail.x = true;
        GameObject cam = MainCamera();
        cam.AddComponent<SmoothFollowBB>().distance = 30;
        GameObject view = Obj("View", cam);
        view.AddComponent<CamController>();
        // The crosshair sits 110 units ahead of the view and is turned 180 degrees about y.
        GameObject crosshair = At(Obj("Crosshair", view), 0, 0, 110);
        crosshair.transform.localRotation = Quaternion.Euler(0, 180, 0);
        crosshair.AddComponent<Renderer>();
        WeaponLauncher launcher = At(Obj("MissileLauncher", player), 0, -3, 2).AddComponent<WeaponLauncher>();
        // Projectile prices: Missile 500, Rocket 100, Bullet 10, Shell 0.
        launcher.Missile = Projectile("Missile", 500, splash);
        launcher.MissileSlider = missiles;
        GameObject pod = At(Obj("RocketPod", player), 0, -2, 3);
        pod.AddComponent<AudioSource>();
        FireControllerASM rockets = pod.AddComponent<FireControllerASM>();
        rockets.showLifeBaar = true;
        rockets.enemyLifeBar = lifeBar;
        rockets.amoText = ammo;
        rockets.mesileLauncher = launcher;
        rockets.Crosshair = crosshair.transform;
        rockets.bullet = Projectile("Rocket", 100, splash);
        rockets.FireForce = 40;
        rockets.Fire = Tex("fire");
        rockets.FireRocket = Tex("fire_rocket");
        rockets.guiSkin = new GUISkin { name = "HUD" };
        rockets.Rightlauncher = At(Obj("RightLauncher", pod), 2, 0, 0).transform;
        rockets.Leftlauncher = At(Obj("LeftLauncher", pod), -2, 0, 0).transform;
        GameObject gun = At(Obj("Gun", player), 0, -2, 5);
        gun.AddComponent<AudioSource>();
        FireControllerBullet gunner = gun.AddComponent<FireControllerBullet>();
        gunner.Crosshair = crosshair.transform;
        gunner.bullet = Projectile("Bullet", 10, splash);
        gunner.FireForce = 60;
        gunner.Fire = Tex("fire");

        // The rear camera follows the player at distance 40.
        SmoothFollowBB1 rear = Obj("RearCamera").AddComponent<SmoothFollowBB1>();
        rear.target = player.transform;
        rear.distance = 40;

        // Holds the first enemy's FlightSystem; only that enemy is tied to the waypoints.
        FlightSystem leader = null;
        for (int i = 0; i < enemies; i++)
        {
            // Enemies are centred on x and staggered in depth. With 2 enemies they sit at x -40
            // and 40, z 250 and 310. With 1 enemy it sits at x 0, z 250. All are at y 110.
            GameObject enemy = At(Obj("Enemy" + (i + 1), null, true, "cub"), i * 80 - 40 * (enemies - 1), 110, 250 + 60 * i);
            enemy.AddComponent<Rigidbody>().useGravity = false;
            enemy.AddComponent<SphereCollider>().radius = 5;
            enemy.AddComponent<DamageManager>().HP = 300;
            FlightSystem flight = enemy.AddComponent<FlightSystem>();
            // FlightSystem, FlightOnHit and AIController start disabled. HeliActivation is given
            // an activation distance of 400.
            flight.enabled = false;
            enemy.AddComponent<RotationClamp>();
            enemy.AddComponent<FlightOnHit>().enabled = false;
            enemy.AddComponent<AIController>().enabled = false;
            enemy.AddComponent<HeliActivation>().ActivationDistance = 400;
            DistanceManager chase = enemy.AddComponent<DistanceManager>();
            chase.distance = chaseDistance;
            chase.shouldWait = true;
            // The LifeBarTarget child is tagged EnemyLifeBar and has a radius-12 collider, wider
            // than the enemy's own radius of 5.
            Obj("LifeBarTarget", enemy, true, "EnemyLifeBar").AddComponent<SphereCollider>().radius = 12;
            leader = leader ?? flight;
        }
        // Waypoint1 at z 800 links to Waypoint2 at (200, 120, 1500) and drives the leader's
        // transform and flight.
        GoThere waypoint = At(Obj("Waypoint1"), 0, 110, 800).AddComponent<GoThere>();
        waypoint.next = At(Obj("Waypoint2"), 200, 120, 1500).transform;
        waypoint.enemy = leader.transform;
        waypoint.flightSystem = leader;

        // The sea box is 100 tall and centred at y -50, so its top is at y 0. The barrier at z
        // 3000 is 4000 wide and spans y -50 to 350.
        At(Obj("Sea", null, true, "water"), 0, -50, 0).AddComponent<BoxCollider>().size = new Vector3(20000, 100, 20000);
        At(Obj("Barrier", null, true, "Barrier"), 0, 150, 3000).AddComponent<BoxCollider>().size = new Vector3(4000, 400, 10);
        // The turret has range 600 and delay 3. It fires Shells from its TurretGun, and its Radar
        // child points at the player.
        GameObject turret = At(Obj("Turret"), 150, 20, 900);
        turret.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        Turretfire turretFire = turret.AddComponent<Turretfire>();
        turretFire.Range = 600;
        turretFire.delay = 3;
        turretFire.weapon = Obj("TurretGun", turret).AddComponent<WeaponLauncher>();
        turretFire.weapon.Missile = Projectile("Shell", 0, splash);
        Obj("Radar", turret).AddComponent<PointTheTarget>().target = player;
        GameObject carrier = At(Obj("Carrier"), -300, 5, 1200);
        // The carrier gets the F16 prefab (Speed 120) and a quantity of 3.
        jetsInstantiation jets = carrier.AddComponent<jetsInstantiation>();
        jets.F16 = jet;
        jets.carrier = carrier;
        jets.Quantity = 3;
        Obj("Fuel").AddComponent<fuelControler>().t1 = 600;

        // The Plane object holds the pause, game-over and mission-complete wiring. Every dialog
        // starts inactive; only the MoreLevels label is active.
        GameObject plane = Obj("Plane");
        Pause pause = plane.AddComponent<Pause>();
        pause.crossiar = crosshairUI;
        pause.TopBar = topBar;
        pause.playControls = controls;
        pause.PauseMenu = Obj("PauseMenu", canvas, false);
        pause.PauseMenu.AddComponent<CallSelectedAd>().action = CallSelectedAd.PerformThis.CallBanner;
        pause.PauseTip = Label("PauseTip", pause.PauseMenu);
        pause.GameOverDialog = Obj("GameOverDialog", canvas, false);
        pause.gameOverTip = Label("GameOverTip", pause.GameOverDialog);
        pause.MissionCompdialog = Obj("MissionCompleteDialog", canvas, false);
        pause.PreviousCashText = Label("PreviousCash", pause.MissionCompdialog);
        pause.DestructionCashText = Label("DestructionCash", pause.MissionCompdialog);
        pause.AmmoUsedText = Label("AmmoUsed", pause.MissionCompdialog);
        pause.MissionRewardText = Label("MissionReward", pause.MissionCompdialog);
        pause.TotalCashText = Label("TotalCash", pause.MissionCompdialog);
        pause.inappCashDialog = Obj("CashDialog", canvas, false);
        pause.videoBoostDialog = Obj("VideoBoostDialog", canvas, false);
        pause.missedImage = Obj("MissedImage", canvas, false);
        pause.more_levels_comming = Label("MoreLevels", canvas).gameObject;
        pause.click = Sound("click");
        pause.play_destroyTheTarget = Sound("destroy_the_target");
        pause.play_missionComplete = Sound("mission_complete");
        pause.play_missionFailed = Sound("mission_failed");
        // The TargetCounter label from the top bar goes to MissionCompleteController.
        plane.AddComponent<MissionCompleteController>().Targetcounter = counter;
        PurchaseDialogs dialogs = plane.AddComponent<PurchaseDialogs>();
        dialogs.boostPurchaseDialog = Obj("BoostDialog", canvas, false);
        dialogs.missilePurchaseDialog = Obj("MissileDialog", canvas, false);

        LoadingScreen(false);
        // The shop shares the top bar's cash label. Only levels hand the launcher and booster to
        // the video objects.
        Shop(health.dollars);
        Videos(launcher, booster);
    }

    /// <summary>
    /// Lock2 to Lock4 all start active on the mission panel.
    /// </summary>
    static void MissionSelect()
    {
        MainCamera();
        GameObject canvas = Obj("Canvas");
        Missions missions = Obj("Missions").AddComponent<Missions>();
        missions.panel = Obj("Panel", canvas);
        missions.Lock2 = Obj("Lock2", missions.panel);
        missions.Lock3 = Obj("Lock3", missions.panel);
        missions.Lock4 = Obj("Lock4", missions.panel);
        missions.Loadingtext = Label("LoadingText", canvas);
        missions.LoadingBar = Obj("LoadingBar", canvas).AddComponent<Image>();
        missions.video_panel = Obj("VideoPanel", canvas, false);
        missions.click = Sound("click");
        LoadingScreen(false);
        Videos();
    }

    /// <summary>
    /// Showcase helicopters start inactive and carry Rotate.
    /// </summary>
    static GameObject ShowHeli(string name)
    {
        GameObject heli = Obj(name, null, false);
        heli.AddComponent<Rotate>();
        return heli;
    }

    /// <summary>
    /// The camera gets MoveTowards aimed at CamPoint at (0, 5, -20).
    /// </summary>
    static void Hangar()
    {
        MainCamera().AddComponent<MoveTowards>().target = At(Obj("CamPoint"), 0, 5, -20).transform;
        GameObject probe = Obj("Reflection Probe");
        probe.AddComponent<ReflectionProbe>();
        probe.AddComponent<RealtimeReflection>();
        GameObject canvas = Obj("Canvas");
        StoreController2 hangar = Obj("Hangar").AddComponent<StoreController2>();
        hangar.showAds = true;
        hangar.panel = Obj("Panel", canvas);
        hangar.text = Label("Message", canvas);
        hangar.DollarText = Label("Cash", canvas);
        hangar.PriceTag = Obj("PriceTag", hangar.panel);
        hangar.Price = Label("Price", hangar.PriceTag, "Price: ");
        hangar.Appache = ShowHeli("Gunship");
        hangar.Tiger = ShowHeli("Tiger");
        hangar.Cobra = ShowHeli("Cobra");
        hangar.Havoc = ShowHeli("havoc");
        hangar.Mi17 = ShowHeli("mi17showcase");
        ShowHeli("Prototype");
        hangar.Life = Label("Life", hangar.panel);
        hangar.Speed = Label("Speed", hangar.panel);
        hangar.MissileCpacity = Label("Missiles", hangar.panel);
        hangar.purchse = Btn("Enter", hangar.panel);
        hangar.play = Art("play");
        hangar.Purchs = Art("buy");
        // The Upgrade button starts inactive. Label has no active parameter, so UpgradeHint is
        // created active and then switched off before TextActivation receives it.
        hangar.Upgrade = Btn("Upgrade", hangar.panel, false);
        GameObject hint = Label("UpgradeHint", hangar.panel, "Upgrade armour, speed and missiles").gameObject;
        hint.SetActive(false);
        hangar.Upgrade.gameObject.AddComponent<TextActivation>().Description = hint;
        hangar.CommingSoon = Obj("ComingSoon", hangar.panel, false);
        hangar.RateUs = Obj("RateUs", canvas, false);
        hangar.Videodialog = Obj("VideoDialog", canvas, false);
        hangar.inappCashDialog = Obj("CashDialog", canvas, false);
        hangar.click = Sound("click");
        LoadingScreen(false);
        Shop(hangar.DollarText);
        Videos();
    }

    /// <summary>
    /// There is no canvas: labels are root objects. Only Gunship is active and tagged Player;
    /// Tiger, Cobra and havoc start inactive.
    /// </summary>
    static void OldStore()
    {
        MainCamera();
        StoreController store = Obj("Store").AddComponent<StoreController>();
        store.text = Label("Message");
        store.DollarText = Label("Cash");
        store.Price = Label("Price", null, "Price: ");
        Obj("Gunship", null, true, "Player");
        Obj("Tiger", null, false);
        Obj("Cobra", null, false);
        Obj("havoc", null, false);
        Obj("Back").AddComponent<Reset>();
    }
}
