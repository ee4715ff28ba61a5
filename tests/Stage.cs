/*
 * Builds the scenes the tests drive: the Stage constructor resets the engine and shared game state
 * before each test, and the static helpers create named objects, wire tools and buttons, and feed
 * pointer input in world units. Tests run one at a time because they share the engine, the
 * GameManager instance and SoundManager's static instance.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean stand-in with a kept camera at the origin and builds its scene's
/// objects by name, as Unity would load them. Pointer helpers take world units.
/// </summary>
public abstract class Stage
{
    protected Stage()
    {
        Engine.Reset();
        // GameManager.Instance outlives a single test, so its flag is cleared here rather than
        // carried over from the previous test.
        GameManager.Instance.TopingActive = false;
        var camera = Make("Main Camera", 0, 0, typeof(Camera));
        camera.transform.position = new Vector3(0, 0, -10);
        // Kept across loads so that scenes a test loads still have this camera.
        UnityEngine.Object.DontDestroyOnLoad(camera);
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, params Type[] components)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        foreach (var c in components) g.AddComponent(c);
        return g;
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static float X(string name) => GameObject.Find(name).transform.localPosition.x;
    protected static AudioSource Audio(string name) => Make(name, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
    /// <summary>
    /// Maps world units to screen pixels at 100 per unit around (360, 640), so world (1, -2)
    /// becomes pixel (460, 440).
    /// </summary>
    protected static void Down(float x, float y) => Engine.Press(360 + x * 100, 640 + y * 100);
    protected static void Move(float x, float y) => Engine.Drag(360 + x * 100, 640 + y * 100);
    /// <summary>
    /// Press and release at one point move zero pixels, so SwipeDetector treats it as a tap and
    /// raises no swipe.
    /// </summary>
    protected static void Tap(float x, float y) { Down(x, y); Engine.Release(); }
    /// <summary>
    /// Both values are rounded to two decimal places before comparing, so 0.704 still matches 0.7.
    /// </summary>
    protected static void Near(float x, float y, Vector3 v) { Assert.Equal(x, v.x, 2); Assert.Equal(y, v.y, 2); }

    protected static cs2dButton Button(string name, float x, float y, GameObject to, string method, int value = 0)
    {
        var b = Make(name, x, y, typeof(cs2dButton)).GetComponent<cs2dButton>();
        b.MessageGameObject = to;
        b.SendMethodName = method;
        b.SendValue = value;
        return b;
    }

    /// <summary>The SoundManager with clips of these names; returns its effect AudioSource (the first).</summary>
    protected static AudioSource Sounds(params string[] names)
    {
        var m = Make("Sound", 0, 0, typeof(SoundManager)).GetComponent<SoundManager>();
        // Clips can be set after Awake because PlaySfx looks them up by name on each call.
        m.clips = Array.ConvertAll(names, n => new AudioClip { name = n });
        // RequireComponent adds this AudioSource before SoundManager's Awake adds the drag source,
        // so the first AudioSource found is the one PlaySfx plays on.
        return m.GetComponent<AudioSource>();
    }

    protected static Animator Anim(string name)
    {
        var a = Make(name, 0, 0, typeof(Animator)).GetComponent<Animator>();
        a.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = 1 } } };
        return a;
    }

    protected static GameObject Area()
    {
        // The corners BL and TR span a 6 by 6 unit square centred on the origin.
        var area = Make("Area");
        Make("BL", -3, -3).transform.SetParent(area.transform);
        Make("TR", 3, 3).transform.SetParent(area.transform);
        return area;
    }

    protected static GameObject Line()
    {
        var line = Engine.Prefab("Line");
        line.AddComponent<LineRenderer>();
        return line;
    }

    /// <summary>A trail tool (DragDrop2D) as the first child of the named set.</summary>
    protected static DragDrop2D Trail(string set)
    {
        var d = Make("Tool", 0, 0, typeof(DragDrop2D), typeof(BoxCollider2D)).GetComponent<DragDrop2D>();
        d.transform.SetParent(Make(set).transform);
        d.lineDrawArea = Area();
        d.line = Line();
        d.lineParent = Make("Lines");
        // The trail starts from the tool's own object.
        d.startingPoint = d.gameObject;
        return d;
    }

    /// <summary>BackBtn and Replay off screen, and the LastParticle celebration.</summary>
    protected static LastParticle Ending()
    {
        // Both start at (9, 9), off screen, so Ended can tell that they were moved in.
        Make("BackBtn", 9, 9);
        Make("Replay", 9, 9);
        var lp = Make("LastParticle", 0, 0, typeof(LastParticle)).GetComponent<LastParticle>();
        lp.BlackScreen = Make("BlackScreen", 0, 0, typeof(SpriteRenderer));
        lp.face = Make("Face", 0, 0, typeof(SpriteRenderer));
        lp.myParticles = new[] { Make("Burst", 0, 0, typeof(ParticleSystem)).GetComponent<ParticleSystem>() };
        lp.myTextImages = new[] { Make("Text1", 0, 0, typeof(SpriteRenderer)), Make("Text2", 0, 0, typeof(SpriteRenderer)) }
            .Select(t => t.GetComponent<SpriteRenderer>()).ToArray();
        foreach (var t in lp.myTextImages) t.enabled = false;
        lp.FaceImage = new[] { new Sprite() };
        lp.chillMusic = new[] { new AudioClip { length = 2 } };
        return lp;
    }

    /// <summary>The screen's end: back and replay in, and the celebration started (when given).</summary>
    protected static void Ended(LastParticle lp)
    {
        Near(0.7f, -0.7f, GameObject.Find("BackBtn").transform.localPosition);
        Near(1.8f, -0.7f, GameObject.Find("Replay").transform.localPosition);
        // The check lets screens without a celebration pass null and test only the buttons.
        if (lp) Assert.NotNull(lp.face.GetComponent<SpriteRenderer>().sprite);
    }
}

/// <summary>A receiver for the messages that tools send by name.</summary>
public class Probe : MonoBehaviour
{
    public int hits;
    /// <summary>
    /// Private, so only SendMessage reaches it; hits counts each delivery.
    /// </summary>
    void Done() => hits++;
}
