/*
 * Exercises single gameplay components on their own: each test builds only the objects and fields
 * a component uses, drives it with presses, moves, releases, tilt and simulated time, and checks
 * positions, sounds, particles and spawned children. Completion messages are counted through
 * Probe's hits field, and destroyed components are detected by testing the reference as false.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class PieceTests : Stage
{
    [Fact]
    public void SwipeFromAPetalDropsIt()
    {
        Make("Swipes", 0, 0, typeof(SwipeDetector), typeof(PetalsDown));
        // Slot 0 is left empty so xy[i] holds the source named "Xy" + i.
        var xy = new AudioSource[6];
        for (int i = 1; i <= 5; i++) xy[i] = Audio("Xy" + i);
        var petal = Make("Petal", 0, 0, typeof(BoxCollider2D));
        // A tap on the petal and a swipe that starts away from it must not drop the petal.
        Tap(0, 0);
        Down(3, 3);
        Move(0, 3);
        Engine.Release();
        Assert.False(petal.GetComponent<Rigidbody2D>());
        // Each swipe from the petal plays the next of Xy1 to Xy5; from the second pass on the
        // petal must already have a Rigidbody2D, and the sixth swipe plays none of the five.
        for (int i = 1; i <= 6; i++)
        {
            Assert.False(i > 1 && !petal.GetComponent<Rigidbody2D>());
            Down(0, 0);
            Move(2, 0);
            Engine.Release();
            for (int j = 1; j <= 5; j++) Assert.Equal(i == j, xy[j].isPlaying);
            // Stopping the current sound keeps the isPlaying check on the next pass about that
            // pass alone.
            if (i < 6) xy[i].Stop();
        }
        Assert.True(petal.GetComponent<Rigidbody2D>());
        // With PetalsDown removed, a swipe from the petal plays nothing.
        Object.Destroy(GameObject.Find("Swipes").GetComponent<PetalsDown>());
        Down(0, 0);
        Move(2, 0);
        Engine.Release();
        Assert.False(xy[1].isPlaying);
    }

    [Fact]
    public void DrinkFlowsOnlyWhileHeld()
    {
        Make("Cup", 0, 0, typeof(EatScript1));
        var drink = Make("Drinkables").transform;
        var tail = Make("Tail").transform;
        tail.eulerAngles = new Vector3(0, 0, 40);
        var sound = Audio("DrinkSound");
        // Holding for 2.5 s lowers the drink to about y -2.38 and turns the tail from 40 degrees
        // to 0.
        Down(0, 0);
        Engine.Run(2.5f);
        Engine.Release();
        Assert.Equal(-2.38f, drink.position.y, 1);
        Assert.Equal(0, tail.eulerAngles.z, 2);
        Assert.True(sound.isPlaying);
        // After release the drink must not move for another second.
        float y = drink.position.y;
        Engine.Run(1);
        Assert.Equal(y, drink.position.y);
    }

    [Fact]
    public void ToppingOnlyAfterAChoiceAndInside()
    {
        var eat = Make("Pizza", 0, 0, typeof(EatScript)).GetComponent<EatScript>();
        eat.GetComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        eat.topping1 = Engine.Prefab("Topping");
        eat.topping1.AddComponent<SpriteRenderer>();
        eat.sprite1 = new[] { new Sprite(), new Sprite() };
        var parent = Make("ToppingParent").transform;
        var click1 = Audio("Click1");
        var click2 = Audio("Click2");
        // A tap before any topping is chosen adds nothing.
        Tap(1, 2);
        Assert.Equal(0, parent.childCount);
        eat.gameObject.SendMessage("ToppinSelect", 2);
        Assert.True(click1.isPlaying);
        // (4.5, 0) is a point where a tap must be rejected even with a topping chosen.
        Tap(4.5f, 0);
        Assert.Equal(0, parent.childCount);
        // A valid tap spawns the topping at the tap point after 0.4 s, using sprite1[1] for choice
        // 2, scaled between 0.3 and 0.5 and turned between 45 and 350 degrees.
        Tap(1, 2);
        Engine.Run(0.4f);
        var t = parent.GetChild(0);
        Near(1, 2, t.position);
        Assert.Same(eat.sprite1[1], t.GetComponent<SpriteRenderer>().sprite);
        Assert.InRange(t.localScale.x, 0.3f, 0.5f);
        Assert.InRange(t.eulerAngles.z, 45, 350);
        Assert.True(click2.isPlaying);
    }

    [Fact]
    public void SprinklesOnceAToppingIsChosen()
    {
        var sound = Sounds("chime");
        // The cake sits at y -20, away from every tap, and only receives the ToppinSelect message.
        var eat = Make("Cake", 0, -20, typeof(EatScript));
        Audio("Click1");
        var spray = Make("Spray", 0, 0, typeof(SpraySprinkles)).GetComponent<SpraySprinkles>();
        spray.prefabSprikle = Engine.Prefab("Sprinkle");
        spray.prefabSprikle.AddComponent<SpriteRenderer>();
        var parent = (spray.sprinklesParent = Make("Sprinkles")).transform;
        spray.TagName = "Sprinkle";
        spray.maxPInsAtOnce = 5;
        var hands = Make("Hands", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        Make("Bowl", 0, 2, typeof(BoxCollider2D));
        // Tapping the bowl before a choice, or tapping outside it after one, must spawn no
        // sprinkles.
        Tap(0, 2);
        eat.SendMessage("ToppinSelect", 1);
        Tap(5, 5);
        Assert.Equal(0, parent.childCount);
        // Once chosen, a bowl tap spawns maxPInsAtOnce (5) sprinkles within 1.1 s, each tagged and
        // placed within 1.3 of the bowl's x and between y 0.7 and 2.
        Tap(0, 2);
        Engine.Run(1.1f);
        Assert.Equal(5, parent.childCount);
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal("Sprinkle", parent.GetChild(i).gameObject.tag);
            Assert.InRange(parent.GetChild(i).position.x, -1.3f, 1.3f);
            Assert.InRange(parent.GetChild(i).position.y, 0.7f, 2f);
        }
        Assert.Equal("chime", sound.clip.name);
        Assert.True(sound.isPlaying);
        Assert.False(hands.enabled);
    }

    /// <summary>
    /// Normalized time of the current state on layer 0, used to tell whether an animation advanced.
    /// </summary>
    static float Time(Animator a) => a.GetCurrentAnimatorStateInfo(0).normalizedTime;

    [Fact]
    public void MixerMixesInsideUntilTheClipEnds()
    {
        var sound = Sounds("YeahKids");
        var m = Make("Mixer", 0, 0, typeof(MixerDrag)).GetComponent<MixerDrag>();
        m.anim = Anim("Batter");
        m.animMixer = Anim("Blades");
        m.boolName = "Mixing";
        m.boolNameMixer = "Spin";
        m.XArea = m.YArea = new Vector2(-2, 2);
        m.type = MixerDrag.MixerTyper.Mixer;
        m.nextItem = Make("Next", 10);
        m.itemPos = new Vector2(0, -3);
        m.partic = Make("Stars", 0, 0, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        m.isPlay = m.isItemSoundPlay = true;
        m.soundClip = new AudioClip { name = "Whirr" };
        // Moving inside the -2..2 area for 0.5 s brings both animations to about half their clip,
        // in step.
        Down(0, 0);
        Move(1, 1);
        Engine.Run(0.5f);
        float t = Time(m.anim);
        Assert.InRange(t, 0.4f, 0.6f);
        Assert.Equal(t, Time(m.animMixer));
        // Outside the area the mixer is held at x 2 and the batter animation pauses with its time
        // unchanged.
        Move(5, 0);
        Engine.Run(0.5f);
        Near(2, 0, m.transform.position);
        Assert.Equal(0, m.anim.speed);
        Assert.Equal(t, Time(m.anim), 1);
        // Back inside, the extra 0.6 s takes the clip past its end, which removes the MixerDrag
        // component and plays particles and the YeahKids sound.
        Move(1, 1);
        Engine.Run(0.6f);
        Assert.False(m);
        Assert.True(m.partic.isPlaying);
        Assert.Equal("YeahKids", sound.clip.name);
        Assert.True(sound.isPlaying);
        Engine.Release();
        // After release the next item reaches itemPos and the mixer object ends at x 10.
        Engine.Run(2.1f);
        Near(0, -3, m.nextItem.transform.localPosition);
        Assert.Equal(10, X("Mixer"), 2);
    }

    [Fact]
    public void SpoonMixesInItsBoxThenLeaves()
    {
        var s = Make("Spoon", 0, 0.5f, typeof(MixerinRectDrag)).GetComponent<MixerinRectDrag>();
        s.anim = Anim("Dough");
        s.XArea = new Vector2(-1, 1);
        s.YArea = new Vector2(0.2f, 1.2f);
        var bowl = Make("Bowl", 0, -5, typeof(Probe)).GetComponent<Probe>();
        s.reciverObject = bowl.gameObject;
        s.MethodName = "Done";
        Down(0, 0.5f);
        // Dragging far outside the box leaves the spoon at (1.5, 1.5), and the dough animation
        // does not advance while it is there.
        Move(5, 5);
        Near(1.5f, 1.5f, s.transform.position);
        Engine.Run(0.5f);
        Assert.Equal(0, Time(s.anim));
        // Mixing inside for 1.2 s finishes: the component is removed and the bowl gets one Done
        // message.
        Move(0, 0.5f);
        Engine.Run(1.2f);
        Assert.False(s);
        Assert.Equal(1, bowl.hits);
        Engine.Release();
        Engine.Run(1.1f);
        Near(10, 0, GameObject.Find("Spoon").transform.localPosition);
    }

    [Fact]
    public void TrailToolDrawsOnlyInsideItsArea()
    {
        var d = Trail("Scraper");
        d.IsSoundPlay = true;
        d.playinclip = Audio("Scrape");
        d.isPlayParticle = true;
        var dust = (d.objParticle = Make("Dust", 0, 0, typeof(ParticleSystem))).GetComponent<ParticleSystem>();
        // old_pos is where the tool is expected to return on release.
        GameManager.Instance.old_pos = new Vector2(-5, 5);
        var lines = d.lineParent.transform;
        // The first move after the press starts a line; the second extends it, so the line holds
        // two points ending at (2, 0).
        Down(0, 0);
        Assert.True(d.playinclip.isPlaying);
        Move(1, 0);
        Move(2, 0);
        Assert.Equal(1, lines.childCount);
        var line = lines.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(2, line.positionCount);
        Near(2, 0, line.GetPosition(1));
        Assert.True(dust.isPlaying);
        // Leaving the area at (4, 0) stops the sound and dust, and coming back at (1, 1) starts a
        // second line.
        Move(4, 0);
        Assert.False(d.playinclip.isPlaying);
        Assert.False(dust.isPlaying);
        Move(1, 1);
        Assert.Equal(2, lines.childCount);
        Engine.Release();
        Near(-5, 5, d.transform.localPosition);
    }

    [Fact]
    public void PenStrokesKeepTheirPoints()
    {
        var pen = Make("Pen", -5, 5, typeof(TouchMousePosition), typeof(BoxCollider2D)).GetComponent<TouchMousePosition>();
        pen.lineDrawArea = Area();
        pen.line = Line();
        pen.lineParent = Make("Lines");
        pen.startingPoint = Make("Tip");
        pen.isPlayParticle = true;
        var cream = (pen.objParticle = Make("Cream", 0, 0, typeof(ParticleSystem))).GetComponent<ParticleSystem>();
        var sound = Audio("cream_s");
        GameManager.Instance.old_pos = new Vector2(-5, 5);
        // Each stroke gets its own line of three points (press point plus two moves); sound and
        // cream play only while pressed, and the pen returns to old_pos.
        for (int i = 0; i < 2; i++)
        {
            Down(-5, 5);
            Move(-4, i);
            Move(-3, i);
            Assert.True(sound.isPlaying && cream.isPlaying);
            Engine.Release();
            Assert.False(sound.isPlaying || cream.isPlaying);
            Near(-5, 5, pen.transform.localPosition);
            var line = pen.lineParent.transform.GetChild(i).GetComponent<LineRenderer>();
            Assert.Equal(3, line.positionCount);
            Near(-4, i, line.GetPosition(1));
            Near(-3, i, line.GetPosition(2));
        }
    }

    [Fact]
    public void KnivesMoveOnTheirLineAndCut()
    {
        var board = Make("Board", 0, -8, typeof(Probe)).GetComponent<Probe>();
        var slide = Audio("knife-slide");
        var down = Make("Knife", 1, 1, typeof(OneSideDrag)).GetComponent<OneSideDrag>();
        var column = Make("Knife2", -1, 0, typeof(OneSideDragX)).GetComponent<OneSideDragX>();
        down.CurrentObjectName = "Knife";
        down.startPos = new Vector2(1, 0);
        column.CurrentObjectName = "Knife2";
        column.startPos = new Vector2(-1, 0);
        down.MessageGameObject = column.MessageGameObject = board.gameObject;
        down.SendMethodName = column.SendMethodName = "Done";
        // The downward knife keeps x at 1 whatever the pointer's x, and after the first moves it
        // sits at y 0.95 even when the pointer goes up.
        Down(1, 1);
        Move(3, -3);
        Near(1, 0.95f, down.transform.position);
        Move(3, 2);
        Near(1, 0.95f, down.transform.position);
        Assert.True(slide.isPlaying);
        // Holding the drag down for 1.2 s finishes the cut: the component is removed and the board
        // gets its first Done.
        Move(3, -3);
        Engine.Run(1.2f);
        Engine.Release();
        Assert.False(down);
        Assert.Equal(1, board.hits);
        // The second knife keeps x -1 and follows the pointer's y; reaching y -3 finishes its cut
        // for the second Done.
        Down(-1, 0);
        Move(2, -1);
        Near(-1, -1, column.transform.position);
        Move(2, -3);
        Engine.Release();
        Assert.False(column);
        Assert.Equal(2, board.hits);
    }

    [Fact]
    public void HandleStretchesAlongItsBound()
    {
        var sound = Sounds("Click1");
        var h = Make("Handle", 0, 0, typeof(DragBounds1)).GetComponent<DragBounds1>();
        h.p1 = Make("P1");
        h.p2 = Make("P2", 0, 4);
        var layer = (h.ScaleObject = Make("Layer", 0, 0, typeof(SpriteRenderer))).transform;
        h.BoundonX = true;
        h.BoundOn = new Vector3(0, 1);
        // Pressing plays Click1; with BoundonX the handle ends at (0, 2) and the layer scale
        // becomes (1, 0.7).
        Down(0, 0);
        Assert.Equal("Click1", sound.clip.name);
        Move(1, 2);
        Engine.Release();
        Near(0, 2, h.transform.position);
        Near(1, 0.7f, layer.localScale);
        // Switching to BoundonY, the same kind of drag ends at (2.5, 0) with layer scale (0.825,
        // 1).
        h.BoundonX = false;
        h.BoundonY = true;
        h.BoundOn = new Vector3(1, 0);
        Down(0, 2);
        Move(3, 5);
        Engine.Release();
        Near(2.5f, 0, h.transform.position);
        Near(0.825f, 1, layer.localScale);
        h.gameObject.SendMessage("NotVisibleLayer");
        Assert.False(layer.GetComponent<SpriteRenderer>().enabled);
        h.gameObject.SendMessage("VisibleLayer");
        Assert.True(layer.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void TiltMovesWithinItsLimits()
    {
        var a = Make("Basket", 0, 0, typeof(AccelerationScript)).GetComponent<AccelerationScript>();
        // maximum, minimum and neg are non-public fields, so they are set by reflection.
        void Set(string field, object value) => typeof(AccelerationScript).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(a, value);
        Set("maximum", 2f);
        Set("minimum", -2f);
        a.speed = 1;
        Engine.Tilt(new Vector3(0.5f, 0, 0));
        // With tilt x 0.5 and speed 1 the basket moves 0.5 per second: 1 s gives 0.5, 5 s more
        // stops at the maximum 2, neg then gives 1.5 after 1 s, and 9 s more stops at -2.
        foreach (var (seconds, neg, x) in new[] { (1f, false, 0.5f), (5f, false, 2f), (1f, true, 1.5f), (9f, true, -2f) })
        {
            Set("neg", neg);
            Engine.Run(seconds);
            Assert.Equal(x, a.transform.position.x, 1);
        }
    }

    [Fact]
    public void NailTriggerRemovesWhatEnters()
    {
        Make("Nail", 0, 0, typeof(BoxColliderCheck)).AddComponent<BoxCollider>().isTrigger = true;
        var germs = Make("NailGerms1").transform;
        // Any object entering the trigger is removed next frame; "NailR1 (3)" leaves the germs'
        // scale at 1.
        var other = Make("NailR1 (3)", 0, 0, typeof(BoxCollider));
        Engine.Frame();
        Assert.False(other);
        Assert.Equal(1, germs.localScale.x);
        // "NailR1 (7)" is removed as well, and within 1.1 s the germs' x scale drops to 0.
        var seventh = Make("NailR1 (7)", 0, 0, typeof(BoxCollider));
        Engine.Run(1.1f);
        Assert.False(seventh);
        Assert.Equal(0, germs.localScale.x);
    }

    [Fact]
    public void FirstChildFadesInAfterItsDelay()
    {
        var star = Make("Star", 0, 0, typeof(SpriteRenderer));
        star.transform.SetParent(Make("Stars", 0, 0, typeof(ChildFade)).transform);
        var sprite = star.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        // At 6.4 s the child is just short of opaque; 0.2 s later alpha is exactly 1.
        Engine.Run(6.4f);
        Assert.InRange(sprite.color.a, 0.9f, 0.99f);
        Engine.Run(0.2f);
        Assert.Equal(1, sprite.color.a);
    }

    [Fact]
    public void CelebrationRunsItsTimeline()
    {
        var lp = Ending();
        lp.isPlayingMusic = true;
        lp.BlackScreen.SetActive(false);
        lp.face.SetActive(false);
        var black = lp.BlackScreen.GetComponent<SpriteRenderer>();
        black.color = new Color(0, 0, 0, 0);
        // Celebration timeline: the first face sprite and text show at once; by 1.35 s the black
        // screen is at alpha 0.8 with particles and music, the music object and first text go by
        // 2.45 s, particles stop by 10.55 s, the second text and face show at 11.55 s and are gone
        // by 13.55 s.
        lp.PlayParticle();
        Assert.Same(lp.FaceImage[0], lp.face.GetComponent<SpriteRenderer>().sprite);
        Assert.True(lp.myTextImages[0].enabled);
        Engine.Run(1.35f);
        Assert.True(lp.BlackScreen.activeInHierarchy);
        Assert.Equal(0.8f, black.color.a, 2);
        Assert.True(lp.myParticles[0].isPlaying);
        Assert.True(Get<AudioSource>("New Game Object").isPlaying);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("New Game Object"));
        Assert.False(lp.myTextImages[0].enabled);
        Engine.Run(8.1f);
        Assert.False(lp.myParticles[0].isPlaying);
        Engine.Run(1);
        Assert.False(lp.BlackScreen.activeInHierarchy);
        Assert.True(lp.myTextImages[1].enabled && lp.face.activeInHierarchy);
        Engine.Run(2);
        Assert.False(lp.myTextImages[1].enabled || lp.face.activeInHierarchy);
    }
}
