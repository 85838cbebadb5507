// The start: does the engine's part. Builds the menu (0) and the game (1) from the real classes,
// wired as the scene files would wire them, then runs commands from standard input, one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes by hand. Register must run before SceneManager.LoadScene, whose dictionary
/// lookup throws for an index that has no builder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Assignment by index replaces any earlier builder, so calling this again, as each test's Load
    /// does, still leaves one builder per scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Game;
    }

    /// <summary>
    /// Components added after return to an object made hidden get no Awake or OnEnable from
    /// AddComponent until SetActive(true) sends OnEnable.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name) { return Make(name).AddComponent<Text>(); }

    static void Menu()
    {
        var camera = Make("Main Camera", "MainCamera", y: 5, z: -10);
        camera.AddComponent<Camera>();
        // AddComponent on an active object sends Awake and OnEnable at once, before the fields
        // below are filled; Start runs on the first frame, when they are all set.
        var menu = camera.AddComponent<MenuCamera>();
        menu.PlayClickPosition = Make("PlayClickPosition", y: 2, z: 20).transform;
        menu.OptionsClickPosition = Make("OptionsClickPosition", x: 20, y: 2).transform;
        menu.DefaultPosition = Make("DefaultPosition", y: 5, z: -10).transform;
        menu.DefaultLookAt = Make("DefaultLookAt", z: -30).transform;
        menu.BackButton1 = Make("BackButton1", active: false);
        menu.BackButton2 = Make("BackButton2", active: false);

        var language = Make("LanguageManager").AddComponent<LanguageManager>();
        language.texts = new[] { Label("PlayText"), Label("InfoText") };
        // Each array is read in step with texts, so texts[1] takes TR[1] or EN[1]. The escaped
        // backslash-n gives a backslash followed by n, not a line break, while the test expects a
        // real line break in the shown text.
        language.TR = new[] { "OYNA", "Kaydır\\nve koş" };
        language.EN = new[] { "PLAY", "Swipe\\nand run" };
        language.TRbtn = Make("TR");
        language.ENbtn = Make("EN");

        var click = Make("ClickSound");
        click.AddComponent<AudioSource>();
        click.AddComponent<buttonClickSound>();
        var music = Make("musicManager");
        // Marked kept, so SceneManager.LoadScene leaves it when it clears the scene.
        music.AddComponent<AudioSource>().Play();
        GameObject.DontDestroyOnLoad(music);
        // Disabled right after its Awake and OnEnable, so Start and Update never run in the menu,
        // but SendMessage still reaches it, as the test's GetStart does.
        Make("GameManager").AddComponent<GameManager>().enabled = false;
    }

    static void Game()
    {
        // PuanTrigger looks up this tag on its first frame to find the manager.
        var gm = Make("GameManager", "GameManager").AddComponent<GameManager>();
        gm.scoreLabel = Label("ScoreLabel");
        gm.deathScoreLabel = Label("DeathScoreLabel");
        gm.ClockLabel = Label("ClockLabel");
        gm.MultiplerLabel = Label("MultiplerLabel");
        gm.speedBraketButton = Make("SpeedBrakeButton");
        gm.ShieldButton = Make("ShieldButton");
        gm.DeathPanel = Make("DeathPanel", active: false);
        gm.ShieldEfect = Make("ShieldEfect", active: false);
        gm.InGamePanel = Make("InGamePanel");

        gm.Player = Make("Player", "Player");
        gm.Player.AddComponent<CharacterController>();
        gm.Player.AddComponent<Rigidbody>();
        // CharControl takes the Animation added in the same expression; it fetches its
        // CharacterController itself in Start.
        gm.Player.AddComponent<CharControl>().Anim = gm.Player.AddComponent<Animation>();
        gm.Camera = Make("Main Camera", "MainCamera", z: -6);
        gm.Camera.AddComponent<Camera>();
        gm.Camera.AddComponent<CameraFollow>().target = gm.Player.transform;
        gm.Camera.AddComponent<deletecoinsfromcamera>();
        Make("LeanTouch").AddComponent<Lean.Touch.LeanTouch>();
        gm.InputM = Make("InputManager");
        gm.InputM.AddComponent<Lean.Touch.InputManager>().player = gm.Player;
        gm.YolM = Make("YolM");
        gm.sonsuzYol = gm.YolM.AddComponent<SonsuzYolScript>();
        Make("TemaManager", "TemaManager").AddComponent<ThemeManager>().Temalar = new[] { Make("Tema1"), Make("Tema2", active: false) };
        Make("AdManager").AddComponent<AdManager>();

        // Nothing collides here, so these triggers fire only from enter, stay and exit commands;
        // the z values only place them along the run.
        Make("Corner", z: 30).AddComponent<CornerTrigger>();
        Make("Stairs", z: 60).AddComponent<downStairsTrigger>();
        Make("Engel1", z: 90).AddComponent<EngelTrigger1>();
        Make("Engel2", z: 100).AddComponent<EngelTrigger2>();
        Make("Engel3", z: 110).AddComponent<EngelTrigger3>();
        string[] gifts = { "Coin", "Tree", "Powerup" };
        for (int type = 0; type < 3; type++)
        {
            // Gifts sit at z 40, 45 and 50 by type. Only the coin gets the lowercase coin tag, and
            // the camera trigger test relies on that.
            var gift = Make(gifts[type], type == 0 ? "coin" : "Untagged", z: 40 + 5 * type);
            gift.AddComponent<Collider>();
            gift.AddComponent<PuanTrigger>().type = type;
        }
        Make("Effect", z: 5).AddComponent<DestroyMe>();
    }
}

public static class Program
{
    /// <summary>
    /// Usage text, printed for an unknown command or for missing or unparsable words.
    /// </summary>
    const string Commands = "commands: wait S | click OBJECT METHOD [ARG] | enter|stay|exit TRIGGER [OTHER] | swipe DX DY | show OBJECT";

    static void Main()
    {
        Scenes.Register();
        // This first frame runs every Start before any command is read.
        SceneManager.LoadScene(0);
        Engine.Frame(1 / 60f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without a frame.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            // Too few words raise IndexOutOfRangeException and a bad number raises
            // FormatException, both answered with the usage; any other exception ends the program.
            // Every line not skipped is followed by one frame, even when it failed.
            try { Run(words); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Console.WriteLine(Commands); }
            Engine.Frame(1 / 60f);
        }
    }

    /// <summary>
    /// Frames are counted by rounding, so 0.5 s runs 30 frames and 1/120 s or less runs none.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
    }

    // The mouse goes down, moves over 0.1 s of frames, and is let go.
    public static void Swipe(float dx, float dy)
    {
        // The finger moves over seven held frames from (0, 0) to (dx, dy) in sixths, so dx 100
        // gives x 0, 16.7, up to 100, always starting at the origin whatever the last position
        // was. The frame after release lets LeanTouch report the finger up.
        Input.mouseHeld = true;
        for (int i = 0; i <= 6; i++)
        {
            Input.mousePosition = new Vector3(dx * i / 6, dy * i / 6, 0);
            Engine.Frame(1 / 60f);
        }
        Input.mouseHeld = false;
        Engine.Frame(1 / 60f);
    }

    // A space in a name is typed as _.
    public static GameObject Named(string name)
    {
        string spaced = name.Replace('_', ' ');
        // Takes the newest match and, unlike GameObject.Find, also finds hidden objects such as
        // the death panel.
        var found = GameObject.all.LastOrDefault(g => g.name == spaced);
        // A missing name yields null; the callers here guard with ?. or a null check, so nothing
        // is sent.
        if (found == null) Console.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>
    /// Invariant culture, so 0.5 parses with a dot in any locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait": Wait(Number(w[1])); break;
            case "swipe": Swipe(Number(w[1]), Number(w[2])); break;
            case "show": Show(Named(w[1])); break;
            case "click":
                // With no fourth word no argument is sent; an integer is passed as an int; any
                // other word is the named object's Transform, as in click LanguageManager
                // ChangeLanguage EN. A missing name leaves null, so a method without parameters is
                // sought.
                object arg = w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : Named(w[3])?.transform;
                Named(w[1])?.SendMessage(w[2], arg);
                break;
            case "enter": case "stay": case "exit":
                // The other object defaults to Player, whose CharacterController counts as its
                // Collider.
                var other = Named(w.Length > 2 ? w[2] : "Player");
                // The verb becomes the message name by capitalising its first letter, so stay
                // sends OnTriggerStay. An object without a Collider sends null, which again seeks
                // a method without parameters.
                Named(w[1])?.SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0][1..], other?.GetComponent<Collider>());
                break;
            default: Console.WriteLine(Commands); break;
        }
    }

    static void Show(GameObject g)
    {
        if (g == null) return;
        Console.WriteLine(Value(g) + " position " + g.transform.position + " forward " + g.transform.forward);
        // The first component is the Transform the constructor added, already printed above.
        foreach (var c in g.components.Skip(1))
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => f.Name + " " + Value(f.GetValue(c)))));
    }

    static string Value(object v)
    {
        // Text and Transform are Components, so they are tested before the general case, which
        // shows a component as its GameObject. Lists, such as the language arrays, are printed
        // element by element through this same method.
        if (v is Text text) return "\"" + text.text + "\"";
        if (v is Transform t) return t.name + " " + t.position;
        if (v is Component c) v = c.gameObject;
        if (v is GameObject g) return g.name + (g.activeSelf ? " (active)" : " (hidden)");
        if (v is IList list) return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
        return v == null ? "null" : v.ToString();
    }
}
