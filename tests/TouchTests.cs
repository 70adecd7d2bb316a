/*
 * Tests the touch components by loading level 8 through Play.Level with the objects a build
 * callback adds, feeding input lines or raw touches, and recording each event in hits as the
 * object's name plus a one-letter tag. Assertions check which events fire, their order and where
 * the object ends up. The animation tests run twice, once with an Image and once with a
 * SpriteRenderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TouchTests
{
    /// <summary>
    /// Tags: s start, f finished, t tap, w swipe, h hold, m move, n TapNoThrough, d drag start.
    /// </summary>
    List<string> hits = new List<string>();
    /// <summary>
    /// Looked up on each use, so it finds the object of whichever level is loaded.
    /// </summary>
    static Transform A => Play.Find("A").transform;
    static void Frames(int n) => Player.Frames(n);

    // Level 8 (no script of its own) with the objects that build makes.
    static void Level(Action<BaseLevel> build, bool multi = false)
    {
        Play.Level<BaseLevel>(8, build);
        // Tests that pass true feed two-finger lines such as touch 0 0 0.2 0.
        Input.multiTouchEnabled = multi;
    }

    void Rec(ObjectAndFingerEvent e, string what) => e.AddListener((g, f) => hits.Add(g.name + what));

    [Fact]
    public void DragFollowsOneFinger()
    {
        Level(l => { var d = Play.Obj("A", l).With<Drag>(l); Rec(d.OnDragStartEvent, "s"); Rec(d.OnActFinishedEvent, "f"); });
        Play.Drag(0, 0, 1, 0);
        // The first of the move's four steps passes the threshold; the other three are followed.
        Assert.Equal(0.75f, A.position.x, 3);
        Assert.Equal(new[] { "As", "Af" }, hits);
    }

    [Fact]
    public void DragWaitsForTheThresholdAndOneFinger()
    {
        Level(l => Rec(Play.Obj("A", l).With<Drag>(l).OnDragStartEvent, "s"), true);
        // A move of 0.09 units stays under the threshold.
        Play.Drag(0, 0, 0.09f, 0);
        // Two fingers each move a full unit, but a drag needs one finger, so nothing starts.
        Play.Do("touch 0 0 0.2 0", "move 1 0 1 0", "lift");
        Assert.Equal(0, A.position.x);
        Assert.Empty(hits);
    }

    [Fact]
    public void TapFiresOnATapOnTheObject()
    {
        Level(l => Rec(Play.Obj("A", l).With<Tap>(l).OnActFinishedEvent, "t"));
        Play.Tap(0, 0);
        Assert.Equal(new[] { "At" }, hits);
    }

    [Fact]
    public void TapNoThroughFiresOnAShortPress()
    {
        Level(l => Play.Obj("A", l).AddComponent<TapNoThrough>().OnTapFinishedEvent.AddListener(g => hits.Add(g.name)));
        Play.Tap(0, 0);
        // The frame after the lift is allowed before the event is expected.
        Frames(1);
        Assert.Equal(new[] { "A" }, hits);
    }

    [Fact]
    public void TapNoThroughLetsNoLongPressFireButLaterTapsStill()
    {
        Level(l => Play.Obj("A", l).AddComponent<TapNoThrough>().OnTapFinishedEvent.AddListener(g => hits.Add(g.name)));
        // A 0.2 s hold counts as a long press and reports nothing.
        Play.Hold(0, 0, 0.2f);
        Frames(1);
        Assert.Empty(hits);
        // Later short taps each still fire, so the long press leaves nothing that blocks them.
        for (int i = 0; i < 2; i++) { Play.Tap(0, 0); Frames(1); }
        Assert.Equal(new[] { "A", "A" }, hits);
    }

    [Fact]
    public void HoldReportsEveryFrameThenFinishes()
    {
        Level(l => { var h = Play.Obj("A", l).With<Hold>(l); Rec(h.OnHoldEvent, "h"); Rec(h.OnActFinishedEvent, "f"); });
        Play.Hold(0, 0, 0.5f);
        // 31 is the 30 frames of 0.5 s at 60 fps plus one more frame.
        Assert.Equal(31, hits.FindAll(h => h == "Ah").Count);
        Assert.Equal("Af", hits[^1]);
    }

    [Fact]
    public void SwipeFiresOnASwipeFromTheObject()
    {
        Level(l => Rec(Play.Obj("A", l).With<Swipe>(l).OnActFinishedEvent, "w"));
        Play.Swipe(0, 0, 1, 0);
        Assert.Equal(new[] { "Aw" }, hits);
    }

    [Fact]
    public void APressOnAnotherObjectIsNotCounted()
    {
        Level(l =>
        {
            // A spans -0.5 to 0.5 and B 1 to 2, so a press at x 1.5 lands on B alone.
            foreach (var g in new[] { Play.Obj("A", l), Play.Obj("B", l, 1.5f, 0) })
            {
                Rec(g.With<Tap>(l).OnActFinishedEvent, "t");
                Rec(g.With<Swipe>(l).OnActFinishedEvent, "w");
                g.AddComponent<TapNoThrough>().OnTapFinishedEvent.AddListener(o => hits.Add(o.name + "n"));
            }
        });
        Play.Tap(1.5f, 0);
        // The frame lets B's TapNoThrough report before the swipe.
        Frames(1);
        Play.Swipe(1.5f, 0, 1, 0);
        // The swipe's lift adds no tap.
        Assert.Equal(new[] { "Bt", "Bn", "Bw" }, hits);
    }

    [Fact]
    public void ThrowFlingsOnReleaseAndOnlyOnce()
    {
        Level(l => Play.Obj("A", l).With<Throw>(l));
        // The lift follows the move at once, fast enough to fling A well past the one unit the
        // finger moved.
        Play.Do("touch 0 0", "move 1 0", "lift", "wait 0.5");
        Assert.True(A.position.x > 5);
        Play.Do("wait 3");
        float x = A.position.x;
        // A press and release away from A must not move it again.
        Play.Tap(-2, -4);
        Play.Do("wait 0.5");
        Assert.Equal(x, A.position.x);
    }

    [Fact]
    public void ThrowNeedsOneFingerAndAFastRelease()
    {
        Level(l => Play.Obj("A", l).With<Throw>(l), true);
        Play.Do("touch 0 0 0.2 0", "move 1 0 1 0", "lift", "wait 0.5");
        Assert.Equal(0, A.position.x);
        // Its last step is 0.3 units a second: dropped where it is.
        Play.Do("touch 0 0", "move 1 0", "move 0.02 0", "lift", "wait 0.5");
        // 0.77 is the 0.75 the one-unit move gives, as in DragFollowsOneFinger, plus the whole
        // 0.02 step, with no fling.
        Assert.Equal(0.77f, A.position.x, 3);
    }

    [Fact]
    public void FingerMoveReportsMovesReleaseAndCollision()
    {
        Level(l =>
        {
            var m = Play.Obj("A", l).With<FingerMove>(l);
            Rec(m.OnFingerMoveEvent, "m");
            m.OnFingerMoveFinishedEvent.AddListener((g, f, moved) => hits.Add("done" + moved));
            Rec(m.OnActFinishedEvent, "f");
            m.OnCollisionEvent.AddListener((g, c) => hits.Add(c.gameObject.name));
            // B at 0.8 spans 0.3 to 1.3 and already overlaps A, so its collision is recorded
            // before any move.
            Play.Obj("B", l, 0.8f, 0).AddComponent<Rigidbody2D>();
        });
        Play.Drag(0, 0, 1, 0);
        // Three moves as in DragFollowsOneFinger, the release with moved true, then the finish.
        Assert.Equal(new[] { "B", "Am", "Am", "Am", "doneTrue", "Af" }, hits);
    }

    [Fact]
    public void PinchScalesAndClampsToMaxAndMin()
    {
        Level(l => { var p = Play.Obj("A", l, 0, 0, 2, 2).With<Pinch>(l); p.min = 0.5f; p.max = 3; }, true);
        Play.Do("touch -0.5 0 0.5 0", "move -0.25 0 0.25 0", "lift");
        Assert.Equal(1.854f, A.localScale.x, 3);
        // Fingers five units apart would pass the limit, so the scale stops at 3 while z stays 1.
        Play.Do("touch -0.5 0 0.5 0", "move -2 0 2 0", "lift");
        Assert.Equal(new Vector3(3, 3, 1), A.localScale);
        // Fingers 0.1 apart clamp the scale to 0.5.
        Play.Do("touch -0.5 0 0.5 0", "move 0.45 0 -0.45 0", "lift");
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), A.localScale);
    }

    [Fact]
    public void PinchGestureReportsTheSummedRatio()
    {
        var r = new List<float>();
        Level(l => Play.Obj("A", l, 0, 0, 2, 2).With<PinchGesture>(l).OnPinchGestureFinishedEvent.AddListener((g, f, x) => r.Add(x)), true);
        Play.Do("touch -0.5 0 0.5 0", "move -0.25 0 0.25 0", "lift");
        // The same pinch gives the same value, so nothing carries over between gestures.
        Play.Do("touch -0.5 0 0.5 0", "move -0.25 0 0.25 0", "lift");
        // A one-finger move still finishes the gesture, with 0.
        Play.Do("touch 0 0", "move 1 0", "lift");
        Assert.Equal(new[] { 10.854f, 10.854f, 0 }, r.ConvertAll(x => MathF.Round(x, 3)));
    }

    [Fact]
    public void UnVisableReportsAnObjectOffScreen()
    {
        Level(l => Play.Obj("A", l).AddComponent<UnVisable>().OnObjectUnVisable.AddListener(g => hits.Add(g.name)));
        // At 3.4 the box's left edge is 2.9, off screen, and it is reported on each frame.
        A.position = new Vector3(3.4f, 0, 0);
        Frames(2);
        Assert.Equal(new[] { "A", "A" }, hits);
    }

    [Fact]
    public void UnVisableOnlyWhollyOffScreenWhilePlaying()
    {
        Level(l => Play.Obj("A", l).AddComponent<UnVisable>().OnObjectUnVisable.AddListener(g => hits.Add(g.name)));
        // At 3.3 the left edge is 2.8 and still on screen, so the view's edge lies between these
        // two.
        A.position = new Vector3(3.3f, 0, 0);
        Frames(2);
        A.position = new Vector3(0, -5.6f, 0);
        // Wholly below the view, but with the game finished nothing is reported.
        TheGame.Instance.CurrentState = GameState.Finished;
        Frames(2);
        Assert.Empty(hits);
    }

    [Fact]
    public void TouchesOverTheUIOrOutOfPlayAreIgnored()
    {
        Level(l =>
        {
            var g = Play.Obj("A", l);
            Rec(g.With<Tap>(l).OnActFinishedEvent, "t");
            Rec(g.With<Swipe>(l).OnActFinishedEvent, "w");
            Rec(g.With<Hold>(l).OnHoldEvent, "h");
            Rec(g.With<Drag>(l).OnActStartEvent, "d");
        });
        var px = Camera.main.WorldToScreenPoint(Vector3.zero);
        // A press on A, then a move 100 pixels right, both marked as over the UI.
        foreach (var p in new[] { px, px + new Vector3(100, 0, 0) })
        {
            Input.SetTouches(new Touch { fingerId = 0, position = p, overUI = true });
            Frames(1);
        }
        // No touches: the finger is lifted.
        Input.SetTouches();
        Frames(2);
        TheGame.Instance.CurrentState = GameState.Finished;
        Play.Swipe(0, 0, 1, 0);
        Play.Tap(0, 0);
        Assert.Empty(hits);
        Assert.Equal(0, A.position.x);
    }

    [Fact]
    public void APanelShownTakesTheTouches()
    {
        Play.Level<Level_2>(2, l => Play.Obj("正确答案", l).With<Tap>(l));
        // While the pause panel shows, the tap pays no coin.
        Play.Do("press PauseGame");
        Play.Tap(0, 0);
        Assert.Equal(0, Play.Coins);
        Play.Do("press ResumeGame");
        Play.Tap(0, 0);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void AfterARightAnswerATouchElsewhereActsOnNothing()
    {
        Play.Level<Level_2>(2, l => { var g = Play.Obj("正确答案", l); Rec(g.With<Tap>(l).OnActFinishedEvent, "t"); g.With<Drag>(l); });
        Play.Tap(0, 0);
        // A tap and a drag away from the answer add no event, and its Drag does not move it.
        Play.Tap(2, 2);
        Play.Drag(2, 2, 1, 0);
        Assert.Equal(new[] { "正确答案t" }, hits);
        Assert.Equal(0, Play.Find("正确答案").transform.position.x);
    }

    [Fact]
    public void SequenceAnimationsStepAndLoop()
    {
        foreach (var image in new[] { true, false })
        {
            var (a, shown, s) = Anim(image, true);
            // Seven frames step to the second sprite.
            Frames(7);
            Assert.Equal(s[1], shown());
            // Fourteen more, 21 in all, pass the third and wrap to the first.
            Frames(14);
            Assert.Equal(s[0], shown());
        }
    }

    [Fact]
    public void SequenceAnimationsStopPauseResumePlay()
    {
        foreach (var image in new[] { true, false })
        {
            var (a, shown, s) = Anim(image, false);
            // Without looping, three steps end the run and fire the finish once; it then stays on
            // the last sprite.
            Frames(21);
            Assert.Equal(new[] { "end" }, hits);
            Frames(7);
            Assert.Equal(s[2], shown());
            a.Play();
            Frames(7);
            // Paused, 14 frames leave the second sprite showing.
            a.Pause();
            Frames(14);
            Assert.Equal(s[1], shown());
            a.Resume();
            Frames(7);
            Assert.Equal(s[2], shown());
            // Stop shows the first sprite, and stopping before the end fires no second finish.
            a.Stop();
            Frames(14);
            Assert.Equal(s[0], shown());
            Assert.Single(hits);
            // hits outlives the level reload in Anim, so it is cleared before the second variant.
            hits.Clear();
        }
    }

    // A sprite sequence of three frames at 0.09 s: each frame shows for 7 frames at 60 fps.
    (dynamic, Func<Sprite>, Sprite[]) Anim(bool image, bool loop)
    {
        // Level 8 with nothing built, just so frames run.
        Level(null);
        var g = new GameObject("anim");
        var s = new[] { Scenes.Blank("a"), Scenes.Blank("b"), Scenes.Blank("c") };
        var i = image ? g.AddComponent<Image>() : null;
        var r = image ? null : g.AddComponent<SpriteRenderer>();
        // dynamic lets the same members be set on either animation type.
        dynamic a = image ? g.AddComponent<ImageSequenceAnimation>() : g.AddComponent<SpriteSequenceAnimation>();
        a.sprites = s;
        a.interval = 0.09f;
        a.isLoop = loop;
        ((UnityEngine.Events.UnityEvent)a.OnAnimationFinished).AddListener(() => hits.Add("end"));
        return (a, () => image ? i.sprite : r.sprite, s);
    }
}
