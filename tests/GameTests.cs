/*
 * Plays the game scene through text commands such as frames, tilt, tap, touch and click, and
 * inspects the scene objects afterwards. The constructor moves each test from the menu into the
 * game. The static helpers look objects up by name on every use, so they still resolve after a
 * retry or a restart. Climb lifts the player in direct steps instead of bounces, so height, score
 * and camera can be tested without landing on leaves. The tests cover movement, leaf placement and
 * reuse, colour-matched bounces, fruit and coin spawning, the tongue, colour fades, scoring,
 * camera and parallax, difficulty, pause, death, retry, sound settings and waiting on a tween from
 * a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game scene's jobs, played from the menu through the start's commands.
public class GameTests : Play
{
    public GameTests() => ToGame();

    /// <summary>
    /// Each property searches again when it is read, so a test holds no reference that a scene
    /// reload could leave destroyed.
    /// </summary>
    static GameObject PlayerObject => Find("Player");
    static Rigidbody2D Body => Get<Rigidbody2D>("Player");
    static PlayerTongue Tongue => Get<PlayerTongue>("Player");
    static ScoreManager Score => Get<ScoreManager>("ScoreManager");
    static List<GameObject> Leaves => Get<DifficultyManager>("ScoreManager").leavesObjects;

    /// <summary>
    /// Gives the clip last played by the AudioSource on the named object.
    /// </summary>
    static AudioClip Heard(string name) => Get<AudioSource>(name).lastClip;

    // Climbs a step a frame, as bounces would carry the player.
    static void Climb(float height, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerObject.transform.position += new Vector3(0, height / frames, 0);
            // Zeroing the velocity each step keeps gravity from building up between steps, so the
            // player ends about height units higher; Climb(10, 10) rises one unit a frame.
            Body.velocity = Vector2.zero;
            Run("frames 1");
        }
    }

    [Fact]
    public void G1_TiltMovesAndTurnsThePlayer()
    {
        // A tilt of -0.3 gives an x velocity of -5 and flips the x scale to -0.7, so the sign of
        // the scale carries the facing.
        Run("tilt -0.3", "frames 1");
        Assert.Equal(-5, Body.velocity.x, 2);
        Assert.Equal(-0.7f, PlayerObject.transform.localScale.x);
        Run("tilt 0.3", "frames 1");
        Assert.Equal(5, Body.velocity.x, 2);
        Assert.Equal(0.7f, PlayerObject.transform.localScale.x);
        // A tilt of -0.05 is too small to turn the player, so the facing from the 0.3 tilt stays.
        Run("tilt -0.05", "frames 1");
        Assert.Equal(0.7f, PlayerObject.transform.localScale.x);

        Player player = Get<Player>("Player");
        Run("tilt 0.3");
        player.MoveRight();
        Assert.Equal(0.7f, PlayerObject.transform.localScale.x);
        Assert.True(Body.velocity.x > 0);
        player.MoveLeft();
        Assert.Equal(-0.7f, PlayerObject.transform.localScale.x);
        // SetVelocityZero leaves a small 0.01 on x rather than exactly zero.
        player.SetVelocityZero();
        Assert.Equal(0.01f, Body.velocity.x);

        // The same tilt gives the same speed at 30 fps.
        Application.targetFrameRate = 30;
        Run("tilt 0.3", "frames 1");
        Assert.Equal(5, Body.velocity.x, 2);
    }

    [Fact]
    public void G2_PlatformsArePlacedInAFixedCycleOfColumnsAndReused()
    {
        // Leaves are placed in this repeating order of x positions, and their names show the
        // yellow, blue and red prefabs taken in A and then B variants.
        float[] columns = { 3, -3, 3, 2.5f, -2.5f, -2.5f };
        Climb(10, 10);
        List<GameObject> first = FindObjectsByY();
        Assert.Equal(columns, first.Take(6).Select(l => l.transform.position.x));
        Assert.Equal(new[] { "Leaf1YellowA", "Leaf2BlueA", "Leaf3RedA", "Leaf1YellowB", "Leaf2BlueB", "Leaf3RedB" },
            first.Take(6).Select(l => l.name.Replace("(Clone)", "")));
        GameObject lowest = first[0];

        // Climbing 60 units over 120 frames carries the view well past the first leaves.
        Climb(60, 120);
        // The camera, and the destruction point with it, moves after the leaves' Update.
        Run("frames 1");
        float destruction = Find("PlatformDestructionPoint").transform.position.y;
        // The lowest leaf has either been deactivated or moved above the destruction point, and an
        // active pooled leaf above 40 shows that leaves are reused higher up.
        Assert.False(lowest.activeSelf && lowest.transform.position.y < destruction);
        Assert.DoesNotContain(FindObjectsByY(), l => l.transform.position.y < destruction);
        Assert.Contains(Leaves, l => l.activeSelf && l.transform.position.y > 40);
    }

    /// <summary>
    /// Lists each active leaf that has a PlatformDestroyer, lowest first, so index 0 is the leaf
    /// nearest the ground.
    /// </summary>
    static List<GameObject> FindObjectsByY() =>
        Object.FindObjectsOfType<PlatformDestroyer>().Select(p => p.gameObject).Where(g => g.name.StartsWith("Leaf")).OrderBy(g => g.transform.position.y).ToList();

    [Fact]
    public void G3_ALeafCarriesThePlayerOnlyInItsColour()
    {
        GameObject yellow = Leaves.First(l => l.activeSelf && l.GetComponent<PlatformerJumpYellow>() != null);
        // Builds the name:index address passed to touch; the index counts from 1 over the
        // yellow-jump objects in FindObjectsOfType order.
        string name = yellow.name + ":" + (Object.FindObjectsOfType<PlatformerJumpYellow>().ToList().FindIndex(j => j.gameObject == yellow) + 1);
        // Before the player turns yellow, touching the yellow leaf switches its collider off and
        // lets the player fall through.
        Run("frames 10", $"touch Player {name}", "frames 1");
        Assert.False(yellow.GetComponent<BoxCollider2D>().enabled);
        Assert.True(Body.velocity.y < 0);

        // Once the player is yellow, the same touch keeps the collider on, sets the upward
        // velocity to 12 and plays the leaf's Bounce clip.
        Get<Player>("Player").ChangeSpriteYellow();
        Run("frames 1", $"touch Player {name}", "frames 1");
        Assert.True(yellow.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(12, Body.velocity.y);
        Assert.Equal("Bounce", yellow.GetComponent<AudioSource>().lastClip?.name);

        // After the yellow change the ground gives no bounce, while with the tag set to Verde it
        // bounces at 12, so the ground goes by the player's tag.
        Run("frames 60", "touch Player TheGround", "frames 1");
        Assert.True(Body.velocity.y < 0);
        PlayerObject.tag = "Verde";
        Run("touch Player TheGround", "frames 1");
        Assert.Equal(12, Body.velocity.y);
    }

    [Fact]
    public void G4_ThreeFruitsASecondOnThreePointsAndACoinEveryTwelveSeconds()
    {
        // After 30 frames the first three fruits exist, one of each tag, each in its own column.
        Run("frames 30");
        GameObject[] fruits = Object.FindObjectsOfType<PickUpFruit>().Select(f => f.gameObject).ToArray();
        Assert.Equal(new[] { "FrutaRoja", "FrutaAzul", "FrutaAmarilla" }, fruits.Select(f => f.tag));
        Assert.Equal(3, fruits.Select(f => f.transform.position.x).Distinct().Count());
        // By frame 90 a second set of three has arrived, still without a coin.
        Run("frames 60");
        Assert.Equal(6, Object.FindObjectsOfType<PickUpFruit>().Length);
        Assert.Empty(Object.FindObjectsOfType<DetectCollition>());
        // At frame 730 exactly one coin exists, the first three fruits have been destroyed, and at
        // most 15 fruits are alive.
        Run("frames 640");
        DetectCollition coin = Assert.Single(Object.FindObjectsOfType<DetectCollition>());
        // Comparing with == null uses Unity's check, which is true for a destroyed object.
        Assert.All(fruits, f => Assert.True(f == null));
        Assert.True(Object.FindObjectsOfType<PickUpFruit>().Length <= 15);
    }

    [Fact]
    public void G5_TheTongueCatchesTheTappedFruitAndBringsItBack()
    {
        // Tapping a fruit makes it the tongue's target and turns the player towards it.
        Run("frames 30", "tap FruitRed(Clone)");
        GameObject fruit = Tongue.Target;
        Assert.Equal("FrutaRoja", fruit.tag);
        Assert.Equal(fruit.transform.position.x > PlayerObject.transform.position.x ? 0.7f : -0.7f, PlayerObject.transform.localScale.x);
        Run("frames 10");
        Assert.Equal(PlayerTongue.StatusTongue.Sending, Tongue.Status);

        float facing = PlayerObject.transform.localScale.x;
        // A tap while the tongue is out leaves the target unchanged.
        Run("tap FruitBlue(Clone)");
        Assert.Same(fruit, Tongue.Target);

        // Contact between the tongue tip and the fruit turns the player red, parents the fruit to
        // Pivot so it rides back, switches the tongue to Back and plays Eat.
        Run("touch TongueExt FruitRed(Clone)", "frames 1");
        Assert.Equal("Rojo", PlayerObject.tag);
        Assert.Equal("Pivot", fruit.transform.parent.name);
        Assert.Equal(PlayerTongue.StatusTongue.Back, Tongue.Status);
        Assert.Equal("Eat", Heard("Player").name);
        // Thirty frames later the fruit is destroyed, the target is cleared, the tongue is idle
        // with its base hidden, and the Eating object is shown.
        Run("frames 30");
        Assert.True(fruit == null);
        Assert.Null(Tongue.Target);
        Assert.Equal(PlayerTongue.StatusTongue.Idle, Tongue.Status);
        Assert.True(Find("Eating").activeSelf);
        Assert.False(Tongue.Base.activeSelf);
    }

    [Fact]
    public void G5_ATapWhileTheTongueIsBusyOnlyTurnsThePlayerAndAnAppleRidesBack()
    {
        Run("frames 30");
        // The leftmost and rightmost fruits give one tap target on each side of the player.
        GameObject left = Object.FindObjectsOfType<PickUpFruit>().Select(f => f.gameObject).OrderBy(f => f.transform.position.x).First();
        GameObject right = Object.FindObjectsOfType<PickUpFruit>().Select(f => f.gameObject).OrderBy(f => f.transform.position.x).Last();
        Assert.True(Host.Tap(left));
        Run("frames 10");
        Assert.Equal(-0.7f, PlayerObject.transform.localScale.x);
        // The second tap is accepted and turns the player to the right, yet the tongue keeps the
        // left fruit as its target.
        Assert.True(Host.Tap(right));
        Assert.Equal(0.7f, PlayerObject.transform.localScale.x);
        Assert.Same(left, Tongue.Target);

        GameObject apple = Find("Apple");
        // An apple caught on the way rides back on Pivot as well; once the tongue is back, the
        // player is Verde and the tongue still targets the left fruit.
        Run("touch TongueExt Apple", "frames 1");
        Assert.Equal("Pivot", apple.transform.parent.name);
        Assert.Equal(PlayerTongue.StatusTongue.Back, Tongue.Status);
        Run("frames 30");
        Assert.Equal("Verde", PlayerObject.tag);
        Assert.Same(left, Tongue.Target);
    }

    [Fact]
    public void G6_TheColourFadesTowardsTheCaughtFruit()
    {
        Player player = Get<Player>("Player");
        // The colour changes gradually rather than at once: ten frames after ChangeSpriteBlue the
        // body is still mostly green, and the mouth shares the body's colour.
        player.ChangeSpriteBlue();
        Run("frames 10");
        Color halfway = Get<SpriteRenderer>("Player").color;
        Assert.Equal(0.9f, halfway.g, 2);
        Assert.Equal(0.1f, halfway.b, 2);
        Assert.Equal(halfway, Get<SpriteRenderer>("Mouth").color);

        // A new target colour continues from the half-faded mix, with g still near 0.9; after 120
        // frames the status is Red and the mouth is pure red.
        player.ChangeSpriteRed();
        Run("frames 1");
        Assert.Equal(0.1158f, Get<SpriteRenderer>("Player").color.r, 3);
        Assert.Equal(0.89f, Get<SpriteRenderer>("Player").color.g, 2);
        Run("frames 120");
        Assert.Equal(Player.ColorsStatus.Red, player._ColorStatus);
        Assert.Equal(new Color(1, 0, 0, 1), Get<SpriteRenderer>("Mouth").color);
    }

    [Fact]
    public void G7_ACoinIsCountedStoredAndHeard()
    {
        // After 730 frames a coin has spawned; touching it raises the in-game counter and the
        // stored coins, replaces the coin with a particle effect and plays Coin on the player.
        Run("frames 730", "touch Player Coin(Clone)", "frames 1");
        Assert.Equal(": 1", Get<Text>("Money").text);
        Assert.Equal(1, DataBaseController.Instance.GetUserCoins());
        Assert.Null(Find("Coin(Clone)"));
        Assert.NotNull(Find("CoinParticle(Clone)"));
        Assert.Equal("Coin", Heard("Player").name);
        // The stored coin survives a restart of the program.
        Start();
        Run("frames 1");
        Assert.Equal(1, DataBaseController.Instance.GetUserCoins());
    }

    [Fact]
    public void G8_TheScoreFollowsTheHeightAndANewRecordIsKept()
    {
        Run("frames 1");
        Assert.Equal("Score: 0", Get<Text>("Score").text);
        // Reaching 20 beats the starting record of 0, so the Record clip plays on ScoreManager and
        // PlayAudio is set.
        Climb(20, 20);
        Assert.Equal("Score: 20", Get<Text>("Score").text);
        Assert.Equal("Record", Heard("ScoreManager").name);
        Assert.True(Score.PlayAudio);
        Get<AudioSource>("ScoreManager").Stop();
        Climb(5.5f, 5);
        // The preference keeps the fractional height reached, between 25 and 26, while the
        // HighScore label shows 25.
        Assert.InRange(PlayerPrefs.GetFloat("HighScore"), 25, 26);
        Run("frames 30");
        Assert.Equal("Score: 25", Get<Text>("HighScore").text);
        // scoreCount follows the current height, so it drops below the record as the player falls.
        Assert.True(Score.scoreCount < 25);

        // After death and a trip through the menu, the database holds 25 as the record.
        Run("touch Player KillBox", "frames 1", "click Home", "frames 1", "click Play", "frames 2");
        Assert.Equal(25, DataBaseController.Instance.GetUserHighScore());
    }

    [Fact]
    public void G9_TheCameraFollowsUpwardsOnlyAndTheLayersWrap()
    {
        Transform camera = Find("Main Camera").transform;
        Transform sky = Find("ScrollSky").transform;
        Climb(40, 40);
        float top = camera.position.y;
        // While the player climbs, the camera sits at the player's height.
        Assert.Equal(PlayerObject.transform.position.y, top);
        Run("frames 30");
        // When the player falls, the camera stays at its highest point.
        Assert.Equal(top, camera.position.y);
        Assert.True(PlayerObject.transform.position.y < top);
        // The sky layer moves at a fifth of the camera's height, and its tiles 0 and 2 end up 20
        // units apart.
        Assert.Equal(top * 0.2f, sky.position.y, 3);
        Assert.Equal(20, Find("ScrollSkyTile0").transform.position.y - Find("ScrollSkyTile2").transform.position.y, 1);
    }

    [Fact]
    public void G10_DifficultyRisesEveryFiveSecondsAndResets()
    {
        // Difficulty rises by 0.15 a step from 12: one step after 300 frames gives 12.15, and ten
        // steps by frame 3010 give 13.5.
        Run("frames 3010");
        Assert.Equal(13.5f, Get<DifficultyManager>("ScoreManager").leavesJumpForce, 3);
        // The first twelve pooled leaves carry 13.35, one step behind the manager's value, while
        // the player's gravity has risen from 2 to 2.279.
        Assert.All(Leaves.Take(12), l => Assert.Equal(13.35f, l.GetComponentsInChildren<Component>(true).Select(JumpForce).Max(), 3));
        Assert.Equal(2.279f, Body.gravityScale, 3);

        // Retry puts gravity and each leaf's jump force back to their starting values.
        Run("touch Player KillBox", "frames 1", "click Retry", "frames 1");
        Assert.Equal(2, Body.gravityScale);
        Assert.All(Leaves.Take(12), l => Assert.Equal(12, l.GetComponentsInChildren<Component>(true).Select(JumpForce).Max()));
        Run("frames 300");
        Assert.Equal(12.15f, Get<DifficultyManager>("ScoreManager").leavesJumpForce, 3);
    }

    /// <summary>
    /// Reads JumpForce from whichever of the three jump components is passed and returns 0 for
    /// anything else, so Max over a leaf's children gives that leaf's force.
    /// </summary>
    static float JumpForce(Component c) => c switch
    {
        PlatformerJumpYellow y => y.JumpForce,
        PlatformerJumpBlue b => b.JumpForce,
        PlatformerJumpRed r => r.JumpForce,
        _ => 0,
    };

    [Fact]
    public void G11_PauseAndContinue()
    {
        // Pausing sets timeScale to 0, so ten frames leave the player where it was.
        Run("click Pause");
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        float y = PlayerObject.transform.position.y;
        Run("frames 10");
        Assert.Equal(y, PlayerObject.transform.position.y);
        // Continue removes the panel, restores timeScale 1 and re-enables Player, and the player
        // falls again.
        Run("click Continue", "frames 1");
        Assert.Null(Find("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<Player>("Player").enabled);
        Assert.True(PlayerObject.transform.position.y < y);
    }

    [Fact]
    public void G12_DeathShowsThePanelAndCountsTheCoins()
    {
        // These values give 10 stored coins and 2 collected this run, so the death panel reads 11
        // on the first frame and 12 after 31 more.
        DataBaseController.Instance.UpdateCoins(10);
        Score.moneyBeforeGameplay = 10;
        Score.moneyCount = 2;
        Climb(5, 5);
        Run("touch Player KillBox", "frames 1");
        Assert.NotNull(Find("DeathPanel"));
        Assert.Null(Find("Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Score: 5", Get<Text>("DeathScore").text);
        Assert.Equal("11", Get<Text>("DeathCoins").text);
        // The count keeps going while timeScale is 0, and it stops at 12.
        Run("frames 31");
        Assert.Equal("12", Get<Text>("DeathCoins").text);
        Run("frames 60");
        Assert.Equal("12", Get<Text>("DeathCoins").text);
        // The record particles run on unscaled time, so they play while the game is stopped; the
        // music switches from background to birds, the scrolling layers stop and fruit spawning is
        // turned off.
        Assert.All(Find("RecordParticles(Clone)").GetComponentsInChildren<ParticleSystem>(), p => Assert.True(p.main.useUnscaledTime));
        Assert.True(Get<AudioSource>("MusicaPajaros").isPlaying);
        Assert.False(Get<AudioSource>("MusicaFondo").isPlaying);
        Assert.All(Object.FindObjectsOfType<ScrollBackground>(), l => Assert.False(l.IsWork));
        Assert.False(FruitSpawn.spawnedAllowed);

        Text label = Get<Text>("DeathHighScore");
        // One frame after asking for 3, the label reads Score: 2, so the shown value climbs over
        // more than one frame.
        Score.ShowIncrementalScore(3, label);
        Run("frames 1");
        Assert.Equal("Score: 2", label.text);
    }

    [Fact]
    public void G12_NoRecordNoParticles()
    {
        // Dying without a climb sets no new record, so no record particles appear.
        Run("touch Player KillBox", "frames 1");
        Assert.Null(Find("RecordParticles(Clone)"));
    }

    [Fact]
    public void G13_RetryStartsANewRunFromTheStart()
    {
        Vector3 start = PlayerObject.transform.position;
        // The run is given a caught coin, a red colour and a climb before the death and the retry.
        Run("frames 730", "touch Player Coin(Clone)");
        Get<Player>("Player").ChangeSpriteRed();
        Climb(10, 10);
        // A fruit tapped as the run restarts is cleared with the others, and the tongue stays idle.
        Run("touch Player KillBox", "frames 1", "click Retry", "tap FruitRed(Clone)", "frames 1");
        Assert.Equal("Verde", PlayerObject.tag);
        Assert.Equal(Color.green, Get<SpriteRenderer>("Player").color);
        Assert.Equal(0, Score.scoreCount);
        Assert.Equal(0, Score.moneyCount);
        // moneyBeforeGameplay becomes 1 because the coin caught before the death is already
        // stored.
        Assert.Equal(1, Score.moneyBeforeGameplay);
        Assert.Empty(Object.FindObjectsOfType<PickUpFruit>());
        Assert.Empty(Object.FindObjectsOfType<DetectCollition>());
        // Only the ground remains among the platform objects, and the player and the camera are
        // back at the bottom.
        Assert.Equal(new[] { "TheGround" }, Object.FindObjectsOfType<PlatformDestroyer>().Select(p => p.name));
        Assert.Equal(start.y, PlayerObject.transform.position.y, 0);
        Assert.Equal(0, Find("Main Camera").transform.position.y);
        Assert.Null(Find("DeathPanel"));
        // The tongue is idle one frame after the retry, and 30 frames after it the first three
        // fruits spawn again, as at the start of G4.
        Run("frames 1");
        Assert.Equal(PlayerTongue.StatusTongue.Idle, Tongue.Status);
        Run("frames 29");
        Assert.Equal(3, Object.FindObjectsOfType<PickUpFruit>().Length);
    }

    [Fact]
    public void G14_HomeGoesBackToTheMenu()
    {
        // Home after a death from a paused game returns to the menu with timeScale back at 1, and
        // the coin label reads two spaces and 0 a frame later.
        Run("click Pause", "touch Player KillBox", "frames 1", "click Home", "frames 1");
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("UIMenu"));
        Assert.Equal(1, Time.timeScale);
        Run("frames 1");
        Assert.Equal("  0", Get<Text>("Coins").text);
    }

    [Fact]
    public void G15_InGameSoundSettings()
    {
        // Each Fx click flips the Audio preference and its icon, first to 1 and then to 0, without
        // touching the camera's music; Music flips its own preference and starts or stops the
        // camera's source.
        Run("click Pause", "click Fx");
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("FxOn", Get<Image>("Fx").sprite.name);
        Run("click Fx");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("FxOff", Get<Image>("Fx").sprite.name);
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
        Run("click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        Run("click Music");
        Assert.Equal("MusicOn", Get<Image>("Music").sprite.name);
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void C2_TweenWaitsInACoroutine()
    {
        // A half-second fade on a new CanvasGroup drives each DOTween wait instruction in turn;
        // UIManager hosts the coroutine, which records alpha each time it resumes.
        var group = Find("Canvas").AddComponent<CanvasGroup>();
        Tween tween = group.DOFade(0, 0.5f);
        var resumed = new List<string>();
        IEnumerator Waits()
        {
            yield return new DOTweenCYInstruction.WaitForStart(tween);
            resumed.Add("start " + group.alpha);
            yield return new DOTweenCYInstruction.WaitForPosition(tween, 0.25f);
            resumed.Add("position " + group.alpha);
            yield return new DOTweenCYInstruction.WaitForElapsedLoops(tween, 1);
            resumed.Add("loops " + group.alpha);
            yield return new DOTweenCYInstruction.WaitForCompletion(tween);
            yield return new DOTweenCYInstruction.WaitForKill(tween);
            yield return new DOTweenCYInstruction.WaitForRewind(tween);
            resumed.Add("killed " + tween.active);
        }
        Get<UIManager>("UIManager").StartCoroutine(Waits());
        Run("frames 2");
        // Two frames in, the coroutine has passed WaitForStart, with alpha already a little below
        // 1.
        Assert.Equal(new[] { "start 0.96666664" }, resumed);
        Run("frames 14");
        // At position 0.25, half the duration, alpha reads 0.5.
        Assert.Equal("position 0.5", resumed.Last());
        Run("frames 18");
        // When the fade ends, alpha is 0 and the tween has been killed, so the kill and rewind
        // waits both pass and active is false.
        Assert.Equal(new[] { "loops 0", "killed False" }, resumed.Skip(2));
    }
}
