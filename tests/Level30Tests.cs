/*
 * Builds each of levels 30 to 58 from plain objects wired to the level's handlers. Each test plays
 * the level by taps, drags, swipes, holds, pinches and tilts, checking that wrong moves cost
 * hearts and that the right move solves it. Grid places objects in rows of three, and Taps builds
 * on Grid; Hit and Put look objects up by name on every call, so they follow objects the level has
 * moved. Where a timer or count must run out, coins are checked to be still 0 just before the last
 * step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level30Tests
{
    /// <summary>Level objects of those names in rows of three from the top of the screen.</summary>
    static GameObject[] Grid(BaseLevel l, params string[] names) => names.Select((n, i) => Play.Obj(n, l, i % 3 * 2 - 2, 4 - i / 3 * 1.5f)).ToArray();
    /// <summary>
    /// Grid's places run (-2, 4), (0, 4), (2, 4), then (-2, 2.5) onward, so the seventh name lands
    /// at (-2, 1); each object then gets a Tap wired to the level.
    /// </summary>
    static GameObject[] Taps(BaseLevel l, params string[] names) => Grid(l, names).Select(g => g.With<Tap>(l).gameObject).ToArray();
    /// <summary>
    /// Looked up by name on every call, so it reads where the level has moved the object.
    /// </summary>
    static Vector3 At(string n) => Play.Find(n).transform.position;
    /// <summary>
    /// Taps each named object at its current position, in the order given.
    /// </summary>
    static void Hit(params string[] names) { foreach (var n in names) Play.Tap(At(n).x, At(n).y); }
    /// <summary>Drags the object to (x, y): a drag's first move only starts it, so the stroke is a third longer.</summary>
    static void Put(string n, float x, float y) => Play.Drag(At(n).x, At(n).y, (x - At(n).x) / .75f, (y - At(n).y) / .75f);

    [Fact]
    public void Level30TenTapsOnEachFlowerWhileTheyJump()
    {
        // Each flower's Tap calls the level's OnClick when it finishes; the same build is reused
        // for the second game.
        System.Action<Level_30> build = l =>
        {
            Transform F(string n, float x) { var g = Play.Obj(n, l, x); g.AddComponent<Tap>().OnActFinishedEvent.AddListener(l.OnClick); return g.transform; }
            (l.yellow, l.green, l.red) = (F("黄色", -1.5f), F("绿色", 0), F("红色", 1.5f));
        };
        Play.Level(30, build);
        // Tapping red first takes every heart, from 5 to 0.
        Hit("红色");
        Assert.Equal(0, Play.Hearts);
        Play.Level(30, build);
        foreach (var n in new[] { "黄色", "绿色", "红色" })
        {
            // Ten taps on each flower in yellow, green, red order, 0.2 s apart; by the end of
            // yellow's taps that flower has left x = -1.5.
            for (int i = 0; i < 10; i++) { Hit(n); Play.Do("wait 0.2"); }
            if (n == "黄色") Assert.NotEqual(-1.5f, At(n).x);
        }
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level31WardrobeCostsAndTwoSecondsOfShakeDropThePig()
    {
        // Tapping the wardrobe opens the door and costs a heart.
        Play.Level<Level_31>(31, l => { l.pig = Play.Obj("猪", l, 0, 2).transform; l.door = Play.Obj("门", l, 2, 0); l.door.SetActive(false); Play.Obj("衣柜", l, -2, 0).With<Tap>(l); });
        Hit("衣柜");
        Assert.True(Play.Shown("门"));
        Assert.Equal(4, Play.Hearts);
        // A 1.5 s shake, 1.1 s of rest, then a new shake: 1.5 s into it the level has not paid,
        // but 0.6 s more (2.1 s unbroken) solves it, so the rest breaks the count; the pig then
        // lies at y ≈ -3.12.
        Play.Do("tilt 0 0 1.5", "wait 1.5", "tilt 0 0 0", "wait 1.1", "tilt 0 0 1.5", "wait 1.5");
        Assert.Equal(0, Play.Coins);
        Play.Do("wait 0.6");
        Assert.True(Play.Solved());
        Assert.Equal(-3.12f, At("猪").y, 2);
    }

    [Fact]
    public void Level32FourPartsInOrderAndAMistakeRestarts()
    {
        Play.Level<Level_32>(32, l => Taps(l, "身体", "头", "圆字", "帽子"));
        // The order is 身体, 头, 圆字, 帽子. 头 first costs a heart; 身体 and 头 are right; the next 身体 in
        // place of 圆字 costs another; the last four taps then run the order from the start, leaving
        // 3 hearts.
        Hit("头", "身体", "头", "身体", "身体", "头", "圆字", "帽子");
        Assert.True(Play.Solved());
        Assert.Equal(3, Play.Hearts);
    }

    [Fact]
    public void Level33EggMovesSidewaysAndBreaksNearTheStone()
    {
        var s = Play.Level<Level_33>(33, l =>
        {
            l.egg = Play.Obj("蛋", l, -2, 0).transform;
            l.egg.gameObject.AddComponent<FingerMove>().OnFingerMoveEvent.AddListener(l.OnFingerMove);
            l.stone = Play.Obj("石头", l, 2, 0).With<Tap>(l).transform;
            l.eggBroke = Scenes.Blank("碎蛋");
        });
        // Tapping the stone costs a heart.
        Hit("石头");
        Assert.Equal(4, Play.Hearts);
        // A drag of (2, 1) moves the egg by 0.75 of the stroke, sideways only: -2 + 1.5 = -0.5,
        // and y stays 0.
        Play.Drag(-2, 0, 2, 1);
        Assert.Equal(new Vector3(-0.5f, 0), At("蛋"));
        Assert.Equal(0, Play.Coins);
        // Another 1.5 sideways brings the egg to x = 1, near the stone at 2, which breaks it and
        // solves the level.
        Play.Drag(-0.5f, 0, 2, 0);
        Assert.True(Play.Solved());
        Assert.Same(s.eggBroke, s.egg.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void Level34NineHitsOnTheBigBirdFlyingLeftThenTheLittleBird()
    {
        Play.Level<Level_34>(34, l =>
        {
            foreach (var n in new[] { "BigBird", "LittleBird" }) Play.Obj(n, l, 2, 4.3f).AddComponent<Tap>().OnActFinishedEvent.AddListener(l.OnClick);
            // bigBird is the level's first child, the BigBird object made just above.
            l.bigBird = l.transform.GetChild(0);
        });
        Hit("LittleBird");
        Assert.Equal(4, Play.Hearts);
        // Polls every 0.02 s, up to 3000 steps, for BigBird with eulerAngles.y at 0 and |x| < 2,
        // and hits it then. On the first hit, a second immediate hit costs a heart. Each later hit
        // is followed by a 1.1 s wait, and nine hits lose no further hearts.
        for (int n = 0, f = 0; n < 9 && f < 3000; f++)
        {
            var b = Play.Find("BigBird").transform;
            if (b.eulerAngles.y == 0 && Mathf.Abs(b.position.x) < 2) { Hit("BigBird"); if (n++ == 0) { Hit("BigBird"); Assert.Equal(3, Play.Hearts); } Play.Do("wait 1.1"); }
            else Play.Do("wait 0.02");
        }
        Assert.Equal(3, Play.Hearts);
        Hit("LittleBird");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level35OnlyATapOnAWins()
    {
        Play.Level<Level_35>(35, l => Taps(l, "A", "B"));
        Hit("B");
        Assert.Equal(4, Play.Hearts);
        Hit("A");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level36TheWordDroppedInTheBoxWins()
    {
        Play.Level<Level_36>(36, l => { l.box = Play.Obj("箱子", l, 0, -3, 2, 2).transform; foreach (var g in Grid(l, "我字", "你字")) g.With<Drag>(l); });
        // Dropping 你字 into the box and 我字 at (2, 0) each cost a heart, 5 to 3; 我字 dropped in the
        // box wins and is removed.
        Put("你字", 0, -3);
        Put("我字", 2, 0);
        Assert.Equal(3, Play.Hearts);
        Put("我字", 0, -3);
        Assert.True(Play.Solved());
        Assert.Null(Play.Find("我字"));
    }

    [Fact]
    public void Level37TheSwitchShowsTheToggle()
    {
        Play.Level<Level_37>(37, l => { l.toggle = Play.Obj("开", l, 0, -3); l.toggle.SetActive(false); Taps(l, "切换开关", "灯"); });
        Hit("灯");
        Assert.Equal(4, Play.Hearts);
        Hit("切换开关");
        Assert.True(Play.Shown("开"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level38CounterStaysWithin0And100AndWinsAt14()
    {
        Play.Level<Level_38>(38, l => { l.resultText = Play.Obj("结果", l).AddComponent<TextMesh>(); Taps(l, "加号", "减号", "确定"); });
        // Minus at 0 stays at 0, and confirming 0 costs a heart; 101 pluses stop at 100, and 86
        // minuses leave 14, the winning value.
        Hit("减号");
        Assert.Equal("0", Play.Text("结果"));
        Hit("确定");
        Assert.Equal(4, Play.Hearts);
        for (int i = 0; i < 101; i++) Hit("加号");
        Assert.Equal("100", Play.Text("结果"));
        for (int i = 0; i < 86; i++) Hit("减号");
        Hit("确定");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level39FlowerDraggedOverTheBeeMakesTheBoyHappy()
    {
        var s = Play.Level<Level_39>(39, l =>
        {
            l.boy = Play.Obj("男孩", l, -2, 2).GetComponent<SpriteRenderer>();
            l.boy.gameObject.With<Drag>(l);
            l.straw = Play.Obj("吸管", l, 2, 2);
            l.straw.SetActive(false);
            l.bee = Play.Obj("蜜蜂", l, 2, -2).GetComponent<SpriteRenderer>();
            l.flowerPos = Play.Obj("花位", l, -2, -3).transform;
            l.happyBoy = Scenes.Blank("开心");
            Play.Obj("Flower", l).With<Drag>(l);
        });
        Put("男孩", -2, 0);
        // The flower starts at the origin: a drag of 1 leaves it at x 0.75 and costs a heart. The
        // next drag starts there and ends near (1.69, -1.5), close to the bee at (2, -2). That
        // wins, places the flower at flowerPos (-2, -3), shows the straw and gives the boy the
        // happy sprite.
        Play.Drag(0, 0, 1, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Drag(0.75f, 0, 1.25f, -2);
        Assert.True(Play.Solved());
        Assert.Equal(new Vector3(-2, -3), At("Flower"));
        Assert.True(Play.Shown("吸管"));
        Assert.Same(s.happyBoy, s.boy.sprite);
    }

    [Fact]
    public void Level40HoldOverThreeSecondsOnTheButtonDropsThePaper()
    {
        Play.Level<Level_40>(40, l =>
        {
            l.paper = Play.Obj("纸", l, 0, 3).transform;
            var h = Play.Obj("按钮", l).With<Tap>(l).gameObject.AddComponent<Hold>();
            h.OnActStartEvent.AddListener(l.OnHoldStart);
            h.OnHoldEvent.AddListener(l.OnHold);
        });
        // A tap costs a heart. A 2 s hold, a move to (2, 0) and back, then 1.5 s more do not win.
        // An unbroken 3.95 s hold drops the paper to y ≈ -3.17, and lifting then solves the level.
        Hit("按钮");
        Assert.Equal(4, Play.Hearts);
        Play.Do("touch 0 0", "wait 2", "move 2 0", "move -2 0", "wait 1.5", "lift");
        Assert.Equal(0, Play.Coins);
        Play.Do("touch 0 0", "wait 3.95");
        Assert.Equal(-3.17f, At("纸").y, 2);
        Play.Do("lift");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level41ThreePinchesScaleTheMilkAndADragSnapsBack()
    {
        var s = Play.Level<Level_41>(41, l =>
        {
            l.milk = Play.Obj("牛奶", l).GetComponent<SpriteRenderer>();
            l.milk.gameObject.With<Drag>(l).OnActStartEvent.AddListener(l.OnActStart);
            l.milk.gameObject.AddComponent<PinchGesture>().OnPinchGestureFinishedEvent.AddListener(l.OnPinchGestureFinished);
            l.scaledMilks = new[] { Scenes.Blank("1"), Scenes.Blank("2"), Scenes.Blank("3") };
        });
        // A drag on the milk snaps back to the origin and costs a heart.
        Play.Drag(0, 0, 1, 0);
        Assert.Equal(Vector3.zero, At("牛奶"));
        Assert.Equal(4, Play.Hearts);
        // Two touches 0.6 apart spread to 2 apart and lift; one pinch gives the first scaled
        // sprite, and two more reach the third and win.
        Play.Do("touch 0 -0.3 0 0.3", "move 0 -1 0 1", "lift");
        Assert.Same(s.scaledMilks[0], s.milk.sprite);
        for (int i = 0; i < 2; i++) Play.Do("touch 0 -0.3 0 0.3", "move 0 -1 0 1", "lift");
        Assert.Same(s.scaledMilks[2], s.milk.sprite);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level42SwitchSpringsBackAndThreeLeftSwipesOnTheBulbWin()
    {
        var s = Play.Level<Level_42>(42, l =>
        {
            var k = Play.Obj("开关", l, -2, -2.94f);
            var b = Play.Obj("灯泡", l, 1, -2.94f);
            foreach (var f in new[] { k, b }.Select(g => g.AddComponent<FingerMove>()))
            {
                f.OnFingerMoveEvent.AddListener(l.OnFingerMove);
                f.OnFingerMoveFinishedEvent.AddListener(l.OnFingerMoveFinished);
            }
            (l.kaiguan, l.dengpao) = (k.transform, b.GetComponent<SpriteRenderer>());
            l.dengzhao = Play.Obj("灯罩", l, 0, 2).GetComponent<SpriteRenderer>();
            l.tuoyuan = Play.Obj("椭圆", l, 0, 4).GetComponent<SpriteRenderer>();
            l.dengpaoguan = l.dengzhaoguan = l.tuoyuanguan = Scenes.Blank("关");
        });
        // Touching the switch and moving to (0, -2) pulls it to y -4.16; lifting springs it back
        // to -2.94.
        Play.Do("touch -2 -2.94", "move 0 -2");
        Assert.Equal(-4.16f, At("开关").y);
        Play.Do("lift");
        Assert.Equal(-2.94f, At("开关").y);
        // On the bulb, a rightward swipe and a short leftward swipe of 0.4 each cost a heart;
        // three leftward swipes of 1 win, with coins still 0 before the third.
        Play.Swipe(1, -2.94f, 1, 0);
        Play.Swipe(1, -2.94f, -0.4f, 0);
        Assert.Equal(3, Play.Hearts);
        for (int i = 0; i < 3; i++) { Assert.Equal(0, Play.Coins); Play.Swipe(1, -2.94f, -1, 0); }
        Assert.True(Play.Solved());
        Assert.Same(s.dengpaoguan, s.dengpao.sprite);
    }

    [Fact]
    public void Level43TiltStopsTheParticlesAndADragSnapsBack()
    {
        var s = Play.Level<Level_43>(43, l => { l.particle = Play.Obj("烟", l, 0, 3).AddComponent<ParticleSystem>(); Play.Obj("杯", l).With<Drag>(l).OnActStartEvent.AddListener(l.OnActStart); });
        // A drag on the cup snaps back and costs a heart; a tilt of (0, 1, 0) held 0.5 s wins and
        // stops the particles.
        Play.Drag(0, 0, 1, 1);
        Assert.Equal(Vector3.zero, At("杯"));
        Assert.Equal(4, Play.Hearts);
        Play.Do("tilt 0 1 0", "wait 0.5");
        Assert.True(Play.Solved());
        Assert.False(s.particle.isPlaying);
    }

    [Fact]
    public void Level44TiltAndShakeTogetherOpenTheBox()
    {
        Play.Level<Level_44>(44, l =>
        {
            l.boxCover = Play.Obj("盖", l, 0, 2).transform;
            l.garbage = Play.Obj("垃圾", l, 0, -3);
            l.garbage.SetActive(false);
            Play.Obj("箱", l).With<Drag>(l).OnActStartEvent.AddListener(l.OnActStart);
        });
        // A drag on the box snaps back and costs a heart; 1 s of tilt (0, 1, 0) alone does not
        // win, but with x at 1.5 as well, half a second shows the garbage and leaves the lid at y
        // 4.81.
        Play.Drag(0, 0, 1, 1);
        Assert.Equal(Vector3.zero, At("箱"));
        Assert.Equal(4, Play.Hearts);
        Play.Do("tilt 0 1 0", "wait 1");
        Assert.Equal(0, Play.Coins);
        Play.Do("tilt 1.5 1 0", "wait 0.5");
        Assert.True(Play.Solved());
        Assert.True(Play.Shown("垃圾"));
        Assert.Equal(4.81f, At("盖").y);
    }

    [Fact]
    public void Level45WeChatThenPayOntoTheHand()
    {
        Play.Level<Level_45>(45, l =>
        {
            l.whiteHand = Play.Obj("白手", l, 0, -3, 2, 2).GetComponent<SpriteRenderer>();
            foreach (var g in Grid(l, "微信", "支付", "微信图标")) g.With<Drag>(l).OnActStartEvent.AddListener(l.OnActStart);
        });
        // 支付 and 微信图标 dropped on the hand before 微信 go back to their grid places, 支付 to (0, 4),
        // each costing a heart; 微信 on the hand is removed, and 支付 then wins.
        Put("支付", 0, -3);
        Put("微信图标", 0, -3);
        Assert.Equal(new Vector3(0, 4), At("支付"));
        Assert.Equal(3, Play.Hearts);
        Put("微信", 0, -3);
        Assert.Null(Play.Find("微信"));
        Put("支付", 0, -3);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level46ShakenDiceShowsTheRolledFaceAndWinsOnTheChosenNumber()
    {
        var s = Play.Level<Level_46>(46, l =>
        {
            l.numbers = Taps(l, "1", "2").Select(g => g.GetComponent<SpriteRenderer>()).ToArray();
            l.shaizi_skins = new[] { Scenes.Blank("一"), Scenes.Blank("二") };
            l.shaizi = Play.Obj("骰子", l, 0, -2).GetComponent<SpriteRenderer>();
            l.shaizi.gameObject.SetActive(false);
            l.cup = Play.Obj("杯子", l, 0, -2).transform;
        });
        // k is the first Range(0, 2) draw after seeding with 46; re-seeding before each tap makes
        // the die show shaizi_skins[k] each round. With k = 0, number 2 is tapped first and costs
        // a heart, then 1 wins; with k = 1 the order is 1, then 2.
        UnityEngine.Random.InitState(46);
        int k = UnityEngine.Random.Range(0, 2);
        foreach (var n in new[] { 2 - k, 1 + k })
        {
            UnityEngine.Random.InitState(46);
            Hit(n.ToString());
            // Each round shakes for 1.2 s and rests 1.1 s, then checks the die face and the cup at
            // x ≈ -2.452 and waits 2 s more.
            Play.Do("tilt 0 0 1", "wait 1.2", "tilt 0 0 0", "wait 1.1");
            Assert.Same(s.shaizi_skins[k], s.shaizi.sprite);
            Assert.Equal(-2.452f, At("杯子").x, 3);
            Play.Do("wait 2");
        }
        Assert.Equal(4, Play.Hearts);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level47FruitsInOrderAndAMistakeRestarts()
    {
        Play.Level<Level_47>(47, l => l.fruits = Taps(l, "苹果", "香蕉", "梨"));
        // The order is 苹果, 香蕉, 梨: 香蕉 first costs a heart, 苹果 and 香蕉 are right, 苹果 in place of 梨
        // costs another, and 苹果, 香蕉, 梨 then win with 3 hearts left.
        Hit("香蕉", "苹果", "香蕉", "苹果", "苹果", "香蕉", "梨");
        Assert.True(Play.Solved());
        Assert.Equal(3, Play.Hearts);
    }

    [Fact]
    public void Level48ShuffledButtonsCoveredThenTappedInOrder()
    {
        Play.Level<Level_48>(48, l =>
        {
            // Each button, 开始 included, gets a hidden 盖 child as its cover; the three places lie
            // on y = 0.
            l.buttons = Taps(l, "开始", "1", "2", "3").Select(g => { var c = new GameObject("盖"); c.transform.SetParent(g.transform); c.SetActive(false); return g.transform; }).ToArray();
            l.positions = new[] { new Vector3(-2, 0), new Vector3(0, 0), new Vector3(2, 0) };
        });
        // Tapping 2 before 开始 costs a heart; 2.1 s after 开始, the buttons sit at y 0 with their
        // covers shown, taps on 1 and then 2 uncover them in turn, and 3 wins.
        Hit("2");
        Assert.Equal(4, Play.Hearts);
        Hit("开始");
        Play.Do("wait 2.1");
        Assert.Equal(0, At("3").y);
        Assert.True(Play.Find("3").transform.GetChild(0).gameObject.activeSelf);
        Hit("1", "2");
        Assert.False(Play.Find("2").transform.GetChild(0).gameObject.activeSelf);
        Hit("3");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level49EightBugsCrushedOnTheSpine()
    {
        Play.Level<Level_49>(49, l =>
        {
            l.spine = Play.Obj("刺", l);
            l.spine.AddComponent<Rigidbody2D>();
            l.spine.With<Tap>(l);
            for (int i = 0; i < 8; i++)
            {
                var g = Play.Obj("虫", l, 0, 2);
                g.AddComponent<SpriteSequenceAnimation>().sprites = new[] { Scenes.Blank("扁") };
                var f = g.AddComponent<FingerMove>();
                f.OnFingerMoveEvent.AddListener(l.OnFingerMove);
                f.OnCollisionEvent.AddListener(l.OnFingerMoveCollision);
            }
        });
        // The level itself moves the spine from the origin to (-0.14, 4.66); tapping the spine
        // costs a heart.
        Assert.Equal(new Vector3(-0.14f, 4.66f), At("刺"));
        Hit("刺");
        Assert.Equal(4, Play.Hearts);
        // Eight times, a bug found by name is dragged onto the spine and given 0.6 s; coins stay 0
        // until the eighth.
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(0, Play.Coins);
            Put("虫", -0.14f, 4);
            Play.Do("wait 0.6");
        }
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level50QuestionMarkDroppedOnItsPlaceShowsTheTile()
    {
        Play.Level<Level_50>(50, l =>
        {
            l.sanbin = Play.Obj("三饼", l, 2, -3);
            l.sanbin.SetActive(false);
            l.sanbinPos = Play.Obj("位置", l, -2, -3).GetComponent<SpriteRenderer>();
            foreach (var g in Grid(l, "问号", "二饼")) g.With<Drag>(l).OnActStartEvent.AddListener(l.onDragStart);
        });
        // 二饼 dropped on the place returns to (0, 4), while 问号 dropped at (-2, 0) stays at y 0, and
        // the two drops together cost one heart; 问号 on the place wins and shows 三饼.
        Put("二饼", -2, -3);
        Assert.Equal(new Vector3(0, 4), At("二饼"));
        Put("问号", -2, 0);
        Assert.Equal(0, At("问号").y, 2);
        Assert.Equal(4, Play.Hearts);
        Put("问号", -2, -3);
        Assert.True(Play.Solved());
        Assert.True(Play.Shown("三饼"));
    }

    [Fact]
    public void Level51TiltLiftsTheGroupThenTheRightAnswerWins()
    {
        Play.Level<Level_51>(51, l => { l.group = Play.Obj("组", l, 0, 1).transform; Play.Obj("挡板", l.group).With<Tap>(l); Taps(l, "正确答案", "错误答案"); });
        // The right answer before tilting costs a heart. A tilt of (0, 1, 0) for 0.5 s lifts the
        // group to y 7.41 and turns off the board's BoxCollider2D; after that, the wrong answer
        // costs a heart and the right one wins.
        Hit("正确答案");
        Assert.Equal(4, Play.Hearts);
        Play.Do("tilt 0 1 0", "wait 0.5");
        Assert.Equal(7.41f, At("组").y);
        Assert.False(Play.Find("挡板").GetComponent<BoxCollider2D>().enabled);
        Hit("错误答案");
        Assert.Equal(3, Play.Hearts);
        Hit("正确答案");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level52StickInPlaceThenEnter038()
    {
        Play.Level<Level_52>(52, l =>
        {
            // The first five names get Tap and the two sticks get Drag; 棍子, seventh in the grid,
            // starts at (-2, 1).
            var g = Grid(l, "0", "3", "8", "确定", "后退", "正确的棍子", "棍子");
            foreach (var o in g.Take(5)) o.With<Tap>(l);
            foreach (var o in g.Skip(5)) o.With<Drag>(l).OnActStartEvent.AddListener(l.onDragStart);
            l.answer = Play.Obj("答案", l, 2, 0).AddComponent<TextMesh>();
            l.correctPos = Play.Obj("槽", l, 2, -3).GetComponent<Collider2D>();
        });
        // Confirming with no answer costs a heart; 0, 3, 8, 8, then back and 8 again give 038.
        Hit("确定");
        Hit("0", "3", "8", "8", "后退", "8");
        Assert.Equal("038", Play.Text("答案"));
        // The wrong stick dropped in the slot returns to (-2, 1) and costs a heart; the right one
        // ends at (4.2, 0.39), and confirming then wins.
        Put("棍子", 2, -3);
        Assert.Equal(new Vector3(-2, 1), At("棍子"));
        Assert.Equal(3, Play.Hearts);
        Put("正确的棍子", 2, -3);
        Assert.Equal(new Vector3(4.2f, 0.39f), At("正确的棍子"));
        Hit("确定");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level53FoodInTheHouseDrawsThePigInAndWinsTwoSecondsLater()
    {
        Play.Level<Level_53>(53, l =>
        {
            l.pigHouse = Play.Obj("猪圈", l, 2, -3).GetComponent<BoxCollider2D>();
            var g = Grid(l, "猪食", "猪");
            foreach (var o in g) o.With<Drag>(l).OnActStartEvent.AddListener(l.onDragStart);
            (l.pigFood, l.pig) = (g[0].transform, g[1].transform);
        });
        // Food dropped away from the house returns to (-2, 4) and costs a heart. In the house, the
        // level is not solved at 1.5 s but is by 2.1 s, with the pig at the house's (2, -3) and
        // scaled to zero.
        Put("猪食", 0, 0);
        Assert.Equal(new Vector3(-2, 4), At("猪食"));
        Assert.Equal(4, Play.Hearts);
        Put("猪食", 2, -3);
        Play.Do("wait 1.5");
        Assert.Equal(0, Play.Coins);
        Play.Do("wait 0.6");
        Assert.True(Play.Solved());
        Assert.Equal(new Vector3(2, -3), At("猪"));
        Assert.Equal(Vector3.zero, Play.Find("猪").transform.localScale);
    }

    [Fact]
    public void Level54FaceUpTiltWinsAndADragSnapsBack()
    {
        Play.Level<Level_54>(54, l => Play.Obj("手机", l).With<Drag>(l).OnActStartEvent.AddListener(l.onDragStart));
        // Dragging the phone snaps it back and costs a heart; a tilt of (0, 0, 1) held 0.5 s wins.
        Put("手机", 1, 1);
        Assert.Equal(Vector3.zero, At("手机"));
        Assert.Equal(4, Play.Hearts);
        Play.Do("tilt 0 0 1", "wait 0.5");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level55ThreeSecondsOfOneHoldPressTheButton()
    {
        Play.Level<Level_55>(55, l =>
        {
            l.down = Play.Obj("按下", l, 0, -2);
            l.down.SetActive(false);
            l.up = Play.Obj("按钮", l);
            var h = l.up.With<Tap>(l).gameObject.AddComponent<Hold>();
            h.OnActStartEvent.AddListener(l.OnActStart);
            h.OnHoldEvent.AddListener(l.OnHoldOn);
        });
        // A tap costs a heart; holds of 2 s and 1.5 s do not add up, while one 3 s hold wins,
        // showing 按下 and hiding 按钮.
        Hit("按钮");
        Assert.Equal(4, Play.Hearts);
        Play.Hold(0, 0, 2);
        Play.Hold(0, 0, 1.5f);
        Assert.Equal(0, Play.Coins);
        Play.Hold(0, 0, 3);
        Assert.True(Play.Solved());
        Assert.True(Play.Shown("按下") && !Play.Shown("按钮"));
    }

    [Fact]
    public void Level56TurtleOutOfSightWins()
    {
        Play.Level<Level_56>(56, l =>
        {
            var g = Play.Obj("小乌龟", l);
            g.With<Drag>(l).OnActStartEvent.AddListener(l.OnDragStart);
            g.With<Tap>(l);
            g.AddComponent<UnVisable>().OnObjectUnVisable.AddListener(l.onUnvisable);
        });
        // A tap costs a heart, and a drag to x 2 snaps the turtle back and costs another; dropped
        // at x 3.5, with a stroke of 3.5 / 0.75 ≈ 4.67, it goes out of sight and wins.
        Hit("小乌龟");
        Put("小乌龟", 2, 0);
        Assert.Equal(Vector3.zero, At("小乌龟"));
        Assert.Equal(3, Play.Hearts);
        Put("小乌龟", 3.5f, 0);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level57CurtainsClosedAndTheSunHeldToMoonInAnyOrder()
    {
        var s = Play.Level<Level_57>(57, l =>
        {
            // The sun is sixth in the grid, at (2, 2.5), where the hold below presses.
            var g = Taps(l, "窗帘打开左", "窗帘打开右", "小狗", "窗帘关闭左", "窗帘关闭右", "太阳");
            (l.openLeft, l.openRight, l.dog, l.closeLeft, l.closeRight) = (g[0], g[1], g[2], g[3], g[4]);
            l.closeLeft.SetActive(false);
            l.closeRight.SetActive(false);
            var h = g[5].AddComponent<Hold>();
            h.OnActStartEvent.AddListener(l.OnActStart);
            h.OnHoldEvent.AddListener(l.OnHoldOn);
            (l.moon, l.sleepDog) = (Scenes.Blank("月亮"), Scenes.Blank("睡狗"));
        });
        Hit("小狗");
        Assert.Equal(4, Play.Hearts);
        // Left is tapped open, then closed, then open, and right closed; holding the sun for 5 s
        // turns it into the moon without solving the level, which waits until a last tap on the
        // left curtain, after which the dog sleeps.
        Hit("窗帘打开左", "窗帘关闭左", "窗帘打开右");
        Assert.True(Play.Shown("窗帘打开左") && Play.Shown("窗帘关闭右"));
        Play.Hold(2, 2.5f, 5);
        Assert.Same(s.moon, Play.Find("太阳").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, Play.Coins);
        Hit("窗帘打开左");
        Assert.True(Play.Solved());
        Assert.Same(s.sleepDog, s.dog.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void Level58TenTapsInARowOnThisStar()
    {
        Play.Level<Level_58>(58, l =>
        {
            l.tapObjects = Grid(l, "这个五角星", "五角星", "文字这个五角星").Select(g => g.GetComponent<Collider2D>()).ToArray();
            l.tapCountText = Play.Obj("次数", l, 0, -2).AddComponent<TextMesh>();
        });
        // Two taps on this star and one on the other leave the counter at 1, and tapping the text
        // costs a heart.
        Hit("这个五角星", "这个五角星", "五角星");
        Assert.Equal("1", Play.Text("次数"));
        Hit("文字这个五角星");
        Assert.Equal(4, Play.Hearts);
        // Nine taps on this star do not pay; the tenth makes the counter 10 and wins.
        for (int i = 0; i < 9; i++) Hit("这个五角星");
        Assert.Equal(0, Play.Coins);
        Hit("这个五角星");
        Assert.Equal("10", Play.Text("次数"));
        Assert.True(Play.Solved());
    }
}
