/*
 * Drives whole screen scripts through their steps: each test builds the named objects a screen
 * expects, sends the messages its tools would send or taps its buttons, advances simulated time,
 * and checks what is shown, where tools move, and the closing celebration through Ending and
 * Ended. Tools leaving the screen are checked at x 12 and arriving ones at x 0.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Stage
{
    static void Knife(string name, float x, string method, GameObject to)
    {
        // The knife starts off screen at x 10, with startPos giving the spot on y 2.7 where the
        // screen is expected to bring it, and its cut reports to the given object through method.
        var k = Make(name, 10, 2.7f, typeof(OneSideDrag)).GetComponent<OneSideDrag>();
        k.CurrentObjectName = name;
        k.startPos = new Vector2(x, 2.7f);
        k.MessageGameObject = to;
        k.SendMethodName = method;
    }

    [Fact]
    public void HoneycombScrapeCutAndPress()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen3));
        // Parts that are shown or hidden get a SpriteRenderer; the others are plain objects.
        foreach (var n in "CombDust CutLine1 CutLine2 Comb1 Comb2 HintArrow1 HintArrow2 HintArrow3 CombS1C CombS2C CombS3C".Split())
            Make(n, 0, 0, typeof(SpriteRenderer));
        foreach (var n in "Comb4 Comb5 Bg Bg1 BHoney".Split()) Make(n);
        Make("Bowl", 10);
        Audio("drops");
        var scraper = Trail("ScraperSet");
        Knife("Knife", 0.87f, "CuttingFirstLine", s);
        Knife("Knife1", -0.63f, "CuttingSecondLine", s);
        for (int i = 1; i <= 3; i++)
        {
            Make("CombP" + i, 0, 0, typeof(ParticleSystem));
            // The first press method has no number suffix, giving PressingHoneyComb,
            // PressingHoneyComb2 and PressingHoneyComb3.
            Button("CombS" + i, 10, -3, s, "PressingHoneyComb" + (i > 1 ? i.ToString() : ""));
        }
        var lp = Ending();
        Engine.Frame();
        // Finishing the scrape hides the dust, disables the scraper, shows the second cut line and
        // brings the first knife to (0.87, 2.7).
        s.SendMessage("CombLayerComplete");
        Engine.Run(1.1f);
        Assert.False(Get<SpriteRenderer>("CombDust").enabled);
        Assert.False(scraper.enabled);
        Assert.True(Get<SpriteRenderer>("CutLine2").enabled);
        Near(0.87f, 2.7f, GameObject.Find("Knife").transform.localPosition);
        // Holding the cut for 1.8 s finishes it and removes that knife; 1.1 s later the second
        // knife is ready at x -0.63.
        Down(0.87f, 2.7f);
        Move(0.87f, -3);
        Engine.Run(1.8f);
        Engine.Release();
        Assert.Null(GameObject.Find("Knife"));
        Engine.Run(1.1f);
        Down(-0.63f, 2.7f);
        Move(-0.63f, -3);
        Engine.Run(1.8f);
        Engine.Release();
        // After the second cut, the bowl arrives at x 0 within 5.1 s.
        Engine.Run(5.1f);
        Assert.Equal(0, X("Bowl"), 2);
        // Honey level after each of the three presses, with 6.2 s allowed for each to settle.
        float[] honey = { -1.13f, -0.7f, -0.45f };
        for (int i = 1; i <= 3; i++)
        {
            Tap(0, -3);
            Assert.True(Get<ParticleSystem>("CombP" + i).isPlaying);
            Engine.Run(6.2f);
            Assert.Equal(honey[i - 1], GameObject.Find("BHoney").transform.localPosition.y, 2);
        }
        Ended(lp);
    }

    [Fact]
    public void BreadMachineThenRazor()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen4)).GetComponent<ODD3Screen4>();
        var big = Make("BreadBig", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var small = Make("BreadSmall", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var machine = Trail("MMechine");
        Trail("MRazer");
        s.items = new[] { Make("Machine"), Make("Razor") };
        s.items[1].SetActive(false);
        Make("Razer", 10);
        var lp = Ending();
        Engine.Frame();
        // Finishing the machine hides the big bread, sends the machine to x 12, swaps the active
        // item, brings the razor to x 0, and sets the small bread to show outside masks at sorting
        // order 7.
        s.gameObject.SendMessage("RazerMechineBreadComplete");
        Engine.Run(2.1f);
        Assert.False(big.enabled);
        Assert.False(machine.enabled);
        Assert.Equal(12, X("MMechine"), 2);
        Assert.False(s.items[0].activeInHierarchy);
        Assert.True(s.items[1].activeInHierarchy);
        Assert.Equal(0, X("Razer"), 2);
        Assert.Equal(SpriteMaskInteraction.VisibleOutsideMask, small.maskInteraction);
        Assert.Equal(7, small.sortingOrder);
        s.gameObject.SendMessage("RazerBreadComplete");
        Engine.Run(2.1f);
        Assert.False(small.enabled);
        Assert.Equal(12, X("MRazer"), 2);
        Ended(lp);
    }

    [Fact]
    public void BreadSecondVersion()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Scene4_1)).GetComponent<ODD3Scene4_1>();
        Make("BreadBig", 0, 0, typeof(SpriteRenderer));
        Make("BreadSmall", 0, 0, typeof(SpriteRenderer));
        s.Mechine = Make("MMechine");
        s.Razer = Make("Razer", 10);
        s.Razer.SetActive(false);
        Trail("MRazer");
        var lp = Ending();
        Engine.Frame();
        // The second version swaps the machine object for the razor directly, and BackRazer then
        // hides the small bread.
        s.gameObject.SendMessage("ChangeofOBject");
        Engine.Run(2.1f);
        Assert.False(s.Mechine.activeInHierarchy);
        Assert.True(s.Razer.activeInHierarchy);
        Assert.Equal(0, X("Razer"), 2);
        s.gameObject.SendMessage("BackRazer");
        Engine.Run(2.1f);
        Assert.False(Get<SpriteRenderer>("BreadSmall").enabled);
        Ended(lp);
    }

    [Fact]
    public void HandZoomsOnFingers()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen5)).GetComponent<ODD3Screen5>();
        var hand = (s.Hand = Make("Hand")).transform;
        var finger = Button("Finger", 0, -5, s.gameObject, "ZoomHandsFinger");
        // The hand stays at the origin for 2.9 s, then by 4.1 s moves to (4.7, -3.7) at scale 2.
        Engine.Run(2.9f);
        Near(0, 0, hand.localPosition);
        Engine.Run(1.2f);
        Near(4.7f, -3.7f, hand.localPosition);
        Assert.Equal(2, hand.localScale.x, 2);
        // Finger values 4 and 9 both lead to the same zoom: (-4.5, -9) at scale 3.
        foreach (var n in new[] { 4, 9 })
        {
            finger.SendValue = n;
            Tap(0, -5);
            Engine.Run(1.1f);
            Near(-4.5f, -9, hand.localPosition);
            Assert.Equal(3, hand.localScale.x, 2);
        }
    }

    [Fact]
    public void LiceOnlyAfterTheHaircut()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen6));
        Make("Hair", 0, 0, typeof(SpriteRenderer));
        Make("TextToKill", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        var machine = Trail("MMechine");
        var hit = Audio("LiceHit");
        var lp = Ending();
        for (int i = 1; i <= 5; i++)
        {
            var b = Button("Lice (" + i + ")", i - 3, -4, s, "Antilise", i);
            b.gameObject.AddComponent<SpriteRenderer>();
            // The button components start disabled, so the tap before the haircut leaves the first
            // louse visible and plays no hit sound.
            b.enabled = false;
            Make("Bite").transform.SetParent(b.transform);
        }
        Engine.Frame();
        Tap(-2, -4);
        Assert.True(Get<SpriteRenderer>("Lice (1)").enabled);
        Assert.False(hit.isPlaying);
        // The haircut message hides the hair, shows the kill prompt and disables the machine,
        // which then leaves to x 12.
        s.SendMessage("AfterHairCutting");
        Assert.False(Get<SpriteRenderer>("Hair").enabled);
        Assert.True(Get<SpriteRenderer>("TextToKill").enabled);
        Assert.False(machine.enabled);
        Engine.Run(1.1f);
        Assert.Equal(12, X("MMechine"), 2);
        // Each louse needs two taps to hide; the back button stays at (9, 9) until the last one is
        // gone.
        for (int i = 1; i <= 5; i++)
        {
            Near(9, 9, GameObject.Find("BackBtn").transform.localPosition);
            Tap(i - 3, -4);
            Tap(i - 3, -4);
            Assert.False(Get<SpriteRenderer>("Lice (" + i + ")").enabled);
        }
        Assert.True(hit.isPlaying);
        Engine.Run(1.1f);
        Ended(lp);
    }

    [Fact]
    public void PaintingSevenStrips()
    {
        var s = Make("Screen", 0, 0, typeof(ODD2Screen8));
        Audio("ColorSwipe");
        var lp = Ending();
        var mask = Make("Mask");
        var hints = new[] { Make("Hint", 0, 0, typeof(DG.Tweening.DOTweenAnimation)), Make("HintArrow", 0, 0, typeof(SpriteRenderer)), Make("HintText") };
        hints[1].GetComponent<SpriteRenderer>().enabled = false;
        for (int i = 0; i < 7; i++)
        {
            // Seven strips, one per row from y -3 to 3, each with its own roller starting at x -2.
            float y = i - 3;
            var r = Make("Roller" + i, -2, y, typeof(DragOnXWithYContant)).GetComponent<DragOnXWithYContant>();
            r.CurrentObjectName = r.name;
            r.MessageGameObject = s;
            r.SendMethodName = "HitAfterPaint";
            r.startPos = new Vector2(-2, y);
            r.MaskObjectMove = mask;
            // Only the first roller shows the hint, whose animation and arrow must be running once
            // it is pressed.
            r.isPlayHint = i == 0;
            r.hintSet = hints;
            Down(-2, y);
            if (i == 0) Assert.True(hints[0].GetComponent<DG.Tweening.DOTweenAnimation>().isPlaying && hints[1].GetComponent<SpriteRenderer>().enabled);
            // Halfway along, the mask follows at x -6 on the roller's BoundOnY and the roller has
            // shrunk in x.
            Move(0, y);
            Near(-6, r.BoundOnY, mask.transform.position);
            Assert.True(r.transform.localScale.x < 1);
            Move(3, y);
            Engine.Release();
            Assert.False(r);
            // Reaching x 3 and releasing finishes the strip; the face sprite is set only after the
            // seventh.
            Assert.Equal(i == 6, lp.face.GetComponent<SpriteRenderer>().sprite != null);
        }
        Assert.False(hints[0].activeInHierarchy);
        Engine.Run(1.1f);
        Ended(lp);
    }

    [Fact]
    public void ToyDropsAfterAGlass()
    {
        var s = Make("Screen", 0, 0, typeof(Odd3Screen9)).GetComponent<Odd3Screen9>();
        s.toyImage = new[] { new Sprite(), new Sprite() };
        s.Bar = Make("Bar");
        s.toy = Make("Toy", 0, 0, typeof(SpriteRenderer), typeof(Rigidbody));
        var toy = s.toy.GetComponent<SpriteRenderer>();
        toy.enabled = false;
        s.toy.GetComponent<Rigidbody>().isKinematic = true;
        Ending();
        Button("Glass2", 2, -5, s.gameObject, "GlassSelction", 2);
        // Glass 2 picks toyImage[1], shows the toy, turns on its physics and hides the bar.
        Tap(2, -5);
        Assert.True(toy.enabled);
        Assert.Same(s.toyImage[1], toy.sprite);
        Assert.False(s.toy.GetComponent<Rigidbody>().isKinematic);
        Assert.False(s.Bar.activeInHierarchy);
        // The back button is still at (9, 9) after 4.9 s; the ending comes 1.2 s later.
        Engine.Run(4.9f);
        Near(9, 9, GameObject.Find("BackBtn").transform.localPosition);
        Engine.Run(1.2f);
        Ended(null);
    }

    [Fact]
    public void WaterWashesTheLinesAway()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen10));
        Ending();
        var water = Make("Water", 0, -10).transform;
        var wave = Audio("WaveRemove");
        var draw = Make("LineParent", 0, 0, typeof(DrawLine)).GetComponent<DrawLine>();
        draw.lineParent = draw.gameObject;
        draw.line = Line();
        Button("Wash", 3, -5, s, "WaitAndRemove");
        // The water rises from y -10 to 10 within 3.1 s before the ending is checked.
        Engine.Run(3.1f);
        Near(0, 10, water.localPosition);
        Engine.Run(5);
        Ended(null);
        var lines = draw.transform;
        // Each stroke adds one child line of three points, from the press point to the last move.
        for (int i = 0; i < 2; i++)
        {
            Down(0, i);
            Move(1, i);
            Move(2, i);
            Engine.Release();
            Assert.Equal(i + 1, lines.childCount);
        }
        var line = lines.GetChild(1).GetComponent<LineRenderer>();
        Assert.Equal(3, line.positionCount);
        Near(0, 1, line.GetPosition(0));
        Near(2, 1, line.GetPosition(2));
        // The wash button plays the wave sound, and within 1.1 s every line is gone.
        Tap(3, -5);
        Assert.True(wave.isPlaying);
        Engine.Run(1.1f);
        Assert.Equal(0, lines.childCount);
    }

    [Fact]
    public void MagnetBallsPetalsAndCleaner()
    {
        var s = Make("Screen", 0, 0, typeof(ODD3Screen12)).GetComponent<ODD3Screen12>();
        s.MagnetImage = new[] { new Sprite(), new Sprite() };
        s.BallImage = new[] { new Sprite(), new Sprite() };
        var lp = Ending();
        var top = Make("BallTop", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var text = Make("TextRead", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var field = Audio("MagneticField");
        var xy1 = Audio("Xy1");
        var bar = Make("Bar", 0, 0, typeof(RectTransform)).GetComponent<RectTransform>();
        var magnet = Make("Magnet", 9, 0, typeof(Drag2d), typeof(SpriteRenderer));
        var check = Make("Check", 0, 0, typeof(ColliderCheck)).AddComponent<BoxCollider2D>();
        check.size = new Vector2(6, 6);
        check.isTrigger = true;
        Button("Magnet2", -3, -5, s.gameObject, "MagnetSelect", 2);
        // Magnet 2 picks index 1 from both sprite arrays; after 8.1 s the magnet rests at (1.7,
        // 3.3).
        Tap(-3, -5);
        Assert.Same(s.BallImage[1], top.sprite);
        Assert.Same(s.MagnetImage[1], magnet.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(8.1f);
        Near(1.7f, 3.3f, magnet.transform.localPosition);
        Ended(null);

        // Pressing the magnet moves the bar to x -200 and shows the text; release brings it back
        // to 0.
        Down(1.7f, 3.3f);
        Assert.Equal(-200, bar.anchoredPosition.x);
        Assert.True(text.enabled);
        // At x 2 the ball top is at half alpha with the field at half volume; at x 6 the field
        // stops and the top is clear.
        Move(2, 0);
        Engine.Frame();
        Assert.Equal(0.5f, top.color.a, 2);
        Assert.Equal(0.5f, field.volume, 2);
        Assert.True(field.isPlaying);
        Move(6, 0);
        Engine.Frame();
        Assert.False(field.isPlaying);
        Assert.Equal(0, top.color.a);
        Engine.Release();
        Assert.Equal(0, bar.anchoredPosition.x);

        // A ball tagged Ball entering the check is retagged BallHit, gets gravity and plays Xy1.
        var ball = Make("Ball", -1, 0, typeof(BoxCollider2D), typeof(Rigidbody2D));
        ball.tag = "Ball";
        ball.GetComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Frame();
        Assert.Equal("BallHit", ball.tag);
        Assert.Equal(1, ball.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(xy1.isPlaying);

        var face = lp.face.GetComponent<SpriteRenderer>();
        Make("Sink", 0, -20, typeof(ColliderCheckDestroy)).AddComponent<BoxCollider2D>().isTrigger = true;
        // The sink removes each entering object; the face sprite is set only by the next one after
        // count, so by the 195th ball and the 21st petal, and it is cleared between the two runs.
        foreach (var (name, tag, y, count) in new[] { ("B", "BallHit", -20f, 194), ("P", "Petal", 0f, 20) })
        {
            for (int i = 0; i < count; i++) Make(name, 0, y, typeof(BoxCollider2D)).tag = tag;
            Engine.Frame();
            Assert.Null(GameObject.Find(name));
            Assert.Null(face.sprite);
            Make(name, 0, y, typeof(BoxCollider2D)).tag = tag;
            Engine.Frame();
            Assert.NotNull(face.sprite);
            face.sprite = null;
        }

        var cleaner = Make("Cleaner", -6, 6, typeof(Drag2d)).transform;
        // Holding the cleaner for 1.1 s turns it to 175 degrees.
        Down(-6, 6);
        Engine.Run(1.1f);
        Assert.Equal(175, cleaner.eulerAngles.z, 1);
        Engine.Release();
        Engine.Run(0.6f);
        Assert.Equal(-175, cleaner.eulerAngles.z, 1);
    }
}
