/*
 * Runs the game as a text program: it loads the Logo scene, then reads one command per line from
 * standard input, plays it out over some engine frames, and prints a one-line state after each.
 * Frames is the only method that advances Engine. Before each frame it raises the contacts that no
 * physics produces: a ground stay for the player while the shared grounded flag is set, and
 * trigger messages to the destroyers. Run and Swipe set Input's static keys and touches only
 * around their Frames calls, so an input lasts exactly those frames.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part of a play: frames, the player's input, button clicks, contacts, and one line
/// of what the screen shows.
/// </summary>
public static class Game
{
    /// <summary>
    /// Names of the destroyer objects that Scenes builds; Frames looks them up by name on every
    /// frame.
    /// </summary>
    static readonly string[] destroyers = { "EnemyDestroyer", "EnemyDestroyer2", "DestroyerStreet" };

    /// <summary>
    /// Whether the player stands on the road; while it does, it touches it every frame.
    /// </summary>
    public static bool grounded = true;

    public static void Main()
    {
        Start("Logo");
        Console.WriteLine(State());
        string line;
        // The loop ends at the end of input. Blank lines are skipped, so Run always gets at least
        // one word.
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() != "")
            {
                Run(line);
                Console.WriteLine(State());
            }
        }
    }

    public static void Start(string scene)
    {
        // Register must come first, because the engine builds a scene by calling the builder
        // registered under its name.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // LoadScene only queues the name. The frame run here builds the scene at its end and calls
        // Awake, but Start waits until the first frame of the next command.
        Frames(1);
    }

    public static Dizo Player()
    {
        // Only active objects are found, so this is null until one of the character objects is
        // shown.
        return GameObject.FindGameObjectWithTag("Dizo")?.GetComponent<Dizo>();
    }

    public static T Find<T>() where T : Component
    {
        // Searches every object in the scene, shown or hidden, in creation order. Prefabs are not
        // in Engine.objects, so they are never found.
        return Engine.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            var player = Player();
            var ground = GameObject.FindGameObjectWithTag("ground");
            if (grounded && player != null && ground != null)
            {
                player.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = ground });
            }
            // This is a snapshot taken before any message is sent, so handlers that create or
            // destroy objects cannot change the lists being walked.
            var boxes = Engine.objects.Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
            foreach (var d in Engine.objects.Where(g => destroyers.Contains(g.name)).ToList())
            {
                // The message goes to the destroyer, once per frame for each box below it and for
                // as long as the box stays below. For example, a car at y -31 meets a destroyer at
                // -30 on every frame, while a car at -29 never does.
                foreach (var box in boxes.Where(b => b.transform.position.y < d.transform.position.y))
                {
                    d.SendMessage("OnTriggerEnter", box);
                }
            }
            Engine.Frame(1f / 60f);
        }
    }

    public static void Run(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "wait":
                Frames(int.Parse(w[1]));
                break;
            case "key":
                // For example, key a 3 holds a for three frames and releases it before the next
                // command.
                Input.keys.Add(w[1]);
                Frames(int.Parse(w[2]));
                Input.keys.Remove(w[1]);
                break;
            case "swipe":
                Swipe(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 5);
                break;
            case "click":
                Click(w[1]);
                Frames(1);
                break;
            case "hit":
                // A new object named and tagged TAG stands for what the player ran into; it stays
                // in the scene at the origin.
                var other = new GameObject(w[1]) { tag = w[1] }.AddComponent<BoxCollider>();
                Player()?.gameObject.SendMessage("OnTriggerEnter", other);
                Frames(1);
                break;
            case "ground":
            case "air":
                // air sends one exit and stops the stay messages that Frames sends; ground resumes
                // them from the next frame.
                grounded = w[0] == "ground";
                if (!grounded)
                {
                    Player()?.gameObject.SendMessage("OnCollisionExit", new Collision { gameObject = GameObject.FindGameObjectWithTag("ground") });
                }
                Frames(1);
                break;
            default:
                Console.WriteLine("commands: wait N, key K N, swipe DX DY, click B, hit TAG, ground, air");
                break;
        }
    }

    /// <summary>
    /// A touch that begins, stays still for a number of frames (five in the swipe command, 0.1 s in
    /// all), then ends dx, dy pixels away.
    /// </summary>
    public static void Swipe(float dx, float dy, int stillFrames)
    {
        var from = new Vector2(500f, 800f);
        Input.touches.Add(new Touch { position = from, phase = TouchPhase.Began });
        Frames(1);
        Input.touches[0] = new Touch { position = from, phase = TouchPhase.Stationary };
        Frames(stillFrames);
        // The touch starts at a fixed point, so swipe 100 0 ends it at (600, 800).
        Input.touches[0] = new Touch { position = new Vector2(from.x + dx, from.y + dy), phase = TouchPhase.Ended };
        Frames(1);
        Input.touches.Clear();
    }

    /// <summary>
    /// A button works only while the object that holds it is shown.
    /// </summary>
    static void Click(string button)
    {
        // dizo, artiz, keko, leaderboard and any unknown name all need the menu object, so the
        // list of buttons prints only while the menu is shown.
        string holder = button == "start" ? "StartGame" : button == "restart" ? "gameOverPanel" : button == "buyartiz" ? "BuyBar" : button == "buykeko" ? "BuyBar1" : "menu";
        if (GameObject.Find(holder) == null)
        {
            Console.WriteLine("no button " + button + " on the screen");
            return;
        }
        var cm = Find<CharacterManager>();
        switch (button)
        {
            case "start": Player().StartGame(); break;
            case "dizo": cm.yenidizo(); break;
            case "artiz": cm.artizdizo(); break;
            case "keko": cm.Keko(); break;
            case "buyartiz": cm.BuyArtizDizo(); break;
            case "buykeko": cm.BuyKeko(); break;
            case "restart": Find<uiManager>().Restart(); break;
            case "leaderboard": Find<ShowLeaderBoard>().OpenLeaderBoard(); break;
            default: Console.WriteLine("buttons: start, dizo, artiz, keko, buyartiz, buykeko, restart, leaderboard"); break;
        }
    }

    static int Count(Func<GameObject, bool> which)
    {
        return Engine.objects.Count(which);
    }

    public static string State()
    {
        var p = Player();
        var ui = Find<uiManager>();
        // Before a character is shown, and in the Logo scene, only the scene name is printed.
        if (p == null || ui == null)
        {
            return "scene " + Engine.scene;
        }
        // Counts go by object name. Instantiate copies keep the prefab's name in this engine, and
        // the prefabs themselves are not in the scene, so they are not counted.
        return string.Format(CultureInfo.InvariantCulture,
            "scene {0} | play {1} sp {2:0.0} score {3} money {4} gameOver {5} overAnim {6} | x {7:0.0} y {8:0.0} v {9} grounded {10} height {11} | cars {12} buildings {13} decorations {14} | Money {15} highScore {16} CharacterChoose {17}",
            Engine.scene, p.cmranm.Play, ui.sp, ui.scoreText.text, ui.moneyText.text, ui.gameOver, ui.overAnim,
            p.transform.position.x, p.transform.position.y, p.rb?.velocity, p.isGrounded, p.capsl.height,
            Count(g => g.name == "car"), Count(g => g.name == "building"), Count(g => g.name == "decoration"),
            PlayerPrefs.GetFloat("Money"), PlayerPrefs.GetInt("highScore"), PlayerPrefs.GetInt("CharacterChoose"));
    }
}
