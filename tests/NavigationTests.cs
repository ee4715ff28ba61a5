/*
 * Checks scene navigation: each test registers scene builders with Engine.AddScene, loads a scene,
 * then drives taps, key presses and simulated time and reads the active scene name through Active.
 * The choice test also checks ad requests and PlayerPrefs "AdsCount", which carry over between its
 * reloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NavigationTests : Stage
{
    static string Active => SceneManager.GetActiveScene().name;

    [Fact]
    public void PlayLoadsTheSelection()
    {
        // The Play button at (0,-2) is wired to PlayBtn on the ODD3Screen1 object, so tapping that
        // point should open OOD3Screen2.
        Engine.AddScene("OOD3Screen1", () => Button("Play", 0, -2, Make("Title", 0, 0, typeof(ODD3Screen1)), "PlayBtn"));
        Engine.AddScene("OOD3Screen2", () => { });
        Engine.LoadFirst();
        Tap(0, -2);
        Assert.Equal("OOD3Screen2", Active);
    }

    [Fact]
    public void PagesStopAtBothEnds()
    {
        var s = Make("Selection", 0, 0, typeof(ODD3Screen2)).GetComponent<ODD3Screen2>();
        s.Scroll = Make("Scroll");
        s.MovePos = new[] { new Vector3(0, 0), new Vector3(-7, 0), new Vector3(-14, 0) };
        Button("Forward", 3, -5, s.gameObject, "Forward");
        Button("Backward", -3, -5, s.gameObject, "Backward");
        // Pairs of tap x and expected page: two forwards reach page 2 and a third stays there;
        // backwards then reach 1 and 0, and a further press stays at 0.
        foreach (var (x, page) in new[] { (3, 1), (3, 2), (3, 2), (-3, 1), (-3, 0), (-3, 0) })
        {
            Tap(x, -5);
            // 1.1 seconds lets the scroll finish moving before its position is checked.
            Engine.Run(1.1f);
            Near(s.MovePos[page].x, 0, s.Scroll.transform.localPosition);
        }
    }

    [Fact]
    public void ChoiceFadesAsksTheRotaAndLoads()
    {
        string[] games = { "OOD3Screen3", "OOD3Screen10", "OOD3Screen11", "OOD3Screen7", "OOD3Screen4", "OOD3Screen6", "OOD3Screen12", "OOD3Screen8", "OOD3Screen9" };
        string[] rota = { "Unity", "Chartboost", "Admob" };
        int choice = 0;
        // The lambda reads choice when the scene is built, so each reload in the loop wires the
        // button with the current value.
        Engine.AddScene("OOD3Screen2", () => Button("Game", 0, 0, Make("Selection", 0, 0, typeof(ODD3Screen2)), "Selection", choice));
        foreach (var g in games) Engine.AddScene(g, () => { });
        // Choices 1 to 9 map to games[choice - 1]; 0 and 10 fall outside the list and must stay on
        // OOD3Screen2.
        for (; choice <= 10; choice++)
        {
            Engine.LoadFirst();
            Tap(0, 0);
            // Fade timeline: the image is opaque at 0.45 s, part-faded at 1.35 s, and by 1.55 s
            // the new scene is active.
            Engine.Run(0.45f);
            var image = GameObject.Find("Image").GetComponent<Image>();
            Assert.Equal(1, image.color.a);
            Engine.Run(0.9f);
            Assert.InRange(image.color.a, 0.1f, 0.9f);
            Engine.Run(0.2f);
            Assert.Equal(choice >= 1 && choice <= 9 ? games[choice - 1] : "OOD3Screen2", Active);
            // Ad networks rotate by choice % 3, so choice 4 asks Chartboost; AdsCount is 2 on the
            // first pass and grows by one each time.
            Assert.Equal(rota[choice % 3], AdsHandler.Instance.Asked[choice]);
            Assert.Equal(choice + 2, PlayerPrefs.GetInt("AdsCount"));
        }
    }

    [Fact]
    public void BackAndReplayButtons()
    {
        Engine.AddScene("OOD3Screen1", () => { });
        Engine.AddScene("OOD3Screen2", () => { });
        foreach (var (scene, script) in new[] { ("OOD3Screen10", typeof(BtnNavigation)), ("OOD3Screen4", typeof(ODD3Screen4)) })
        {
            Engine.AddScene(scene, () =>
            {
                var nav = Make("Nav", 0, 0, script);
                Button("BackBtn", -2, 0, nav, "SelectionScreen");
                Button("Replay", 2, 0, nav, "RestartLevel");
            });
            SceneManager.LoadScene(scene);
            Engine.Frame();
            var before = GameObject.Find("Nav");
            // Replay reloads the same scene, so the old Nav is destroyed (it tests false) and a
            // new one exists.
            Tap(2, 0);
            Assert.Equal(scene, Active);
            Assert.False(before);
            Assert.True(GameObject.Find("Nav"));
            Tap(-2, 0);
            Assert.Equal("OOD3Screen2", Active);
        }
    }

    [Fact]
    public void BackKeyStepsBackOncePerPress()
    {
        Engine.AddScene("OOD3Screen1", () => Make("Title", 0, 0, typeof(DontDest)));
        Engine.AddScene("OOD3Screen2", () => { });
        Engine.AddScene("OOD3Screen3", () => { });
        Engine.LoadFirst();
        Engine.Frame();
        // Index 2 is the third registered scene, so two Escape presses walk back to OOD3Screen2,
        // then OOD3Screen1.
        SceneManager.LoadScene(2);
        Engine.Frame();
        foreach (var next in new[] { "OOD3Screen2", "OOD3Screen1" })
        {
            // The key is held for 0.05 s; one press must step back only once however long it is
            // held.
            Engine.Key(KeyCode.Escape, true);
            Engine.Run(0.05f);
            Engine.Key(KeyCode.Escape, false);
            Engine.Frame();
            Assert.Equal(next, Active);
            Assert.True(GameObject.FindObjectOfType<DontDest>());
            Assert.False(Engine.QuitRequested);
        }
        // On the first scene Escape requests quit instead of changing scene.
        Engine.Key(KeyCode.Escape, true);
        Engine.Frame();
        Assert.True(Engine.QuitRequested);
    }
}
