/*
 * Drives the menu scene through the same text commands and reads texts, sprites, panel alphas and
 * preferences afterwards. Menu finishes the tutorial so the main buttons exist. Item addresses the
 * nth cloned store item by its name:index form, and Shows joins an item's texts, buy state and
 * last sprite into one string that a test compares. The tests cover the database copy made at
 * start, the tutorial gate, panel fades, sound settings, the credits and phone screens, the store,
 * and loading the game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static void Menu() => Run("click TutorialDone", "frames 1");

    static string Icon(string name) => Get<Image>(name).sprite.name;

    static GameObject Item(int n) => Find("StoreItem(Clone):" + n);

    // An item's texts (price, button, name), whether it can be bought, and its sprite.
    static string Shows(GameObject item) => string.Join(",", item.GetComponentsInChildren<Text>(true).Select(t => t.text)
        .Append(item.GetComponentInChildren<Button>().interactable.ToString())
        .Append(item.GetComponentsInChildren<Image>().Last().sprite.name));

    [Fact]
    public void M1_Start()
    {
        // Right after start, before any frame, the database in StreamingAssets has been copied
        // byte for byte into the working folder.
        Assert.Equal(File.ReadAllBytes(Path.Combine(Application.dataPath, "StreamingAssets", "jungleColor.db")),
            File.ReadAllBytes(Path.Combine(folder, "jungleColor.db")));
        Run("frames 1");
        // The coin label puts two spaces before the number and picks up a database change within a
        // frame.
        Assert.Equal("  0", Get<Text>("Coins").text);
        DataBaseController.Instance.UpdateCoins(30);
        Run("frames 1");
        Assert.Equal("  30", Get<Text>("Coins").text);
        // A later start keeps the changed copy.
        Start();
        Run("frames 1");
        Assert.Equal("  30", Get<Text>("Coins").text);
    }

    [Fact]
    public void M2_Tutorial()
    {
        string[] buttons = { "Play", "Store", "Settings" };
        // Until the tutorial is done, the main buttons do not exist.
        Run("frames 1");
        Assert.All(buttons, b => Assert.Null(Find(b)));
        Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.False(Get<Animator>("Tutorial").enabled);
        Assert.All(buttons, b => Assert.NotNull(Find(b)));
        // Clearing the Tutorial preference brings the tutorial back on the next frame and removes
        // the buttons again.
        PlayerPrefs.SetInt("Tutorial", 0);
        Run("frames 1");
        Assert.True(Get<Animator>("Tutorial").enabled);
        Assert.All(buttons, b => Assert.Null(Find(b)));
    }

    [Fact]
    public void M3_SettingsAndStorePanels()
    {
        Menu();
        Run("click Settings");
        CanvasGroup settings = Get<CanvasGroup>("SettingsPanel");
        // The settings panel fades in from alpha 0 to 1 over 30 frames.
        Assert.Equal(0, settings.alpha);
        Run("frames 30");
        Assert.Equal(1, settings.alpha);
        Run("click Store");
        // While the settings panel fades out, its buttons refuse clicks; it is half faded after 15
        // frames and deactivated after 30.
        Assert.Equal("Fx can't be clicked\n", Program.Run("click Fx"));
        Run("frames 15");
        Assert.InRange(settings.alpha, 0.4f, 0.6f);
        Assert.True(settings.gameObject.activeSelf);
        Run("frames 15");
        Assert.False(settings.gameObject.activeSelf);
        Assert.Equal(1, Get<CanvasGroup>("StorePanel").alpha);
        // Clicking Settings while the store is open closes the store, and a second click closes
        // the settings, so each button toggles its panel.
        Run("click Settings", "frames 30");
        Assert.Null(Find("StorePanel"));
        Run("click Settings", "frames 30");
        Assert.Null(Find("SettingsPanel"));
    }

    [Fact]
    public void M4_SoundSettings()
    {
        Menu();
        Run("click Settings");
        Assert.Equal("MusicOn", Icon("Music"));
        // The first Fx click sets Audio to 1 and plays the Click clip from UIMenu, while the music
        // keeps playing.
        Run("click Fx");
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("FxOn", Icon("Fx"));
        Assert.Equal("Click", Get<AudioSource>("UIMenu").lastClip.name);
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
        Run("click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("MusicOff", Icon("Music"));
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        // A new start shows the stored settings; then both flip back.
        Start();
        Run("frames 1", "click Settings");
        Assert.Equal("FxOn", Icon("Fx"));
        Assert.Equal("MusicOff", Icon("Music"));
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        Run("click Fx", "click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("FxOff", Icon("Fx"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal("MusicOn", Icon("Music"));
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void M5_CreditsAndPhoneScreens()
    {
        Menu();
        // The credits and phone screens hide both the settings panel and the menu; Back returns to
        // the menu and is itself removed.
        Run("click Settings", "click Credits");
        Assert.NotNull(Find("CreditsText"));
        Assert.Null(Find("SettingsPanel"));
        Assert.Null(Find("Menu"));
        Run("click Back");
        Assert.Null(Find("CreditsText"));
        Assert.NotNull(Find("Menu"));
        Assert.Null(Find("Back"));
        Run("click Settings", "click Phone");
        Assert.NotNull(Find("PhoneTutorial"));
        Assert.Null(Find("Menu"));
        Run("click Back");
        Assert.Null(Find("PhoneTutorial"));
        Assert.NotNull(Find("Menu"));
        // CreditsMenu and PhoneMenu also return to the menu, and CreditsHide deactivates the dark
        // panel together with the credits.
        Run("click Settings", "click Credits", "click CreditsMenu");
        Assert.NotNull(Find("Menu"));
        GameObject dark = Find("DarkPanel");
        Run("click CreditsHide");
        Assert.False(dark.activeSelf);
        Assert.Null(Find("CreditsText"));
        Run("click Settings", "click Phone", "click PhoneMenu");
        Assert.Null(Find("PhoneTutorial"));
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void M6_Store()
    {
        // The selected item grows to 1.15 times its 200 by 300 size, which is 230 by 345.
        Vector2 size = new Vector2(200, 300), expanded = size * 1.15f;
        Menu();
        Run("click Store", "frames 20");
        Assert.Null(Item(4));
        // Only three items exist: skin 1 is in use at price 0, skins 2 and 3 show ??? and Coming
        // Soon, and none of them is buyable.
        Assert.Equal(new[]
        {
            "0,Using,Fluffy,False,CamaleonCONBocaFluffyAnim_001",
            "???,Buy,Coming Soon,False,CamaleonSkin_002",
            "???,Buy,Coming Soon,False,CamaleonSkin_003",
        }, new[] { 1, 2, 3 }.Select(n => Shows(Item(n))));
        Assert.True(Item(1).GetComponent<Toggle>().isOn);
        Assert.Equal(expanded, Item(1).GetComponent<RectTransform>().sizeDelta);
        // Selecting item 2 moves the toggle and the enlarged size to it within 20 frames.
        Run("click StoreItem(Clone):2", "frames 20");
        Assert.False(Item(1).GetComponent<Toggle>().isOn);
        Assert.Equal(size, Item(1).GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(expanded, Item(2).GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void M6_StoreStatesFollowTheEquippedSkin()
    {
        Run("frames 1");
        DataBaseController.Instance.ChangeSkin(3);
        Menu();
        Run("click Store", "frames 1");
        // An equipped skin with the locked look still shows ??? and Coming Soon, now with Using,
        // and it stays unbuyable.
        Assert.Equal("???,Using,Coming Soon,False,CamaleonSkin_003", Shows(Item(3)));
        // Neither equipped nor blocked: the prefab's look, buyable.
        Assert.Equal("0,Buy,Fluffy,True,CamaleonCONBocaFluffyAnim_001", Shows(Item(1)));
    }

    [Fact]
    public void M7_PlayLoadsTheGame()
    {
        Run("frames 1");
        DataBaseController db = DataBaseController.Instance;
        // The database controller survives the scene change: it is the same instance, still alive
        // by Unity's null check, on the object named DataBase.
        ToGame();
        Assert.Null(Find("UIMenu"));
        Assert.NotNull(Find("Player"));
        Assert.Same(db, DataBaseController.Instance);
        Assert.True(db != null);
        Assert.Same(db.gameObject, Find("DataBase"));
    }
}
