// The start: does the engine's part for one two-player match. It builds the objects that the menu
// and the level scenes would hold, feeds scripted input frame by frame and prints what the scripts
// show as it changes. The scripts themselves play.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Match
{
    /// <summary>
    /// Host.NewScene hands this array to SceneManager, whose GetActiveScene reports a scene's
    /// position in it as buildIndex, so "MainMenu" is 0 and "Level01" is 4.
    /// </summary>
    public static readonly string[] BuildOrder =
    {
        "MainMenu", "LevelSelect", "StoryMode", "Options", "Level01",
        "Player1WinScene01", "Player1WinScene02", "Player2WinScene01", "Player2WinScene02",
        "Player3WinScene01", "Player3WinScene02", "Player4WinScene01", "Player4WinScene02",
        "NoPlayerWins", "NoPlayerWins02", "NoPlayerWins03"
    };

    /// <summary>
    /// The text last printed for each label; Frames compares against it, so a watched value prints
    /// the first time and then only when it changes.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    static readonly List<(string label, Func<string> value)> watched = new List<(string, Func<string>)>();

    public static void Main()
    {
        // NewScene removes every existing object and clears input and time, so it has to run
        // before anything is built.
        Host.NewScene("MainMenu", BuildOrder);
        GameObject permanent = Permanent();
        Watch("music", () => permanent.GetComponent<AudioSource>().isPlaying ? "menu music playing" : "silent");
        Watch("scene", () => Host.OpenScene);
        Watch("players", () => permanent.GetComponent<NumberOfPlayers>().twoPlayer ? "two" : "not chosen");
        GameObject[] menu = { new GameObject("InitializeLocks"), new GameObject("TwoPlayerTrigger") };
        menu[0].AddComponent<InitializeLocks>();
        // Host.Add sets these fields by name through reflection and then calls Awake; a field name
        // the script lacks throws ArgumentException.
        Host.Add<LevelTrigger>(menu[1], "howManyPlayers", "two", "levelToTrigger", "Level01");
        Frames(1);
        // The trigger is delivered by hand: SendMessage calls OnTriggerEnter on each script of the
        // object, passing a collider tagged Player1, and does nothing if the object is inactive.
        menu[1].SendMessage("OnTriggerEnter", Tagged("Player1"));
        Frames(1);

        // The level: the menu's objects go, the permanent one stays.
        foreach (GameObject obj in menu) UnityEngine.Object.Destroy(obj, 0);
        // The menu objects are only queued for removal: they still run in the next frame and are
        // removed at its end, after the level below is built.
        GameController scores = Level();
        // Find returns the first active object with this exact name; the box is renamed "Player1"
        // while its ragdoll keeps "Player1 collider", so this is the box.
        Transform box = GameObject.Find("Player1").transform;
        Watch("P1 score", () => scores.P1ScoreText.text);
        Watch("P2 score", () => scores.p2ScoreText.text);
        Frames(1);
        Host.Keys.Add(KeyCode.W);
        Host.Keys.Add(KeyCode.D);
        // For ten frames W and D are held: GetKey sees them in each frame, but GetKeyDown only in
        // the first.
        Frames(10);
        Host.Keys.Clear();
        // The body's added force is only ever summed, so the printed z is the total of all ten
        // frames, and the yaw is wrapped into 0 to 360.
        Console.WriteLine("Player1 box after 10 steps: pushed " + box.GetComponent<Rigidbody>().addedForce.z + " forward, turned " + box.eulerAngles.y + " degrees");

        scores.AddScore(5);
        scores.p2AddScore(3);
        scores.AddScore(-2);
        // Each Press holds the button for one frame and releases it for one, so every press is a
        // fresh button-down; three rounds take twelve frames.
        for (int press = 0; press < 3; press++)
        {
            Press("P1_ResetToStart");
            Press("P2_ResetToStart");
        }
        // The win scene that EndGame loads holds none of the level's objects: the match ends there.
        while (Host.OpenScene == "Level01") Frames(1);
    }

    // The object that outlives the scenes: its music, its sound manager and the player count.
    public static GameObject Permanent()
    {
        var permanent = new GameObject("Permanent");
        AudioSource music = permanent.AddComponent<AudioSource>();
        Host.Add<SoundManager>(permanent, "musicSource", music, "menuClip", new AudioClip { name = "menu" });
        permanent.AddComponent<NumberOfPlayers>();
        return permanent;
    }

    // A level for up to four players: scores, boxes with ragdolls, limited resets and the match end.
    public static GameController Level()
    {
        GameController scores = Host.Add<GameController>(new GameObject("GameController"),
            "P1ScoreText", Text(), "p2ScoreText", Text(), "p3ScoreText", Text(), "p4ScoreText", Text());
        for (int n = 1; n <= 4; n++)
        {
            // Boxes start 3 apart along x, from Player1 at (3, 0.1, 0) to Player4 at (12, 0.1, 0),
            // just above the ground plane y = 0.
            var start = new Vector3(n * 3, 0.1f, 0);
            GameObject box = Tagged("Player" + n, start).gameObject;
            box.name = "Player" + n;
            box.AddComponent<Rigidbody>();
            GameObject ragdoll = Tagged("Player" + n, start).gameObject;
            ragdoll.AddComponent<Rigidbody>();
            Host.Add<BoxController_v2>(box, "player", "player" + n, "ragdoll", ragdoll.transform);

            GameObject restart = Tagged("Untagged", start).gameObject;
            restart.name = "P" + n + "RestartPoint";
            GUIText resetsLeft = Text();
            Host.Add<LimitedPlayerReset>(restart, "player", "player" + n, "HasLimitedResets", true,
                "playerNumber", "Player" + n, "resetsLeftText", resetsLeft, "boxLocation", restart.transform,
                "characterLocation", restart.transform, "playerCharacter", ragdoll);
            // Each lambda captures this iteration's resetsLeft, so the four labels read four
            // different texts.
            Watch("P" + n + " resets left", () => resetsLeft.text);
        }
        new GameObject("EndGame").AddComponent<EndGame>();
        return scores;
    }

    public static GUIText Text() => new GameObject("Text").AddComponent<GUIText>();

    public static Collider Tagged(string tag, Vector3 position = default)
    {
        var obj = new GameObject(tag + " collider") { tag = tag };
        obj.transform.position = position;
        return obj.AddComponent<Collider>();
    }

    public static void Press(string button)
    {
        Host.Buttons.Add(button);
        Frames(1);
        Host.Buttons.Remove(button);
        Frames(1);
    }

    static void Watch(string label, Func<string> value) => watched.Add((label, value));

    /// <summary>
    /// Each frame steps the host once, then prints every watched value whose text differs from the
    /// last one printed.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Step();
            foreach ((string label, Func<string> value) in watched)
            {
                string now = value();
                if (!shown.TryGetValue(label, out string before) || before != now)
                    Console.WriteLine(label + ": " + now);
                shown[label] = now;
            }
        }
    }
}
