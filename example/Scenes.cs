/*
 * Builds each scene of the game in code. Register maps every scene name to a builder, and the
 * engine runs that builder when the scene is loaded. The builders create objects with Make and the
 * Label, MakeImage and MakeButton helpers, add the game's components and set their fields as an
 * inspector would. While a builder runs, Awake and OnEnable of the added scripts wait until it has
 * finished, so every field set after AddComponent is in place when the scripts wake. Level holds
 * what GameScene and BigLevelScene share, and Overlay holds what the worlds and levels scenes
 * share.
 */
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, as the editor's scene files would hold them: the objects with the game's components
/// and the fields set as in the inspector. Buttons are named as on screen; their On Click calls go
/// to the object that holds the script (see the README's commands).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Preload", Preload);
        Engine.AddScene("StartScene", StartScene);
        Engine.AddScene("WorldsScene", WorldsScene);
        Engine.AddScene("LevelsScene", LevelsScene);
        // UnderwaterLevelsScene uses the same builder, so its objects are identical; LevelsUI
        // chooses the underwater data through GameController.curWorld.
        Engine.AddScene("UnderwaterLevelsScene", LevelsScene);
        Engine.AddScene("GameScene", GameScene);
        Engine.AddScene("BigLevelScene", BigLevelScene);
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates with z 0. The load
    /// wakes only components whose object is active in the hierarchy, so nothing under an object
    /// made inactive here wakes with the scene.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Labels made with localized false get no LocalizationText; the scenes use this for texts that
    /// start empty or hold numbers and prices.
    /// </summary>
    private static Text Label(string name, GameObject parent, string text, bool localized = true)
    {
        GameObject go = Make(name, parent);
        Text label = go.AddComponent<Text>();
        label.text = text;
        if (localized) go.AddComponent<LocalizationText>();
        return label;
    }

    /// <summary>
    /// The image is white with the given alpha. Alpha 0 makes it start invisible, and Host's show
    /// prints the alpha only when it isn't 1.
    /// </summary>
    private static Image MakeImage(string name, GameObject parent, float alpha = 1f)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        image.color = new Color(1f, 1f, 1f, alpha);
        return image;
    }

    /// <summary>
    /// Image and Button share one object, and the label, if any, is a child named Text. In show, a
    /// button is its own line with [on] or [off], and its label is the line below, indented one
    /// more step.
    /// </summary>
    private static Button MakeButton(string name, GameObject parent, string label = null, bool localized = true)
    {
        GameObject go = MakeImage(name, parent).gameObject;
        Button button = go.AddComponent<Button>();
        if (label != null) Label("Text", go, label, localized);
        return button;
    }

    private static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    private static AudioSource Audio(string name, GameObject parent, AudioClip clip)
    {
        AudioSource source = Make(name, parent).AddComponent<AudioSource>();
        source.clip = clip;
        return source;
    }

    /// <summary>The first scene of the build: the managers that live through every scene.</summary>
    private static void Preload()
    {
        // All managers sit on one root object, on which InAppBilling's Awake calls
        // DontDestroyOnLoad.
        GameObject managers = Make("Managers");
        // Empty: the system's language is used.
        managers.AddComponent<Localizator>().language = string.Empty;
        SoundManager sound = managers.AddComponent<SoundManager>();
        sound.music = new[] { Audio("Music1", managers, Clip("Track1", 95f)), Audio("Music2", managers, Clip("Track2", 120f)) };
        // The Sounds source gets no clip of its own.
        sound.sound = Audio("Sounds", managers, null);
        sound.truckMove = Audio("TruckSound", managers, Clip("Engine", 2f));
        // Of the sources made here, only the engine sound loops.
        sound.truckMove.loop = true;
        sound._buttonClick = Clip("Click", 0.2f);
        sound._newStar = Clip("NewStar", 0.6f);
        sound._win = Clip("Win", 2f);
        managers.AddComponent<InAppBilling>();
    }

    private static void StartScene()
    {
        GameObject canvas = Make("Canvas");
        GameObject title = Make("Title", canvas);
        title.AddComponent<Text>();
        title.AddComponent<LocalizedText>().localizedKey = "Title";
        StartMenuUI menu = Make("StartMenu", canvas).AddComponent<StartMenuUI>();
        // Play, Twitter, Credits and No ads are reached only by name; StartMenuUI is handed just
        // the Music, Sound and Review buttons.
        MakeButton("Play", canvas, "Play");
        menu.buttonMusik = MakeButton("Music", canvas, "Music");
        menu.buttonSound = MakeButton("Sound", canvas, "Sound");
        menu.buttonReview = MakeButton("Review", canvas, "Rate us").gameObject;
        MakeButton("Twitter", canvas, "Twitter");
        MakeButton("Credits", canvas, "Credits");
        MakeButton("NoAds", canvas, "No ads");
        // Inactive at load, so nothing under the credits dialog wakes until it is activated; the
        // same holds for RateDialog below.
        menu.creditsDialog = Make("CreditsDialog", canvas, active: false);
        Label("Text", menu.creditsDialog, "Credits text");
        MakeButton("Close", menu.creditsDialog, "Close");
        SocialShare social = Make("Social", canvas).AddComponent<SocialShare>();
        social.rateDialog = Make("RateDialog", canvas, active: false);
        Label("Text", social.rateDialog, "Do you like the game?");
        MakeButton("Rate", social.rateDialog, "Rate");
        MakeButton("Later", social.rateDialog, "Later");
        // ScreenSize is a component on an object of the same name, next to its own Text.
        GameObject screenSize = Make("ScreenSize", canvas);
        screenSize.AddComponent<Text>();
        screenSize.AddComponent<ScreenSize>();
        // The demo truck is built at (0, -3) with its wheels, and TruckDemoMove is added to its
        // root object.
        MakeTruck("DemoTruck", 0f, -3f).gameObject.AddComponent<TruckDemoMove>();
    }

    private static void WorldsScene()
    {
        GameObject canvas = Make("Canvas");
        WorldsSceneUI worlds = Make("Worlds", canvas).AddComponent<WorldsSceneUI>();
        MakeButton("Simple", canvas, "Simple world");
        MakeButton("Underwater", canvas, "Underwater world");
        worlds.uwLockIco = MakeImage("UnderwaterLock", canvas).gameObject;
        worlds.uwKeyIco = MakeImage("UnderwaterKey", canvas).gameObject;
        // The underwater fade icon starts at half alpha, which show prints as alpha 0.5.
        worlds.uwFadekIco = MakeImage("UnderwaterFade", canvas, 0.5f).gameObject;
        worlds.noAdsIco = MakeImage("NoAdsIco", canvas).gameObject;
        // Both star views take their world, but only the underwater one is kept in a field of
        // WorldsSceneUI.
        StarsView("GroundStars", canvas, LevelsWorlds.simple);
        worlds.waterStarView = StarsView("UnderwaterStars", canvas, LevelsWorlds.underwater);
        worlds.buttonShop = MakeButton("Shop", canvas, "Shop");
        // The shop button starts disabled and shows as [off].
        worlds.buttonShop.interactable = false;
        MakeButton("Back", canvas, "Back");
        // These three labels start empty and unlocalized, and each script is added to the label's
        // own object.
        Label("StarsMsg", canvas, "", false).gameObject.AddComponent<StarsCountMsg>();
        Label("NoGoldMsg", canvas, "", false).gameObject.AddComponent<NoGoldsStarsMessage>();
        Label("ShopPrice", canvas, "", false).gameObject.AddComponent<ShowPrice>().indx = 1;
        GoldStars(canvas);
        Overlay(canvas);
    }

    private static GameObject StarsView(string name, GameObject parent, LevelsWorlds world)
    {
        GameObject view = Make(name, parent);
        view.AddComponent<StarsCountShow>().world = world;
        Label("Count", view, "", false);
        return view;
    }

    private static void GoldStars(GameObject canvas)
    {
        GameObject gold = Make("GoldStars", canvas);
        gold.AddComponent<GoldenStarsShow>();
        Label("Count", gold, "", false);
    }

    /// <summary>The purchase overlay: its dialog and the shop.</summary>
    private static void Overlay(GameObject canvas)
    {
        GameObject overlay = Make("Overlay", canvas);
        // A fully transparent black background with raycastTarget off neither shows nor catches
        // pointer events until it is changed.
        Image background = overlay.AddComponent<Image>();
        background.color = new Color(0f, 0f, 0f, 0f);
        background.raycastTarget = false;
        PurchaseUI purchase = overlay.AddComponent<PurchaseUI>();

        // Dialog and ShopPanel start inactive, so DialogMessageUI and ShopDialog wake only once
        // their objects are activated.
        GameObject dialog = Make("Dialog", overlay, active: false);
        purchase.dialog = dialog.AddComponent<DialogMessageUI>();
        purchase.dialog.dialogText = Label("DialogText", dialog, "", false);
        // The Gray and Blue buttons get empty, unlocalized labels, and their Text components are
        // handed to the dialog.
        purchase.dialog.buttonGrayText = Label("Text", MakeButton("Gray", dialog).gameObject, "", false);
        purchase.dialog.buttonBlueText = Label("Text", MakeButton("Blue", dialog).gameObject, "", false);
        MakeButton("Exit", dialog);

        purchase.shop = Make("ShopPanel", overlay, active: false);
        ShopDialog shop = purchase.shop.AddComponent<ShopDialog>();
        // The labels follow the pack order of InAppBilling, where pack 0 removes the ads and the
        // others add Gold Stars.
        string[] products = { "No ads", "10 Gold Stars", "25 Gold Stars", "50 Gold Stars", "100 Gold Stars" };
        shop.shopButtons = new Button[products.Length];
        for (int i = 0; i < products.Length; i++)
        {
            // Each pack gets its own PackN object holding its label and its BuyN button, which
            // becomes shopButtons[N].
            GameObject pack = Make("Pack" + i, purchase.shop);
            Label("Label", pack, products[i], false);
            shop.shopButtons[i] = MakeButton("Buy" + i, pack, "Buy", false);
        }
        shop.restore = MakeButton("Restore", purchase.shop, "Restore purchases");
        MakeButton("Ok", purchase.shop, "Ok");
        MakeButton("Exit", purchase.shop);
    }

    /// <summary>The grid of both worlds: three pages of four levels.</summary>
    private static void LevelsScene()
    {
        GameObject canvas = Make("Canvas");
        LevelsUI levels = Make("Levels", canvas).AddComponent<LevelsUI>();
        // Pages is pivoted at its left edge (x 0), which show prints as pivot, and ScrollMenu is
        // given its RectTransform.
        GameObject pages = Make("Pages", canvas);
        ((RectTransform)pages.transform).pivot = new Vector2(0f, 0.5f);
        levels.levelButtons = new GameObject[12];
        for (int i = 0; i < levels.levelButtons.Length; i++)
        {
            // Every fourth level opens a new page, and the others reuse the page of the previous
            // button: levels 0-3 go to Page0, 4-7 to Page1 and 8-11 to Page2. Reading
            // levelButtons[i - 1] works because it was stored at the end of the previous pass.
            GameObject page = i % 4 == 0 ? Make("Page" + i / 4, pages) : levels.levelButtons[i - 1].transform.parent.gameObject;
            GameObject button = MakeButton("Level" + i, page).gameObject;
            // LevelsUI finds the Number, Lock and Stars children by these names, so they must keep
            // them.
            Label("Number", button, "", false);
            MakeImage("Lock", button);
            Label("Stars", button, "", false);
            levels.levelButtons[i] = button;
        }
        ScrollMenu scroll = pages.AddComponent<ScrollMenu>();
        scroll.pages = (RectTransform)pages.transform;
        // Three pages, matching twelve buttons in groups of four.
        scroll.pagesCount = 3;
        for (int i = 0; i < 3; i++)
        {
            // One dot per page, numbered 0 to 2.
            MakeButton("Dot" + i, canvas).gameObject.AddComponent<PointMenu>().number = i;
        }
        LevelsUIHandle handle = Make("LevelsHandle", canvas).AddComponent<LevelsUIHandle>();
        handle.noAdsButton = MakeButton("NoAds", canvas, "No ads");
        MakeButton("Home", canvas, "Home");
        Overlay(canvas);
    }

    /// <summary>
    /// The truck root carries Rigidbody2D and Truck. Each wheel is a child at the truck's position
    /// with a WheelJoint2D, whose motor speed show prints, and a Wheel script.
    /// </summary>
    private static Truck MakeTruck(string name, float x, float y)
    {
        GameObject go = Make(name, null, x, y);
        go.AddComponent<Rigidbody2D>();
        Truck truck = go.AddComponent<Truck>();
        truck.softStartStep = 10f;
        foreach (string wheel in new[] { "BackWheel", "FrontWheel" })
        {
            GameObject w = Make(wheel, go, x, y);
            w.AddComponent<WheelJoint2D>();
            w.AddComponent<Wheel>();
        }
        return truck;
    }

    /// <summary>What every level has: controller, drawing, truck, cargo, target and drive buttons.</summary>
    private static GameController Level(GameObject canvas)
    {
        // Game, DrawLines, Truck, Cargo and Target are root objects, not children of the canvas.
        GameController game = Make("Game").AddComponent<GameController>();
        Make("DrawLines").AddComponent<DrawLineManager>();
        GameObject truck = MakeTruck("Truck", -6f, 0f).gameObject;
        // The truck is a LevelShape with RestorebleObject id 1; the big level's Box uses id 2, so
        // the ids stay distinct within a scene.
        truck.tag = "LevelShape";
        truck.AddComponent<RestorebleObject>().id = 1;
        // The cargo starts one unit above the truck at (-6, 1), and the target is at (6, 0),
        // twelve units to the right.
        game.cargo = Make("Cargo", null, -6f, 1f);
        game.cargo.AddComponent<Rigidbody2D>();
        Make("Target", null, 6f, 0f).AddComponent<TargetPosition>().estimate = 0.5f;
        // Drive buttons without labels; GameScene looks them up by these names.
        MakeButton("Left", canvas);
        MakeButton("Right", canvas);
        return game;
    }

    private static void GameScene()
    {
        GameObject canvas = Make("Canvas");
        GameController game = Level(canvas);
        // Only this scene has a Recorder.
        Make("Recorder").AddComponent<RecorderDrawLines>();
        GameObject stars = Make("Stars", canvas);
        stars.AddComponent<GameSceneStars>();
        Label("Count", stars, "", false);

        GameObject settings = Make("Settings", canvas);
        // The settings object carries an Animator next to SettingsPanel.
        settings.AddComponent<Animator>();
        SettingsPanel panel = settings.AddComponent<SettingsPanel>();
        panel.music = MakeButton("Music", settings, "Music");
        panel.sound = MakeButton("Sound", settings, "Sound");
        panel.help = MakeButton("Help", settings, "Help").gameObject;
        panel.playButton = MakeButton("PlayVideo", settings, "Play");
        // The video button starts disabled.
        panel.playButton.interactable = false;
        // Needs Level to have run above, since it finds Left and Right by name; both are active at
        // this point, so GameObject.Find reaches them.
        panel.panelButtons = new[] { GameObject.Find("Left").GetComponent<Button>(), GameObject.Find("Right").GetComponent<Button>() };
        MakeButton("SettingsButton", canvas);

        // The start info image begins fully transparent and serves as both the dialog's object and
        // its fader.
        Image fader = MakeImage("StartInfo", canvas, 0f);
        fader.gameObject.AddComponent<StartInfoDialog>().fader = fader;
        Label("Text", fader.gameObject, "Draw lines to bring the cargo to the target");
        MakeButton("Close", fader.gameObject, "Ok");

        // The win dialog begins transparent and inactive, so neither it nor its stars wake until
        // it is shown.
        game.winDialog = MakeImage("WinDialog", canvas, 0f).gameObject;
        game.winDialog.SetActive(false);
        WinDialog win = game.winDialog.AddComponent<WinDialog>();
        Label("Title", game.winDialog, "Level complete!");
        win.levelNumber = Label("LevelNumber", game.winDialog, "", false);
        win.starsContainer = Make("WinStars", game.winDialog);
        // Star1 to Star5 start at scale zero and alpha zero, and each GameStar holds its own
        // image.
        for (int i = 1; i <= 5; i++)
        {
            Image star = MakeImage("Star" + i, win.starsContainer, 0f);
            star.transform.localScale = Vector3.zero;
            star.gameObject.AddComponent<GameStar>().image = star;
        }
        win.playButton = MakeButton("Replay", game.winDialog, "Replay");
        MakeButton("Share", game.winDialog, "Share").gameObject.AddComponent<ShareImage>();

        // The screenshot and done icons begin transparent, and the done icon's transform is also
        // the shot's end position.
        Screenshoot shot = Make("Camera").AddComponent<Screenshoot>();
        shot.img = MakeImage("Screenshot", canvas, 0f);
        shot.doneIco = MakeImage("DoneIco", canvas, 0f);
        shot.endPosition = shot.doneIco.transform;
        Make("Ads").AddComponent<UnityAds>();
    }

    /// <summary>The big level: more shapes, a 20-star budget, and its state kept while it is left.</summary>
    private static void BigLevelScene()
    {
        GameObject canvas = Make("Canvas");
        GameController game = Level(canvas);
        // The Box sits at (0, 2) as a second LevelShape with its own Rigidbody2D.
        GameObject box = Make("Box", null, 0f, 2f);
        box.tag = "LevelShape";
        box.AddComponent<RestorebleObject>().id = 2;
        box.AddComponent<Rigidbody2D>();
        GameObject stars = Make("Stars", canvas);
        stars.AddComponent<BigLevelsSceneStars>();
        Label("Count", stars, "", false);

        // The big win dialog is a plain inactive object, and its StarsCount label starts at 0.
        game.winDialog = Make("BigWinDialog", canvas, active: false);
        Label("Title", game.winDialog, "Level complete!");
        game.winDialog.AddComponent<BigLevelsWinDialog>().starsView = Label("StarsCount", game.winDialog, "0", false);

        // Settings2 is pivoted at its left edge, and its script gets the settings button's
        // RectTransform rather than the Button.
        GameObject settings = Make("Settings2", canvas);
        ((RectTransform)settings.transform).pivot = new Vector2(0f, 0.5f);
        SettingsPanelType2 panel = settings.AddComponent<SettingsPanelType2>();
        panel.openPosition = 0f;
        panel.closePosition = 1f;
        panel.buttonSettings = (RectTransform)MakeButton("SettingsButton", canvas).transform;
        panel.music = MakeButton("Music", settings, "Music");
        panel.sound = MakeButton("Sound", settings, "Sound");
        panel.playButton = MakeButton("Play", settings, "Play");
        // GameSceneManager sits on an object named SceneManager, which GameScene does not have.
        Make("SceneManager").AddComponent<GameSceneManager>();
    }
}
