/*
 * Drives the player database and two small helpers directly, without going through the menu's
 * buttons. C1 changes coins, record and skin through DataBaseController, then restarts the program
 * with Restart and checks that the values come back from the stored file. C3 opens the settings
 * and then the game scene, and calls SpriteManager, ContentSound and ManagerAudio to check which
 * sprite and which clip each index gives.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CallTests : Play
{
    static (int, int, int, string) Stats(DataBaseController db) =>
        (db.GetUserCoins(), db.GetUserHighScore(), db.GetUserSkinId(), db.GetUserSkin());

    /// <summary>
    /// Start runs the program again, and one frame passes before the singleton is read, so the
    /// returned controller is the one set up by that start.
    /// </summary>
    DataBaseController Restart()
    {
        Start();
        Run("frames 1");
        return DataBaseController.Instance;
    }

    [Fact]
    public void C1_PlayerData()
    {
        Run("frames 1");
        DataBaseController db = DataBaseController.Instance;
        Assert.Equal((0, 0, 1, "CamaleonCONBocaFluffyAnim_001"), Stats(db));
        db.UpdateCoins(50);
        db.UpdateCoins(20);
        db.UpdateHighScore(42);
        Assert.False(db.BuySkin(3));
        Assert.Equal(70, db.GetUserCoins());
        // Coins fall from 70 to 20, so skin 2 costs 50; skin 3 was refused with the same 70 coins.
        Assert.True(db.BuySkin(2));
        db.ChangeSkin(2);
        Assert.Equal((20, 42, 2, "CamaleonSkin_002"), Stats(db));
        // Kept in the database: bought balance, unlocked skin 2, skin 3 still blocked.
        db = Restart();
        Assert.Equal((20, 42, 2, "CamaleonSkin_002"), Stats(db));
        Assert.Equal(new[] { 0, 0, 1 }, db.GetAllSkins().Select(s => s.block));
        // The stored file does not begin with the plain SQLite header text.
        Assert.NotEqual("SQLite format 3", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(folder, "jungleColor.db")), 0, 15));
        // The reset sets coins and record to the given values but leaves the equipped skin alone,
        // and UpdateCoins then adds 1 to give 6.
        db.ResetAllStatusDB(5, 7);
        Assert.Equal((5, 7), (db.GetUserCoins(), db.GetUserHighScore()));
        db.UpdateCoins(1);
        Assert.Equal((6, 7, 2, "CamaleonSkin_002"), Stats(Restart()));
    }

    [Fact]
    public void C3_SpritesAndSounds()
    {
        Run("click TutorialDone", "frames 1", "click Settings");
        SpriteManager icons = Get<SpriteManager>("Fx");
        icons.Set(0);
        icons.Set(2);
        // Indices out of range still yield a sprite: after Set(-1) the image shows FxOn, Get(-3)
        // gives FxOn and Get(7) gives FxOff.
        icons.Set(-1);
        Assert.Equal("FxOn", Get<Image>("Fx").sprite.name);
        Assert.Equal("FxOn", icons.Get(-3).name);
        Assert.Equal("FxOff", icons.Get(7).name);

        Run("click Play", "frames 2");
        ContentSound sounds = Get<ContentSound>("Player");
        AudioSource source = Get<AudioSource>("Player");
        sounds.Play(2);
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("Coin", source.lastClip.name);
        sounds.Play(1);
        Assert.Equal("Coin", source.lastClip.name);
        // With the Audio preference at 0, Play starts nothing on the source.
        PlayerPrefs.SetInt("Audio", 0);
        sounds.Play(1);
        Assert.False(source.isPlaying);
        PlayerPrefs.SetInt("Audio", 1);
        sounds.Play(0);
        Assert.Equal("Tongue", source.lastClip.name);
        Get<ManagerAudio>("Player").Stop();
        Assert.False(source.isPlaying);
    }
}
