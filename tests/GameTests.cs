using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the stand-in's static engine runs one test at a time.
public class GameTests
{
    /// <summary>
    /// O finds the newest object of that name, hidden ones included; C then throws when the object
    /// is missing.
    /// </summary>
    static GameObject O(string name) => Program.Named(name);
    static T C<T>(string name) => O(name).GetComponent<T>();
    static GameManager GM => C<GameManager>("GameManager");
    static CharControl Player => C<CharControl>("Player");
    static Transform PlayerAt => O("Player").transform;
    static void Trigger(string message, string trigger, string other = "Player") => O(trigger).SendMessage("OnTrigger" + message, C<Collider>(other));

    /// <summary>
    /// Collects everything written to the console while action runs, then restores the earlier
    /// writer.
    /// </summary>
    static string Log(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        action();
        Console.SetOut(console);
        return log.ToString();
    }

    // Builds the scene afresh, as the program does, with nothing kept from an earlier test.
    static void Load(int scene)
    {
        // Queues every remaining object, kept ones too, for destruction. LoadScene removes the
        // others at once, and the next frame removes the kept ones, such as an earlier
        // musicManager.
        foreach (var g in GameObject.all) GameObject.Destroy(g);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // One frame runs every Start, so PuanTrigger has found the manager and CharControl its
        // controller before a test begins.
        Engine.Frame(1 / 60f);
    }

    [Fact]
    public void PlayerRunsAlongItsForward()
    {
        // Load's frame plus 60 more at the starting 25 units a second give 61 × 25 / 60 ≈ 25.4
        // along z.
        Load(1);
        Program.Wait(1);
        Assert.InRange(PlayerAt.position.z, 25f, 26f);
    }

    [Fact]
    public void SwipesTurnOncePerCornerJumpAndSlide()
    {
        Load(1);
        Program.Swipe(-100, 0);
        Trigger("Enter", "Corner");
        // A sideways swipe outside the corner does not turn, and the test expects a diagonal swipe
        // inside it neither to turn nor to animate.
        Program.Swipe(100, 100);
        Assert.Equal(1, PlayerAt.forward.z, 3);
        Assert.Null(Player.Anim.playing);
        // A right turn takes forward from +z to +x. The left swipe after it is ignored because a
        // corner allows one turn, and z stays 30 because the run now goes along x.
        Program.Swipe(100, 0);
        Program.Swipe(-100, 0);
        Assert.Equal(1, PlayerAt.forward.x, 3);
        Assert.Equal(30, PlayerAt.position.z, 3);

        // A held finger rises and then falls past its start in 0.1 s frames; the test expects this
        // to be read as a jump that lifts the player, and a downward swipe in the air then to
        // slide.
        Input.mouseHeld = true;
        foreach (var y in new[] { 0, 100, 0, -100 })
        {
            Input.mousePosition = new Vector3(0, y, 0);
            Engine.Frame(0.1f);
        }
        Input.mouseHeld = false;
        Engine.Frame(0.1f);
        Assert.Equal("Jump", Player.Anim.playing);
        Assert.True(PlayerAt.position.y > 0);
        Program.Swipe(0, -100);
        Assert.Equal("Slide", Player.Anim.playing);
    }

    [Fact]
    public void CornersSetSmoothingAndChangeTheTheme()
    {
        Load(1);
        var follow = C<CameraFollow>("Main Camera");
        // The test expects a Coin entering the corner to change the camera smoothing and, when it
        // leaves, the theme, without letting the player turn. The player's own enter and exit then
        // wrap the theme back to Tema1 and leave no turn for the later swipe.
        Trigger("Enter", "Corner", "Coin");
        Assert.Equal(0.055f, follow.smoothie);
        Program.Swipe(100, 0);
        Trigger("Exit", "Corner", "Coin");
        Assert.Equal(0.1f, follow.smoothie);
        Assert.True(O("Tema2").activeSelf && !O("Tema1").activeSelf);
        Trigger("Enter", "Corner");
        Trigger("Exit", "Corner");
        Program.Swipe(100, 0);
        Assert.Equal(1, PlayerAt.forward.z, 3);
        Assert.True(O("Tema1").activeSelf);
    }

    [Fact]
    public void CameraFollowsBehindThePlayerAfterATurn()
    {
        Load(1);
        // After a right turn and 3 s, the camera should trail along -x, 6 units back by the offset
        // plus some lag, at the player's z and looking along +x.
        Trigger("Enter", "Corner");
        Program.Swipe(100, 0);
        Trigger("Exit", "Corner");
        Program.Wait(3);
        var camera = O("Main Camera").transform;
        Assert.InRange(PlayerAt.position.x - camera.position.x, 6f, 12f);
        Assert.Equal(PlayerAt.position.z, camera.position.z, 1);
        Assert.True(camera.forward.x > 0.9f);
    }

    [Fact]
    public void GiftsScoreAndGoBackToThePool()
    {
        Load(1);
        // Coin and powerup together should give 20 and each go hidden to the pool. After 23 s the
        // tree should lift the score to 34, with the multiplier shown as 4.
        Trigger("Enter", "Coin");
        Trigger("Enter", "Powerup");
        Assert.Equal(20, GM.Score);
        Assert.False(O("Coin").activeSelf);
        Program.Wait(23);
        Trigger("Enter", "Tree");
        Assert.Equal(34, GM.Score);
        Assert.Equal("4", GM.MultiplerLabel.text);
        // Type 3 is outside the gifts 0 to 2, so the test expects a message and no score, yet the
        // coin still goes to the pool a second time.
        C<PuanTrigger>("Coin").type = 3;
        Assert.Contains("not a valid gift type", Log(() => Trigger("Enter", "Coin")));
        Assert.Equal(34, GM.Score);
        Assert.Equal(new[] { "Coin", "Powerup", "Tree", "Coin" }, GM.sonsuzYol.PuanHavuzu.Select(t => t.name));
    }

    [Fact]
    public void HudShowsLabelsAndTheButtonsFromTheirPrices()
    {
        Load(1);
        // Each score waits 1 s so the HUD has refreshed. The brake button should show from 200 and
        // the shield from 400, and after these four waits the clock should read 4.
        foreach (var (score, brake, shield) in new[] { (199, false, false), (200, true, false), (399, true, false), (400, true, true) })
        {
            GM.Score = score;
            Program.Wait(1);
            Assert.Equal(score.ToString(), GM.scoreLabel.text);
            Assert.Equal(brake, O("SpeedBrakeButton").activeSelf);
            Assert.Equal(shield, O("ShieldButton").activeSelf);
        }
        Assert.Equal("4", GM.ClockLabel.text);
    }

    [Fact]
    public void SpeedBrakeCosts200AndSlowsFor2Seconds()
    {
        Load(1);
        // 250 less the 200 price leaves 50. The speed should stay 12 through 1.9 s and be 25 again
        // by 2.1 s.
        GM.Score = 250;
        O("GameManager").SendMessage("SpeedBrake");
        Assert.Equal(50, GM.Score);
        Program.Wait(1.9f);
        Assert.Equal(12, Player.runVelocity);
        Program.Wait(0.2f);
        Assert.Equal(25, Player.runVelocity);
    }

    [Fact]
    public void ShieldStopsEngel1And2ButNot3()
    {
        Load(1);
        // 800 pays for two shields. While one is on, Engel1 and Engel2 should not kill; it should
        // wear off within 0.6 s of those hits, and Engel2 should kill 0.5 s later. Engel3 should
        // kill even with Shield set directly.
        GM.Score = 800;
        O("GameManager").SendMessage("ActivateShiled");
        Program.Wait(2);
        O("GameManager").SendMessage("ActivateShiled");
        Program.Wait(2);
        Assert.True(O("ShieldEfect").activeSelf);
        Trigger("Enter", "Engel1");
        Trigger("Enter", "Engel2");
        Program.Wait(0.6f);
        Assert.False(O("ShieldEfect").activeSelf || Player.death);
        Program.Wait(0.5f);
        Trigger("Enter", "Engel2");
        Assert.True(Player.death);

        Load(1);
        GM.Shield = true;
        Trigger("Enter", "Engel3");
        Assert.True(Player.death);
    }

    [Fact]
    public void ObstacleKillsAndShowsTheDeathPanel()
    {
        Load(1);
        // An unknown obstacle type should only print. A real hit should push the body back at 10
        // along -z, ignore the later swipe, show the panel between 1.6 and 1.7 s, and leave the
        // player where it stopped.
        Assert.Contains("not a valid obstacle type", Log(() => GM.HitObstacle(3)));
        Assert.False(Player.death);
        GM.Score = 42;
        Trigger("Enter", "Engel1");
        var position = PlayerAt.position;
        Assert.Equal(-10, C<Rigidbody>("Player").velocity.z, 3);
        Program.Swipe(0, 100);
        Assert.Equal("Big Body Blow", Player.Anim.playing);
        Program.Wait(1.6f);
        Assert.False(O("DeathPanel").activeSelf);
        Program.Wait(0.1f);
        Assert.True(O("DeathPanel").activeSelf && !O("InGamePanel").activeSelf);
        Assert.Equal("42", GM.deathScoreLabel.text);
        Assert.Equal(position, PlayerAt.position);

        // Split gives one more part than there are matches. The bounds allow for run-to-run
        // variation around 300 ads in 700 calls.
        int ads = Log(() => { for (int i = 0; i < 700; i++) GM.SetDeathPanel(); }).Split("Ad shown").Length - 1;
        Assert.InRange(ads, 240, 360);
    }

    [Fact]
    public void StairsHoldTheSpeedAndPushDownWhileThePlayerStays()
    {
        Load(1);
        // The test expects a Coin on the stairs to change nothing. The player's enter and two
        // stays should give speed 20 and a vertical speed of -2, and exit should restore 25.
        Trigger("Stay", "Stairs", "Coin");
        Assert.Equal(25, Player.runVelocity);
        Trigger("Enter", "Stairs");
        Trigger("Stay", "Stairs");
        Trigger("Stay", "Stairs");
        Assert.Equal(20, Player.runVelocity);
        Assert.Equal(-2, Player.moveDirection.y);
        Trigger("Exit", "Stairs");
        Assert.Equal(25, Player.runVelocity);
    }

    [Fact]
    public void StartAgainAndReturnTheMenu()
    {
        Load(0);
        // The menu's disabled GameManager still takes messages. StartAgain should reset the score
        // and put the player back near z 0, and ReturnTheMenu should leave one musicManager with
        // the menu camera rebuilt.
        O("GameManager").SendMessage("GetStart");
        Program.Wait(1);
        GM.Score = 50;
        O("GameManager").SendMessage("StartAgain");
        Engine.Frame(1 / 60f);
        Assert.Equal(0, GM.Score);
        Assert.InRange(PlayerAt.position.z, 0f, 1f);
        O("GameManager").SendMessage("ReturnTheMenu");
        Engine.Frame(1 / 60f);
        Assert.Single(GameObject.all, g => g.name == "musicManager");
        Assert.NotNull(C<MenuCamera>("Main Camera"));
    }

    [Fact]
    public void CameraMovesOnlyCoinsToTheOrigin()
    {
        Load(1);
        // Only the coin-tagged object should move to the origin; the tree keeps its z of 45.
        Trigger("Enter", "Main Camera", "Coin");
        Trigger("Enter", "Main Camera", "Tree");
        Assert.Equal(Vector3.zero, O("Coin").transform.position);
        Assert.Equal(45, O("Tree").transform.position.z);
    }

    [Fact]
    public void DestroyMeIsGoneAbout5SecondsAfterStart()
    {
        Load(1);
        Program.Wait(4);
        Assert.Contains(GameObject.all, g => g.name == "Effect");
        Program.Wait(1.5f);
        Assert.DoesNotContain(GameObject.all, g => g.name == "Effect");
    }

    [Fact]
    public void MenuButtonsMoveTheCameraToTheirTargets()
    {
        Load(0);
        var camera = O("Main Camera");
        // Each button should turn the camera toward its target within 0.5 s and bring it within
        // 0.1 of the target by 3 s, looking along +z, with the listed back button shown or hidden.
        foreach (var (button, target, back, shown) in new[] { ("PlayButtonClicked", new Vector3(0, 2, 18), "BackButton1", true),
            ("OptionsButtonClicked", new Vector3(20, 2, -5), "BackButton2", true), ("DefaultPositionButtonClicked", new Vector3(0, 5, -10), "BackButton1", false) })
        {
            camera.SendMessage(button);
            Program.Wait(0.5f);
            Assert.True(System.Numerics.Vector3.Dot(camera.transform.forward, target - camera.transform.position) > 0);
            Program.Wait(2.5f);
            Assert.InRange((camera.transform.position - target).magnitude, 0f, 0.1f);
            Assert.True(camera.transform.forward.z > 0.99f);
            Assert.Equal(shown, O(back).activeSelf);
        }
        Assert.False(O("BackButton2").activeSelf);
    }

    [Fact]
    public void LanguageIsPickedSavedAndSwitched()
    {
        var culture = CultureInfo.CurrentUICulture;
        // A Turkish UI culture with no saved choice should give TR, saved under Lang, with a real
        // line break in the info text. The saved EN should then win over the culture on the next
        // load.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        PlayerPrefs.DeleteAll();
        Load(0);
        Assert.Equal("TR", PlayerPrefs.GetString("Lang"));
        Assert.Equal("Kaydır\nve koş", C<Text>("InfoText").text);
        O("LanguageManager").SendMessage("ChangeLanguage", O("EN").transform);
        Load(0);
        CultureInfo.CurrentUICulture = culture;
        Assert.Equal("PLAY", C<Text>("PlayText").text);

        var language = C<LanguageManager>("LanguageManager");
        // The test expects a TR array shorter than texts to make ChangeLanguage print a message
        // containing UZUNLUKTA, and to change neither the shown text nor the saved choice.
        language.TR = new[] { "OYNA" };
        Assert.Contains("UZUNLUKTA", Log(() => language.ChangeLanguage(O("TR").transform)));
        Assert.Equal("PLAY", C<Text>("PlayText").text);
        Assert.Equal("EN", PlayerPrefs.GetString("Lang"));
    }

    [Fact]
    public void ClickSoundPlays()
    {
        Load(0);
        O("ClickSound").SendMessage("PlayClickSound");
        Assert.True(C<AudioSource>("ClickSound").isPlaying);
    }
}
