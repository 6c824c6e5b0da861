// The start: does the host's part. It builds the level scene as Unity would load it, plays it from typed
// commands (NAME [ARG] calls GManager's public method, `wait S` runs S seconds of frames) and prints
// what a player would see after each line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Each argument of the form NAME=VALUE sets MainMenu's public static field NAME before any scene
// is built, converted to that field's type with the invariant culture. For example, currentcar=2
// starts the level with car 2, as the menu would. Nothing here is caught, so a malformed argument
// or an unknown field name ends the run before the level loads.
foreach (var setting in args.Select(a => a.Split('=')))
{
    var field = typeof(MainMenu).GetField(setting[0]);
    field.SetValue(null, Convert.ChangeType(setting[1], field.FieldType, CultureInfo.InvariantCulture));
}
// Load rebuilds the scene and runs Awake and Start. Show then prints the starting state, so the
// first output comes before any command is read.
var gm = Level.Load();
Level.Show(gm);
string line;
while ((line = Console.ReadLine()) != null)
{
    // Runs of spaces count as one separator, and a blank line is skipped without printing
    // anything.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        // wait S runs Math.Round(S / 0.02) frames. For example, wait 1 runs 50 frames, and scaled
        // time advances less when the time scale is below 1.
        if (words[0] == "wait")
            Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else
        {
            // Any other first word must match a public instance method of GManager exactly, case
            // included.
            var method = typeof(GManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance);
            if (method == null) { Console.WriteLine("GManager has no method " + words[0]); continue; }
            // Control_dropdown takes no argument, since the tests call it bare, but reads the
            // dropdown. So the number typed after it is written into the dropdown first, and
            // "Control_dropdown 2" behaves as if a player picked entry 2.
            if (words[0] == "Control_dropdown") gm.control_down.value = int.Parse(words[1]);
            var parameters = method.GetParameters();
            // The words after the name are converted in order to the method's parameter types. Too
            // few words throw and are reported below; extra words are ignored.
            method.Invoke(gm, parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }
    }
    catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); continue; }
    // sceneLoaded stays -1 unless the command or the frames it ran called Application.LoadLevel.
    // Scene 3 is this level, as after retry, so a fresh scene and GManager replace the old ones.
    // Load resets sceneLoaded to -1 through Player.Clear.
    if (Player.sceneLoaded == 3) gm = Level.Load();
    else if (Player.sceneLoaded >= 0) { Console.WriteLine("scene " + Player.sceneLoaded + " is the menu, not in this project: the run ends"); return; }
    Level.Show(gm);
}

public static class Level
{
    /// <summary>
    /// Objects created inactive stand for objects disabled in the scene. Children are added in
    /// creation order, so GetChild(i) is the i-th one made under a parent.
    /// </summary>
    static GameObject Make(string name, bool active = true, Transform parent = null)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        if (parent != null) made.transform.SetParent(parent);
        return made;
    }

    /// <summary>
    /// Each body gets five materials, because Show and the tests read slot 0 for the main paint and
    /// slot 4 for a second painted part.
    /// </summary>
    static GameObject Painted(string name)
    {
        var body = Make(name);
        body.AddComponent<MeshRenderer>().materials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
        return body;
    }

    // Builds the level scene (Application.loadedLevel 3), fills GManager's fields as the scene's inspector
    // does, then runs Awake and Start.
    public static GManager Load()
    {
        // Clearing first drops the previous scene's behaviours and pending Invoke calls.
        // loadedLevel is set before any behaviour is added, so Awake and Start already see scene
        // 3.
        Player.Clear();
        Application.loadedLevel = 3;
        var gm = Make("GManager").AddComponent<GManager>();
        gm.levels = Make("levels");
        gm.poistions = Make("poistions");
        // Level i+1 gets child i of levels and child i of poistions. Start position i sits at
        // (100i, 0, 10i), turned 18i degrees about Y; level 4, for example, starts at (300, 0, 30)
        // facing 54 degrees.
        for (int i = 0; i < 20; i++)
        {
            Make("level " + (i + 1), false, gm.levels.transform);
            var start = Make("position " + (i + 1), true, gm.poistions.transform).transform;
            start.position = new Vector3(100 * i, 0, 10 * i);
            start.rotation = Quaternion.Euler(0, 18 * i, 0);
        }
        gm.levelfailpanel = Make("levelfailpanel", false);
        gm.levelcomplete = Make("levelcomplete", false);
        gm.levelpause = Make("levelpause", false);
        gm.settingpanel = Make("settingpanel", false);
        gm.poprates = Make("poprates", false);
        gm.buy_car_panel = Make("buy_car_panel", false);
        gm.loading = Make("loading", false);
        gm.tutorialPanel = Make("tutorialPanel", false);
        gm.hud = Make("hud");
        gm.pausebtn = Make("pausebtn");
        gm.settingbtn = Make("settingbtn");
        gm.players = Enumerable.Range(0, 4).Select(i => Make("car " + i, false)).ToArray();
        // Each car gets six children: parts 0 to 3, then wheels 1 at index 4 and wheels 2 at index
        // 5, the two indices the tests expect to be switched per car.
        foreach (var car in gm.players)
            for (int i = 0; i < 6; i++) Make(i < 4 ? "part " + i : "wheels " + (i - 3), true, car.transform);
        gm.plyrbodies = Enumerable.Range(0, 4).Select(i => Painted("plyrbodies " + i)).ToArray();
        gm.extrabody = Enumerable.Range(0, 8).Select(i => Painted("extrabody " + i)).ToArray();
        gm.car7texture = Enumerable.Range(0, 4).Select(i => new Texture { name = "car7texture " + i }).ToArray();
        gm.dimage = new Sprite { name = "drive" };
        gm.rimage = new Sprite { name = "reverse" };
        gm.steeringsize = Make("steeringsize");
        // Both fields hold one object, so the OrbitCamera is found through either.
        // MainMenu.currentcar must already index one of the four cars here.
        gm.maincamera = gm.camerascript = Make("maincamera");
        gm.maincamera.AddComponent<OrbitCamera>().target = gm.players[MainMenu.currentcar].transform;
        gm.gearhandle = Make("gearhandle");
        // The gear handle starts on the drive sprite, since Show reads overrideSprite.name on
        // every print.
        gm.gearhandle.AddComponent<Image>().overrideSprite = gm.dimage;
        gm.nbar = Make("nbar");
        gm.gamecoinstext = Make("gamecoinstext").AddComponent<Text>();
        gm.control_down = Make("control_down").AddComponent<Dropdown>();
        gm.gearscrollbar = Make("gearscrollbar").AddComponent<Scrollbar>();
        gm.panel_voice = Make("panel_voice").AddComponent<AudioSource>();
        // Awake and Start run only after every field is filled, as inspector values exist before
        // Awake in Unity.
        Player.Begin();
        return gm;
    }

    /// <summary>
    /// Colours are compared by exact value, so anything other than these four, including a
    /// material's default colour, prints as unpainted.
    /// </summary>
    static string Name(Color color) =>
        color == Color.white ? "white" : color == Color.red ? "red" : color == Color.black ? "black" : color == Color.blue ? "blue" : "unpainted";

    /// <summary>
    /// Lists only the active panels, in this fixed order. It reads the paint of the car
    /// MainMenu.currentcar names and prints saved keys that were never set as 0.
    /// </summary>
    public static void Show(GManager gm)
    {
        var panels = new[] { gm.hud, gm.pausebtn, gm.settingbtn, gm.tutorialPanel, gm.levelpause, gm.settingpanel, gm.levelcomplete,
            gm.levelfailpanel, gm.poprates, gm.buy_car_panel, gm.loading };
        var body = gm.plyrbodies[MainMenu.currentcar].GetComponent<MeshRenderer>().materials;
        var image = gm.gearhandle.GetComponent<Image>();
        var orbit = gm.camerascript.GetComponent<OrbitCamera>();
        Console.WriteLine("shown: " + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name)));
        Console.WriteLine($"scene {Application.loadedLevel}, time scale {Time.timeScale}, time {Time.time:0.00} s");
        Console.WriteLine($"car {MainMenu.currentcar}: body {Name(body[0].color)}, slot 4 {Name(body[4].color)}, texture {body[0].mainTexture?.name ?? "none"}; " +
            $"steering scale {gm.steeringsize.transform.localScale.x}; gear {gm.gearscrollbar.value} {image.overrideSprite.name} {Name(image.color)}");
        Console.WriteLine($"camera: yMinLimit {orbit.yMinLimit}, yMaxLimit {orbit.yMaxLimit}, autoRotateOn {orbit.autoRotateOn}, angles {orbit.x:0.#} {orbit.y:0.#}");
        Console.WriteLine($"steering wheel {RCC_Settings.instance.useSteeringWheelForSteering}, tilt {RCC_Settings.instance.useAccelerometerForSteering}, " +
            $"currentcontrol {MainMenu.currentcontrol}, currenthandle {MainMenu.currenthandle}");
        Console.WriteLine("saved: " + string.Join(", ", new[] { "levels", "gamecoins", "meri", "rates", "levtwo" }.Select(k => k + " " + PlayerPrefs.GetInt(k))));
    }
}
