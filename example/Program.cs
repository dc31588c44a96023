// Does Unity's part for the game: builds the two scenes from the game's classes, wired as the
// inspector would, runs frames, and turns typed lines into the player's clicks and events.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static driver for both scenes: Load must run first, because Run and Show only see objects of the
/// scene that Engine has built.
/// </summary>
public static class Host
{
    /// <summary>
    /// A power of two, so frames add up exactly: "wait 1" runs 64 frames and reaches t = 1 with no
    /// rounding drift.
    /// </summary>
    public const float FrameTime = 1f / 64;

    public static void Main(string[] args)
    {
        // The optional first argument must be a RuntimePlatform member spelled exactly, such as
        // "Android"; any other text makes Enum.Parse throw before anything loads.
        if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        Load();
        // Each input line is one command; the loop ends when ReadLine returns null at the end of
        // input.
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Hands the scenes to the engine in build order and loads the first.</summary>
    public static void Load()
    {
        // Clearing first lets Load run again, as each test does, without adding the scenes a
        // second time; the add order makes MainMenu index 0 and GamePlay1 index 1.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("MainMenu", MainMenu));
        Engine.Scenes.Add(("GamePlay1", GamePlay1));
        Application.LoadLevel(0);
        // One frame right after loading runs every Start of the first scene before the first
        // command arrives.
        Engine.Frame(FrameTime);
    }

    /// <summary>`OBJECT METHOD [ARG]`, `wait SECONDS` or `show`.</summary>
    public static void Run(string line)
    {
        // Runs of spaces are dropped, so "GameManager  pause" splits into the same two words as
        // "GameManager pause".
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "show")
        {
            Show();
            return;
        }
        if (words[0] == "wait")
        {
            // The bound is parsed with the invariant culture, so "0.4" reads the same in any
            // locale; "wait 0.4" runs 26 frames, since 25/64 is below 0.4 and 26/64 is not.
            for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += FrameTime) Engine.Frame(FrameTime);
            return;
        }
        var target = GameObject.Find(words[0]);
        object arg = null;
        // A numeric third word is passed as an int; any other word is taken as the name of an
        // active object, whose Collider is passed, as in "Goat1 OnTriggerEnter Lion1Attack".
        if (words.Length > 2) arg = int.TryParse(words[2], out var number) ? number : GameObject.Find(words[2])?.GetComponent<Collider>();
        // Rejects an unknown or inactive target, a line with no method, and a third word that gave
        // neither a number nor a collider.
        if (target == null || words.Length < 2 || words.Length > 2 && arg == null)
        {
            Console.WriteLine("no such active object or line: " + line);
            return;
        }
        // After the message, one frame runs, so a command also advances time by one frame at the
        // current time scale.
        target.SendMessage(words[1], arg);
        Engine.Frame(FrameTime);
    }

    static void Show()
    {
        // Objects print in creation order, and inactive ones or ones under an inactive parent are
        // left out.
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            // Only Behaviours carry enabled, so a Collider or ParticleSystem never shows as
            // disabled.
            var off = string.Concat(o.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => " [" + b.GetType().Name + " disabled]"));
            Console.WriteLine(o.name + (text == null ? "" : ": " + text.text) + off);
        }
        Console.WriteLine("Time.timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
    }

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        // The parent is set at creation, so a child counts as inactive while its parent is,
        // whatever its own flag says.
        var o = new GameObject(name) { parent = parent };
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Obj(name, true, parent).AddComponent<Text>();
    }

    static void MainMenu()
    {
        var menu = new GameObject("GunSlection").AddComponent<GunSlection>();
        // Only the first gun starts active.
        menu.Guns = new[] { Obj("Gun1"), Obj("Gun2", false), Obj("Gun3", false), Obj("Gun4", false) };
        menu.GunLockImage = Obj("GunLockImage", false);
        // Parenting Guninfo to GunLockImage means the text is found only while the lock image is
        // active.
        menu.Guninfo = Label("Guninfo", menu.GunLockImage);
        menu.playbtn = Obj("playbtn");
        menu.LockPlayBtn = Obj("LockPlayBtn", false);
        menu.LockPanel = Obj("LockPanel");
        // HideBtnLockPnl is active itself, but it is visible only while LockPanel is active.
        menu.HideBtnLockPnl = Obj("HideBtnLockPnl", true, menu.LockPanel);
        menu.loadingpnl = Obj("loadingpnl");
    }

    static void GamePlay1()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.Pausepnl = Obj("Pausepnl");
        manager.lvelcmpltepnl = Obj("lvelcmpltepnl");
        manager.gameoverpnl = Obj("gameoverpnl");
        manager.lvelcompletedpnl = Obj("lvelcompletedpnl", false);
        manager.GameStartingBtn = Obj("GameStartingBtn");
        manager.gunInfoImage = Obj("gunInfoImage", false);
        manager.gunInfo = Label("gunInfo", manager.gunInfoImage);
        manager.AnimalAtackRedImage = Obj("AnimalAtackRedImage");
        manager.PauseBtn = Obj("PauseBtn");
        manager.RadarMap = Obj("RadarMap");
        manager.LevelNumber = Label("LevelNumber");
        manager.helptext = Label("helptext");
        manager.killLabel = Label("killLabel");
        new GameObject("AS_ActionCamera").AddComponent<AS_ActionCamera>();
        new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
        for (int i = 1; i <= 5; i++)
        {
            // Five goats tagged "Goats", each with a particle child and its own DamageManager
            // handed to HitAnimal as deadgoat.
            var goat = new GameObject("Goat" + i) { tag = "Goats" };
            var hit = goat.AddComponent<HitAnimal>();
            hit.GoatAnimal = goat;
            hit.ParticalsEffect = Obj("Goat" + i + "Particles", true, goat);
            hit.ParticalsEffect.AddComponent<ParticleSystem>();
            goat.AddComponent<Enemy>();
            goat.AddComponent<Animation>();
            hit.deadgoat = goat.AddComponent<DamageManager>();
            goat.AddComponent<GoatSimpleAI>();
        }
        // Eleven inactive lions tagged "Enemy"; LevelManger activates Lions[0] through
        // Lions[level], so levels 0 to 10 fit, and level 10 uses all 11.
        var lions = new GameObject[11];
        for (int i = 0; i < lions.Length; i++)
        {
            lions[i] = Obj("Lion" + (i + 1), false);
            lions[i].tag = "Enemy";
            lions[i].AddComponent<Enemy>();
            lions[i].AddComponent<DamageManager>();
            // Each lion's child "LionNAttack" is tagged "Attacking" and holds the Collider that a
            // typed line passes to a goat's OnTriggerEnter.
            new GameObject("Lion" + (i + 1) + "Attack") { tag = "Attacking", parent = lions[i] }.AddComponent<Collider>();
        }
        manager.LevelMangerObj = Obj("LevelMangerObj");
        manager.LevelMangerObj.AddComponent<LevelManger>().Lions = lions;
        var player = Obj("Player");
        player.AddComponent<InputSlectionDevice>();
        player.AddComponent<FPSInputController>();
        player.AddComponent<FPSInputControllerMobile>();
    }
}
