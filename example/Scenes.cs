// The engine's part of the game's start: the two scenes, built in code as the scripts expect them,
// every object named, tagged, nested and wired as the scripts look them up.
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UIMenuClass;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Scenes
{
    /// <summary>
    /// Maps scene indexes to builder methods; Host.Start loads index 0, so Menu is the first scene
    /// built.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, Menu);
        Host.Register(1, Game);
    }

    /// <summary>
    /// Passing false to SetParent keeps the new object's local values, so it starts at its parent's
    /// origin rather than keeping a world position.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// localPosition is set after parenting, so it is relative to the parent; with no parent it is
    /// the world position.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Reuses a component that is already there, so asking for a type that Make or an earlier Add
    /// put on the object never adds a second one.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

    /// <summary>
    /// Deactivates the object and returns it, so a builder call can be wrapped; children added
    /// under it later are inactive in the hierarchy until it is shown.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Listeners are added in argument order, so onClick calls them in that order; with none, as
    /// for BuyButton, the button starts with no listener.
    /// </summary>
    static Button Button(string name, Transform parent, params UnityAction[] onClick)
    {
        Button button = Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        return button;
    }

    // A sound button whose Image shows sprite 0 when on and 1 when off.
    static Image Icon(string name, Transform parent, params UnityAction[] onClick)
    {
        Button button = Button(name, parent, onClick);
        Add<SpriteManager>(button.gameObject).Images = new[] { new Sprite(name + "On"), new Sprite(name + "Off") };
        return button.GetComponent<Image>();
    }

    /// <summary>
    /// Reuses the object's AudioSource if it has one, so a second call on the same object replaces
    /// its clip and its loop flag.
    /// </summary>
    static AudioSource Audio(GameObject go, string clip, float length, bool loop = false)
    {
        AudioSource source = Add<AudioSource>(go);
        source.clip = new AudioClip(clip, length);
        source.loop = loop;
        return source;
    }

    /// <summary>
    /// A looping source with a clip length of 60, whose ManagerAudio gets the key "Music"; both
    /// cameras and the two background tracks are built this way.
    /// </summary>
    static GameObject Music(string name, Transform parent, string clip)
    {
        GameObject go = Make(name, parent);
        Audio(go, clip, 60, true);
        Add<ManagerAudio>(go).Key = "Music";
        return go;
    }

    static FadeAnim Panel(string name, Transform parent)
    {
        // The panel starts hidden with alpha 0, so a fade-in begins from invisible.
        GameObject panel = Hidden(Make(name, parent, typeof(RectTransform), typeof(FadeAnim)));
        FadeAnim fade = panel.GetComponent<FadeAnim>();
        // CanvasGroup is not in the type list, so this relies on one being on the object once
        // FadeAnim is added; with none, the next line would throw.
        fade.parentPanel = panel.GetComponent<CanvasGroup>();
        fade.parentPanel.alpha = 0;
        return fade;
    }

    public static void Menu()
    {
        // The camera doubles as the menu's music source.
        GameObject camera = Music("Main Camera", null, "MenuMusic");
        // In Unity, Camera.main looks up this tag.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        GameObject dataBase = Make("DataBase", null, typeof(DataBaseController));

        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        // UIMenu sits under the canvas with its own click sound and holds the camera, the database
        // object and the coins label.
        UIMenu ui = Make("UIMenu", canvas, typeof(UIMenu)).GetComponent<UIMenu>();
        Audio(ui.gameObject, "Click", 0.2f);
        ui._Camera = camera;
        ui.dataBaseRW = dataBase;
        ui.moneyText = Label("Coins", canvas, "");

        GameObject menu = Make("Menu", canvas, typeof(RectTransform), typeof(Animator));
        ui.Menu = menu;
        ui.animator = menu.GetComponent<Animator>();
        Button play = Button("Play", menu.transform, ui.Play);
        Button settings = Button("Settings", menu.transform, ui.Ajustes);
        Button store = Button("Store", menu.transform, ui.Tienda);

        // The settings panel starts hidden and transparent and holds the two sound icons and the
        // Credits and Phone buttons, all wired to UIMenu.
        FadeAnim settingsPanel = Panel("SettingsPanel", canvas);
        ui.AjustesPanel = settingsPanel.gameObject;
        ui.ImageFx = Icon("Fx", settingsPanel.transform, ui.SetFx);
        ui.ImageMusic = Icon("Music", settingsPanel.transform, ui.SetMusic);
        Button("Credits", settingsPanel.transform, ui.Creditos);
        Button("Phone", settingsPanel.transform, ui.Celular);

        FadeAnim storePanel = Panel("StorePanel", canvas);
        ui.TiendaPanel = storePanel.gameObject;
        // Content carries the ToggleGroup, and the scroll snap and StoreUI are both given this
        // same transform; StoreUI also gets the StoreItem template.
        GameObject content = Make("Content", storePanel.transform, typeof(RectTransform), typeof(ToggleGroup));
        Add<HorizontalScrollSnap>(storePanel.gameObject).content = content.transform;
        StoreUI storeUI = Add<StoreUI>(storePanel.gameObject);
        storeUI.content = content.transform;
        storeUI.storeItemPrefab = StoreItem();
        storeUI.dataBaseRW = dataBase;
        Add<CarouselAnimation>(storePanel.gameObject);

        // The Back button exists from the start but is hidden, and UIMenu keeps it as
        // RegresarMenu.
        ui.RegresarMenu = Hidden(Button("Back", canvas, ui.Regresar).gameObject);

        // CreditsPanel itself stays active; only its two children, the credits text and the phone
        // tutorial, start hidden.
        Creditos credits = Make("CreditsPanel", canvas, typeof(RectTransform), typeof(Creditos)).GetComponent<Creditos>();
        GameObject creditsText = Hidden(Make("CreditsText", credits.transform, typeof(RectTransform)));
        // DarkPanel is a child of CreditsText, so it shows and hides with it.
        credits.PanelObscuro = Make("DarkPanel", creditsText.transform, typeof(RectTransform), typeof(Image));
        Label("Names", creditsText.transform, "A game by its team");
        Button("CreditsMenu", creditsText.transform, credits.ShowMenu);
        Button("CreditsHide", creditsText.transform, credits.hidePanel);
        GameObject phone = Hidden(Make("PhoneTutorial", credits.transform, typeof(RectTransform), typeof(Image)));
        Button("PhoneMenu", phone.transform, credits.ShowMenuTutorial);
        credits.menu = menu;
        credits.credits = creditsText;
        credits.Cel = phone;
        ui.TextCreditos = creditsText;
        ui.TutorialCel = phone;

        // Tutorial gets the Play, Store and Settings buttons built above, and its TutorialDone
        // button calls Do.
        Tutorial tutorial = Make("Tutorial", canvas, typeof(RectTransform), typeof(Animator), typeof(Tutorial)).GetComponent<Tutorial>();
        tutorial.ButtonPlay = play.gameObject;
        tutorial.ButtonStore = store.gameObject;
        tutorial.ButtonConfig = settings.gameObject;
        Button("TutorialDone", tutorial.transform, tutorial.Do);
    }

    // The store's carousel item, with the children that StoreItemController.Awake indexes.
    static GameObject StoreItem()
    {
        // Built as a template with Host.Prefab; each change of its Toggle calls
        // CarouselItemAnim.Toggle on the same object with the new value.
        GameObject item = Host.Prefab("StoreItem", typeof(RectTransform), typeof(Toggle), typeof(CarouselItemAnim), typeof(StoreItemController));
        item.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 300);
        item.GetComponent<Toggle>().onValueChanged.AddListener(item.GetComponent<CarouselItemAnim>().Toggle);
        Transform t = item.transform;
        StoreItemController controller = item.GetComponent<StoreItemController>();
        // Child order sets the indexes: Backgrounds 0, CoinsPanel 1, Lock 2, BuyButton 3, Name 4,
        // Sprite 5; inside Backgrounds, Blue is 0 and Green 1; inside BuyButton, BlueButton 0,
        // GreenButton 1, Label 2.
        GameObject backgrounds = Make("Backgrounds", t, typeof(RectTransform));
        Make("BlueBackground", backgrounds.transform, typeof(RectTransform), typeof(Image));
        Make("GreenBackground", backgrounds.transform, typeof(RectTransform), typeof(Image));
        GameObject coinsPanel = Make("CoinsPanel", t, typeof(RectTransform), typeof(Image));
        // The price label sits inside CoinsPanel, one level below the item.
        controller.sellingPrice = Label("Price", coinsPanel.transform, "");
        GameObject lockSprite = Make("Lock", t, typeof(RectTransform), typeof(Image));
        Button buy = Button("BuyButton", t);
        Make("BlueButton", buy.transform, typeof(RectTransform), typeof(Image));
        Make("GreenButton", buy.transform, typeof(RectTransform), typeof(Image));
        Label("Label", buy.transform, "Buy");
        controller.chararcterName = Label("Name", t, "");
        controller.characterSprite = Make("Sprite", t, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        // The character image starts at half alpha.
        controller.characterSprite.color = new Color(1, 1, 1, 0.5f);
        // Its [SerializeField] private fields, as the inspector sets them.
        foreach ((string field, GameObject value) in new[] { ("backgrounds", backgrounds), ("coinsPanel", coinsPanel), ("lockSprite", lockSprite), ("buyButton", buy.gameObject) })
            typeof(StoreItemController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, value);
        return item;
    }

    /// <summary>
    /// Generic because the three jump scripts keep their Animator under different field names,
    /// which the caller's lambda fills. T needs a public instance field named JumpForce: GetField
    /// with no flags finds only public members, and a null result would make SetValue throw.
    /// </summary>
    static GameObject Leaf<T>(string name, float jumpForce, Action<T, Animator> setAnimator) where T : Component
    {
        GameObject leaf = Host.Prefab(name, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(ManagerAudio), typeof(PlatformDestroyer));
        BoxCollider2D box = leaf.GetComponent<BoxCollider2D>();
        // Each leaf gets a trigger collider 2 wide and 0.5 high.
        box.isTrigger = true;
        box.size = new Vector2(2, 0.5f);
        Audio(leaf, "Bounce", 0.3f);
        T jump = leaf.AddComponent<T>();
        typeof(T).GetField("JumpForce").SetValue(jump, jumpForce);
        setAnimator(jump, leaf.GetComponent<Animator>());
        return leaf;
    }

    /// <summary>
    /// Each fruit gets its colour tag, a trigger collider and a gravity scale of 0.2.
    /// </summary>
    static GameObject Fruit(string name, string tag)
    {
        GameObject fruit = Host.Prefab(name, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(PickUpFruit), typeof(FruitDestroyer));
        fruit.tag = tag;
        fruit.GetComponent<BoxCollider2D>().isTrigger = true;
        fruit.GetComponent<Rigidbody2D>().gravityScale = 0.2f;
        return fruit;
    }

    public static void Game()
    {
        // Shared by the ground and all six leaves.
        const float jumpForce = 12;
        GameObject camera = Music("Main Camera", null, "GameMusic");
        camera.tag = "MainCamera";
        // At z = -10 the camera's children, placed at local z = 10, land at world z = 0;
        // GenerationPoint, for example, ends at (0, 12, 0).
        camera.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(camera);
        CameraController follow = Add<CameraController>(camera);
        // These points are camera children, so they move with it; relative to the camera,
        // generation is 12 above, destruction 12 below, spawns 7 above and the kill box 8 below.
        Transform generationPoint = Make("GenerationPoint", camera.transform, new Vector3(0, 12, 10)).transform;
        GameObject destructionPoint = Make("PlatformDestructionPoint", camera.transform, new Vector3(0, -12, 10));
        // Three spawn points at x = -2.5, 0 and 2.5, named SpawnPoint1 to SpawnPoint3 from i + 1.
        Transform[] spawnPoints = new[] { -2.5f, 0, 2.5f }.Select((x, i) => Make("SpawnPoint" + (i + 1), camera.transform, new Vector3(x, 7, 10)).transform).ToArray();
        GameObject killBox = Make("KillBox", camera.transform, new Vector3(0, -8, 10), typeof(BoxCollider2D));
        killBox.tag = "KillBox";
        // The kill box is 12 wide, the same as the ground.
        killBox.GetComponent<BoxCollider2D>().size = new Vector2(12, 1);

        // The player starts at the origin, above TheGround at y = -3, tagged Verde, with ColorNow
        // set to green further down.
        GameObject player = Make("Player", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Animator));
        player.tag = "Verde";
        // Scale 0.7 also shrinks child offsets: Head's local (0.5, 0.3) lies (0.35, 0.21) from the
        // player's centre.
        player.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        player.GetComponent<Rigidbody2D>().gravityScale = 2;
        follow.target = player.transform;
        GameObject eyes = Make("Eyes", player.transform, typeof(SpriteRenderer), typeof(Animator));
        GameObject mouth = Make("Mouth", player.transform, typeof(SpriteRenderer), typeof(Animator));
        GameObject eating = Hidden(Make("Eating", mouth.transform, typeof(SpriteRenderer)));
        GameObject head = Make("Head", player.transform, new Vector3(0.5f, 0.3f, 0));
        // Base starts hidden, so Inter and TongueExt under it are inactive in the hierarchy until
        // Base is shown.
        GameObject tongueBase = Hidden(Make("Base", head.transform));
        GameObject inter = Make("Inter", tongueBase.transform, typeof(SpriteRenderer));
        // Inter starts 0 wide and 0.3 high.
        inter.GetComponent<SpriteRenderer>().size = new Vector2(0, 0.3f);
        GameObject tip = Make("TongueExt", tongueBase.transform, typeof(SpriteRenderer), typeof(BoxCollider2D));
        tip.GetComponent<BoxCollider2D>().isTrigger = true;
        Make("Pivot", tip.transform);
        // PlayerTongue gets the tongue parts, the hidden Eating object under Mouth and the mouth's
        // Animator.
        PlayerTongue tongue = Add<PlayerTongue>(player);
        tongue.Base = tongueBase;
        tongue.Inter = inter;
        tongue.Ext = tip;
        tongue.Comiendo = eating;
        tongue.theAnimation = mouth.GetComponent<Animator>();
        Audio(player, "Death", 0.5f);
        // Unlike the music objects, the player's ManagerAudio is given no key here.
        Add<ManagerAudio>(player);
        ContentSound sounds = Add<ContentSound>(player);
        // Clip order: 0 Tongue, 1 Eat, 2 Coin.
        sounds.Audios = new[] { new AudioClip("Tongue", 0.2f), new AudioClip("Eat", 0.3f), new AudioClip("Coin", 0.3f) };
        Player script = Add<Player>(player);
        script.animator = player.GetComponent<Animator>();
        script.animatorOjos = eyes.GetComponent<Animator>();
        script.rend = player.GetComponent<SpriteRenderer>();
        script.boca = mouth.GetComponent<SpriteRenderer>();
        // 1000 / 60 is about 16.67.
        script.moveSpeed = 1000 / 60f;
        script.ColorNow = Color.green;
        script.contentSound = sounds;

        // ScoreManager and DifficultyManager share one object, whose AudioSource holds the Record
        // clip that SoundToPlay reuses below.
        GameObject scoreObject = Make("ScoreManager", null, typeof(ScoreManager), typeof(DifficultyManager));
        Audio(scoreObject, "Record", 1);
        ScoreManager score = scoreObject.GetComponent<ScoreManager>();
        DifficultyManager difficulty = scoreObject.GetComponent<DifficultyManager>();
        difficulty.myPlayer = script;
        score.thePlayer = player.transform;
        score.ScoreIncreasePoint = Make("ScoreStartLine", null, new Vector3(0, 1, 0)).transform;
        score.SoundToPlay = scoreObject.GetComponent<AudioSource>().clip;
        score.Volume = 1;
        score.pointsPerSecond = 1;

        // The ground sits at y = -3, 12 wide, and the player keeps it as PlataformaVerde.
        GameObject ground = Make("TheGround", null, new Vector3(0, -3, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PlatformerJumpGreen), typeof(PlatformDestroyer));
        ground.GetComponent<BoxCollider2D>().size = new Vector2(12, 1);
        ground.GetComponent<PlatformerJumpGreen>().JumpForce = jumpForce;
        ground.GetComponent<PlatformerJumpGreen>().thePlayer = player;
        ground.GetComponent<PlatformDestroyer>().platformDestructionPoint = destructionPoint;
        script.PlataformaVerde = ground;

        // Six pools in the generator's cycle; names sort four yellow, four blue, then four red
        // leaves first, as DifficultyManager indexes them.
        GameObject[] leaves =
        {
            Leaf<PlatformerJumpYellow>("Leaf1YellowA", jumpForce, (j, a) => j.Animation = a),
            Leaf<PlatformerJumpBlue>("Leaf2BlueA", jumpForce, (j, a) => j.theAnimation = a),
            Leaf<PlatformerJumpRed>("Leaf3RedA", jumpForce, (j, a) => j.theAnimator = a),
            Leaf<PlatformerJumpYellow>("Leaf1YellowB", jumpForce, (j, a) => j.Animation = a),
            Leaf<PlatformerJumpBlue>("Leaf2BlueB", jumpForce, (j, a) => j.theAnimation = a),
            Leaf<PlatformerJumpRed>("Leaf3RedB", jumpForce, (j, a) => j.theAnimator = a),
        };
        // leaves[2] is Leaf3RedA, the first red leaf.
        script.PlataformaRoja = leaves[2];
        PlatformGenerator generator = Make("PlatformGenerator", null, new Vector3(0, -2, 0), typeof(PlatformGenerator)).GetComponent<PlatformGenerator>();
        // generatorPoint is the camera's GenerationPoint child, so it follows the camera.
        generator.generatorPoint = generationPoint;
        generator.distanceBetweenMin = 1;
        generator.distanceBetweenMax = 2;
        generator.maxHeightPoint = Make("MaxHeightPoint", null, new Vector3(3, 0, 0)).transform;
        generator.maxHeightChange = 3;
        // One pool per leaf, Pool0 to Pool5 in the leaves' order, each given the
        // DifficultyManager; two objects per pool make 6 × 2 = 12, four of each colour.
        generator.theObjectPools = leaves.Select((leaf, i) =>
        {
            ObjectPooler pool = Make("Pool" + i, generator.transform, typeof(ObjectPooler)).GetComponent<ObjectPooler>();
            pool.pooledObject = leaf;
            pool.pooledAmount = 2;
            pool.dfMngRef = difficulty;
            return pool;
        }).ToArray();

        // Coin and particle are templates; the coin's DetectCollition holds the particle template.
        GameObject coinParticle = Host.Prefab("CoinParticle", typeof(ParticleSystem));
        GameObject coin = Host.Prefab("Coin", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(DetectCollition));
        coin.GetComponent<BoxCollider2D>().isTrigger = true;
        coin.GetComponent<Rigidbody2D>().gravityScale = 0.2f;
        coin.GetComponent<DetectCollition>().coinParticlePrefab = coinParticle;
        FruitSpawn fruits = Make("FruitSpawn", null, typeof(FruitSpawn)).GetComponent<FruitSpawn>();
        fruits.SpawnPoints = spawnPoints;
        // Fruit order is red, blue, yellow, tagged FrutaRoja, FrutaAzul and FrutaAmarilla.
        fruits.Fruits = new[] { Fruit("FruitRed", "FrutaRoja"), Fruit("FruitBlue", "FrutaAzul"), Fruit("FruitYellow", "FrutaAmarilla") };
        fruits.money = coin;

        GameObject apple = Make("Apple", null, new Vector3(-1.5f, 4, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Applea));
        apple.GetComponent<BoxCollider2D>().isTrigger = true;

        Transform background = Make("Background", null).transform;
        // Six layers indexed 0 to 5 in this order; paralaxSpeed grows with the index, from 0.1 for
        // Scroll to about 0.6 for ScrollNube. Each gets three tiles at y = 0, 20 and 40, one
        // backgroundSize apart.
        GameObject[] layers = new[] { "Scroll", "ScrollSky", "ScrollPlantas", "ScrollLieanas", "ScrollArbol", "ScrollNube" }.Select((name, i) =>
        {
            ScrollBackground layer = Make(name, background, typeof(ScrollBackground)).GetComponent<ScrollBackground>();
            layer.backgroundSize = 20;
            layer.paralaxSpeed = 0.1f * (i + 1);
            for (int tile = 0; tile < 3; tile++) Make(name + "Tile" + tile, layer.transform, new Vector3(0, tile * 20, 0), typeof(SpriteRenderer));
            return layer.gameObject;
        }).ToArray();
        // Two more looping sources, each with the Music key.
        GameObject musicBackground = Music("MusicaFondo", null, "Jungle");
        GameObject musicBirds = Music("MusicaPajaros", null, "Birds");

        GameManager manager = Make("GameManager", null, typeof(GameManager)).GetComponent<GameManager>();
        manager.platformGenerator = generator.transform;
        manager.ThePlayer = script;
        manager.TheCamera = camera.transform;
        manager.TheBackground = background;
        manager.TheGround = ground.transform;
        manager.theFruits = fruits;
        manager.difficultyMng = difficulty;
        // Chained assignment: GameManager and Player hold the same two music objects.
        manager.MusicaFondo = script.MusicaFondo = musicBackground;
        manager.Musicapajaros = script.Musicapajaros = musicBirds;
        script.theGameManager = manager;

        Transform canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        UIManager ui = Make("UIManager", canvas, typeof(UIManager)).GetComponent<UIManager>();
        Audio(ui.gameObject, "Click", 0.2f);
        ui.theGameManager = manager;
        ui.theScoreManager = score;
        ui.thePlayer = script;
        ui._Camera = camera;
        script.theUIManager = ui;
        // Each layer object is shared by GameManager, Player and UIManager, picked by its index in
        // the name list above.
        manager._Scroll = script._Scroll = ui._Scroll = layers[0];
        manager._ScrollSky = script._ScrollSky = ui._ScrollSky = layers[1];
        manager._ScrollPlantas = script._ScrollPlantas = ui._ScrollPlantas = layers[2];
        manager._ScrollLieanas = script._ScrollLieanas = ui._ScrollLieanas = layers[3];
        manager._ScrollArbol = script._ScrollArbol = ui._ScrollArbol = layers[4];
        manager._ScrollNube = script._ScrollNube = ui._ScrollNube = layers[5];

        GameObject hud = Make("HUD", canvas, typeof(RectTransform));
        // UIManager's Menu is the HUD, which also holds the score labels and the Pause button.
        ui.Menu = hud;
        score.scoreText = Label("Score", hud.transform, "");
        score.highScoreText = Label("HighScore", hud.transform, "");
        score.moneyText = Label("Money", hud.transform, ": 0");
        ui.PauseButton = Button("Pause", hud.transform, ui.Pause);

        // The pause panel starts hidden; SettingsPanel is its child, so the sound icons show only
        // with it.
        GameObject pause = Hidden(Make("PausePanel", canvas, typeof(RectTransform)));
        ui.PanelPause = pause;
        Button("Continue", pause.transform, ui.Continue);
        GameObject settings = Make("SettingsPanel", pause.transform, typeof(RectTransform));
        ui.AjustesPanel = settings;
        // Each icon runs two listeners in order: SetFx then BotonFX, and SetMusic then
        // BotonMusica.
        ui.ImageFx = Icon("Fx", settings.transform, ui.SetFx, ui.BotonFX);
        ui.ImageMusic = Icon("Music", settings.transform, ui.SetMusic, ui.BotonMusica);

        GameObject death = Hidden(Make("DeathPanel", canvas, typeof(RectTransform)));
        ui.PanelDeath = death;
        // The death panel's coin and score labels belong to UIManager, but its high-score label
        // belongs to ScoreManager.
        ui.moneyTextDeath = Label("DeathCoins", death.transform, "");
        ui.scoreTextGamePlay = Label("DeathScore", death.transform, "");
        score.highScoreTextPanel = Label("DeathHighScore", death.transform, "");
        Button("Retry", death.transform, ui.Retry);
        Button("Home", death.transform, ui.Home);
        // RocketPos is an empty UI object on the death panel; the rockets template with its left
        // and right particle children goes to rocketParticlePrefab.
        ui.rocketInitialPos = Make("RocketPos", death.transform, typeof(RectTransform));
        GameObject rockets = Host.Prefab("RecordParticles", typeof(RectTransform));
        Make("RocketLeft", rockets.transform, typeof(ParticleSystem));
        Make("RocketRight", rockets.transform, typeof(ParticleSystem));
        ui.rocketParticlePrefab = rockets;
    }
}
