// Plays the game's first scenes as Unity's player would: the scenes in build order, built in code,
// then one short session of taps, drags and keys, printing what each step changed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Objects get z 0, and AddComponent first adds any RequireComponent type the object lacks, such as
/// the AudioSource that SoundManager needs.
/// </summary>
static class Program
{
    static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        foreach (var c in components) g.AddComponent(c);
        return g;
    }

    static GameObject Button(string name, float x, float y, GameObject to, string method, int value = 0)
    {
        // cs2dButton requires a BoxCollider2D, so a 1 x 1 box centred on (x, y) comes with it; a
        // press counts only inside that box, e.g. x from -0.5 to 0.5 and y from -3.5 to -2.5 for
        // Play at (0, -3).
        var b = Make(name, x, y, typeof(cs2dButton)).GetComponent<cs2dButton>();
        b.MessageGameObject = to;
        b.SendMethodName = method;
        b.SendValue = value;
        return b.gameObject;
    }

    /// <summary>
    /// The camera sits at z -10 with x and y at 0, so screen pixel (360, 640) maps back to world
    /// (0, 0); Camera.main finds it by type, so each scene builds its own.
    /// </summary>
    static void Camera() => Make("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);

    // The pointer in world units, turned into the screen's pixels.
    static void Tap(float x, float y) { Engine.Press(360 + x * 100, 640 + y * 100); Engine.Release(); }

    static void Step(string what) => Console.WriteLine("== [" + SceneManager.GetActiveScene().name + "] " + what);

    static void Main()
    {
        // Scenes take build indices in the order added: OOD3Screen1 is 0, OOD3Screen2 is 1 and
        // OOD3Screen10 is 2; each lambda runs when its scene loads, after the last scene's unkept
        // root objects are destroyed.
        Engine.AddScene("OOD3Screen1", () =>
        {
            Camera();
            var title = Make("Title", 0, 0, typeof(ODD3Screen1), typeof(DontDest), typeof(SoundManager));
            // AddComponent leaves clips null and PlaySfx loops over it, so an empty array lets
            // sound calls run without throwing while they find no clip.
            title.GetComponent<SoundManager>().clips = new AudioClip[0];
            Button("Play", 0, -3, title, "PlayBtn");
        });
        Engine.AddScene("OOD3Screen2", () =>
        {
            Camera();
            var selection = Make("Selection", 0, 0, typeof(ODD3Screen2)).GetComponent<ODD3Screen2>();
            selection.Scroll = Make("Scroll", 0, 0);
            selection.MovePos = new[] { new Vector3(0, 0), new Vector3(-7, 0) };
            // SetParent keeps the world position, so Game1 sits at local (-2, 0) under Scroll and
            // moves with it whenever Scroll's local position changes.
            Button("Game1", -2, 0, selection.gameObject, "Selection", 1).transform.SetParent(selection.Scroll.transform);
            Button("Game2", 2, 0, selection.gameObject, "Selection", 2).transform.SetParent(selection.Scroll.transform);
            Button("Forward", 3, -5, selection.gameObject, "Forward");
            Button("Backward", -3, -5, selection.gameObject, "Backward");
        });
        Engine.AddScene("OOD3Screen10", () =>
        {
            Camera();
            var screen = Make("Screen", 0, 0, typeof(ODD3Screen10), typeof(BtnNavigation));
            Make("Water", 0, -10);
            Make("WaveRemove", 0, 0, typeof(AudioSource));
            var draw = Make("LineParent", 0, 0, typeof(DrawLine)).GetComponent<DrawLine>();
            draw.lineParent = draw.gameObject;
            // Prefab makes an asset object that Scene() skips, so GameObject.Find and scene loads
            // never reach this template; only copies made from it live in the scene.
            draw.line = Engine.Prefab("Line");
            draw.line.AddComponent<LineRenderer>();
            Button("Wash", -3, -5, screen, "WaitAndRemove");
            Button("BackBtn", 0.7f, -12, screen, "SelectionScreen");
            Button("Replay", 1.8f, -12, screen, "RestartLevel");
        });

        // LoadFirst builds scene 0 at once; the Frame after it runs Awake and Start on the new
        // objects before any tap.
        Engine.LoadFirst();
        Engine.Frame();
        Step("the title is showing");
        // Tap(0, -3) presses at pixel (360, 340), which the camera turns back into world (0, -3),
        // inside Play's box; the press and the release each run one frame.
        Tap(0, -3);
        Step("tapped Play");
        Tap(3, -5);
        // Run(1.1f) steps about 66 frames of 1/60 s, so coroutines and tweens due within 1.1 s
        // have run before the position is read.
        Engine.Run(1.1f);
        Step("paged forward: Scroll at " + GameObject.Find("Scroll").transform.localPosition);
        Tap(-3, -5);
        Engine.Run(1.1f);
        Step("paged back: Scroll at " + GameObject.Find("Scroll").transform.localPosition);
        Tap(2, 0);
        Engine.Run(1.6f);
        Step("chose game 2; ads asked of: " + string.Join(", ", AdsHandler.Instance.Asked));
        Engine.Run(8);
        Step("the water has come and gone: BackBtn at " + GameObject.Find("BackBtn").transform.localPosition);
        // Pixel (360, 740) is world (0, 1); the drag passes (1, 1) and ends at (2, 0.5), each
        // Press, Drag and Release running one frame.
        Engine.Press(360, 740);
        Engine.Drag(460, 740);
        Engine.Drag(560, 690);
        Engine.Release();
        // Reads the first child under LineParent; GetChild throws if the drag left none.
        var line = GameObject.Find("LineParent").transform.GetChild(0).GetComponent<LineRenderer>();
        Step("drew a line of " + line.positionCount + " points, ending at " + line.GetPosition(line.positionCount - 1));
        Tap(-3, -5);
        Engine.Run(1.1f);
        Step("washed: " + GameObject.Find("LineParent").transform.childCount + " lines left");
        Tap(0.7f, -0.7f);
        Step("tapped back");
        // A key counts as down only in the first Frame it is held, so it is released and a frame
        // run before the second press, letting GetKeyDown fire again.
        Engine.Key(KeyCode.Escape, true);
        Engine.Frame();
        Engine.Key(KeyCode.Escape, false);
        Engine.Frame();
        Step("pressed Escape");
        Engine.Key(KeyCode.Escape, true);
        Engine.Frame();
        // QuitRequested turns true only through Application.Quit, which here just sets it.
        Step("pressed Escape again: quit asked = " + Engine.QuitRequested);
    }
}
