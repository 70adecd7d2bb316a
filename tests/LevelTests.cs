/*
 * Drives each puzzle level through the Play harness. Every test passes a setup lambda to
 * Play.Level that builds the level's objects and wires its handlers and fields to them. Most tests
 * then make a move the level rejects and expect Hearts to read 4, then make the intended move and
 * check Play.Solved. Objects are found again by name, so the assertions read state the level
 * itself changed. The drag expectations assume an object moves 0.75 of a Drag's delta, which is
 * why later gestures start from points such as -.75 or 1.25.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Level1SwipeFlipsAndTapCosts()
    {
        // The object carries both Swipe and Tap, so a tap can be the wrong move while the swipe
        // solves.
        Play.Level<Level_1>(1, l => Play.Obj("物体", l).With<Swipe>(l).gameObject.With<Tap>(l));
        // A bare tap is the wrong move; Hearts falling to 4 is its one-heart cost.
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Swipe(0, 0, 2, 0);
        Assert.Equal(180, Play.Find("物体").transform.eulerAngles.x);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level2RightAnswerWins()
    {
        // Only the right answer at x 1 solves; tapping the object at x -1 costs a heart.
        Play.Level<Level_2>(2, l => { Play.Obj("正确答案", l, 1, 0).With<Tap>(l); Play.Obj("错", l, -1, 0).With<Tap>(l); });
        Play.Tap(-1, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Tap(1, 0);
        Assert.True(Play.Solved());
    }

    /// <summary>
    /// Builds an object at (0, 4) and deactivates it, so a test can later see the level switch it
    /// on through Play.Shown.
    /// </summary>
    static GameObject Off(string name, Component parent) { var g = Play.Obj(name, parent, 0, 4); g.SetActive(false); return g; }
    /// <summary>
    /// Looks the object up by name on every call, so it reads the renderer whose sprite the level
    /// replaced.
    /// </summary>
    static SpriteRenderer Sr(string name) => Play.Find(name).GetComponent<SpriteRenderer>();

    [Fact]
    public void Level3BatteriesPulledOutWin()
    {
        // The two batteries sit inside the box at x ±0.6 at half scale, and each takes Drag and
        // Tap so that a tap can be rejected.
        Play.Level<Level_3>(3, l => { var box = Play.Obj("电池盒", l).transform; l.batterys = new[] { Play.Obj("电池1", box, -.6f, 0, .5f, .5f), Play.Obj("电池2", box, .6f, 0, .5f, .5f) }; foreach (var b in l.batterys) b.With<Drag>(l).gameObject.With<Tap>(l); });
        Play.Tap(-.7f, 0);
        Assert.Equal(4, Play.Hearts);
        // Pulling the first battery out destroys it, but with one battery left the level is still
        // unsolved.
        Play.Drag(-.7f, 0, -1, 3);
        Assert.Null(Play.Find("电池1"));
        Assert.False(Play.Solved());
        Play.Drag(.7f, 0, 1, 3);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level4RoofSnapsIntoPlace()
    {
        Play.Level<Level_4>(4, l => Play.Obj("正确屋顶", l).With<Drag>(l));
        // A short downward drag costs a heart and leaves the roof at y -0.75 (0 - 0.75 × 1).
        Play.Drag(0, 0, 0, -1);
        Assert.Equal(4, Play.Hearts);
        // From there the drag brings it near (-2.4, 1.425), and the level snaps it to the exact
        // position asserted below.
        Play.Drag(0, -.75f, -3.2f, 2.9f);
        Assert.Equal(new Vector3(-2.512f, 1.42f, 0), Play.Find("正确屋顶").transform.position);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level5OnlyCWins()
    {
        Play.Level<Level_5>(5, l => { Play.Obj("c", l, 1, 0).With<Tap>(l); Play.Obj("a", l, -1, 0).With<Tap>(l); });
        Play.Tap(-1, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Tap(1, 0);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level6FanBlowsAwayWhatRubbingCannot()
    {
        // The dust gets a FingerMove whose start, move and finish events go to the level, and
        // needRemoveObj points at it; the fan is what actually clears it.
        Play.Level<Level_6>(6, l => { var m = Play.Obj("灰尘", l, 0, 2).AddComponent<FingerMove>(); m.OnActStartEvent.AddListener(l.OnActStart); m.OnFingerMoveEvent.AddListener(l.onFingerMove); m.OnActFinishedEvent.AddListener(l.OnActEnd); l.needRemoveObj = m.gameObject; Play.Obj("风扇", l, 0, -2).With<Drag>(l); });
        // Rubbing back and forth over the dust costs a heart instead of clearing it.
        Play.Do("touch 0 2", "move 4 0", "move -4 0", "lift");
        Assert.Equal(4, Play.Hearts);
        // 5.33 × 0.75 ≈ 4, so the fan travels from y -2 onto the dust at y 2.
        Play.Drag(0, -2, 0, 5.33f);
        Assert.Null(Play.Find("灰尘"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level7MilkDroppedOnTheSpot()
    {
        Play.Level<Level_7>(7, l => Play.Obj("牛奶", l).With<Drag>(l));
        // Dragging up by 1 costs a heart and leaves the milk at y 0.75, where the next drag
        // starts.
        Play.Drag(0, 0, 0, 1);
        Assert.Equal(4, Play.Hearts);
        // Scaled by 0.75, this drag carries the milk to about (-2.1, -3.45), where it is dropped
        // and destroyed.
        Play.Drag(0, .75f, -2.8f, -5.6f);
        Assert.Null(Play.Find("牛奶"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level10EveryLeafPinchedToMax()
    {
        // Two leaves at x ±1, each a Pinch capped at scale 2 whose finish event calls
        // OnPinchFinished; the test expects no solve until both are stretched.
        Play.Level<Level_10>(10, l => l.leafs = new[] { -1, 1 }.Select(x => { var p = Play.Obj("叶", l, x, 0).AddComponent<Pinch>(); p.max = 2; p.OnActFinishedEvent.AddListener(l.OnPinchFinished); p.gameObject.With<Tap>(l); return p; }).ToArray());
        Play.Tap(-1, 0);
        Assert.Equal(4, Play.Hearts);
        // Two fingers start 0.2 apart on the left leaf and move apart, pushing its scale up to the
        // cap of 2.
        Play.Do("touch -1 0 -.8 0", "move -1 0 1 0", "lift");
        Assert.Equal(2, Play.Find("叶").transform.localScale.x);
        Assert.False(Play.Solved());
        Play.Do("touch 1 0 1.2 0", "move -1 0 1 0", "lift");
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level11RiceIntoTheCooker()
    {
        // The rice reports drag starts to the level, the socket is a tap target, and the switch is
        // an object the level may show.
        Play.Level<Level_11>(11, l => { Play.Obj("米字", l).With<Drag>(l).OnActStartEvent.AddListener(l.OnActStart); l.dianfanguo = Play.Obj("电饭煲", l, 0, 3).transform; Play.Obj("插座", l, 2, -3).With<Tap>(l); l.kaiguanguan = Play.Obj("开关", l, 2, -2); });
        // Tapping the socket costs a heart and must not reveal the switch.
        Play.Tap(2, -3);
        Assert.False(Play.Shown("开关"));
        Assert.Equal(4, Play.Hearts);
        // A sideways drag is refused: the rice returns to the origin and a second heart goes,
        // leaving 3.
        Play.Drag(0, 0, 1, 0);
        Assert.Equal(Vector3.zero, Play.Find("米字").transform.position);
        Assert.Equal(3, Play.Hearts);
        // Up 4 is 3 world units, onto the cooker at y 3.
        Play.Drag(0, 0, 0, 4);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level12SwitchLightsUp()
    {
        // The switch-on sprite, the light and the pin all start hidden through Off, and tapping
        // the off switch must reveal all three.
        Play.Level<Level_12>(12, l => { Play.Obj("开关关", l, 1, 0).With<Tap>(l); Play.Obj("电筒", l, -1, 0).With<Tap>(l); l.kaiguankai = Off("开关开", l); l.theLight = Off("灯光", l); l.tuding = Off("图钉", l); });
        Play.Tap(-1, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Tap(1, 0);
        Assert.True(Play.Shown("开关开") && Play.Shown("灯光") && Play.Shown("图钉"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level13BlueOntoYellowTurnsGreen()
    {
        // Yellow is given to the level as a SpriteRenderer so its sprite can be swapped; the blank
        // sprite named green is what the name check below matches.
        Play.Level<Level_13>(13, l => { l.yellow = Play.Obj("黄色", l, -1, 0).GetComponent<SpriteRenderer>(); l.yellow.gameObject.With<Drag>(l); l.blue = Play.Obj("蓝色", l, 1.5f, 0); l.blue.With<Drag>(l); l.green = Scenes.Blank("green"); });
        Play.Drag(1.5f, 0, -1, 0);
        Assert.Equal(4, Play.Hearts);
        // Blue is at 0.75 after the first drag, so -2 × 0.75 ends it at -0.75, over yellow; blue
        // is destroyed and yellow turns green.
        Play.Drag(.75f, 0, -2, 0);
        Assert.Null(Play.Find("蓝色"));
        Assert.Equal("green", Sr("黄色").sprite.name);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level14HatDraggedClearWins()
    {
        Play.Level<Level_14>(14, l => l.hats = new[] { Play.Obj("帽子", l).With<Drag>(l).gameObject.With<Tap>(l).transform });
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        // A drag of 0.6 moves the hat only 0.45, which is not far enough; the next drag adds 1.5
        // and removes it.
        Play.Drag(0, 0, .6f, 0);
        Assert.False(Play.Solved());
        Play.Drag(.45f, 0, 2, 0);
        Assert.Null(Play.Find("帽子"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level15RedIntoTheMiddle()
    {
        Play.Level<Level_15>(15, l => { Play.Obj("红彤彤", l, 2, 2).With<Drag>(l); Play.Obj("绿", l, -2, 2).With<Drag>(l); });
        // Moving red to a wrong spot costs nothing and Hearts stays at 5; moving green costs one.
        Play.Drag(2, 2, -1, 0);
        Assert.Equal(5, Play.Hearts);
        Play.Drag(-2, 2, 1, 0);
        Assert.Equal(4, Play.Hearts);
        // From (1.25, 2) red moves by (-1.2, -1.8) to about (0.05, 0.2), the middle.
        Play.Drag(1.25f, 2, -1.6f, -2.4f);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level16GoalStoppedAndDraggedOverTheBall()
    {
        // The goal's drag start goes to OnDoorDragStart, and door and ball give the level the
        // transforms it moves and tests.
        Play.Level<Level_16>(16, l => { var d = Play.Obj("球门", l, 2.59f, -2.6f, 2, 2).With<Drag>(l); d.OnDragStartEvent.AddListener(l.OnDoorDragStart); l.door = d.transform; l.ball = Play.Obj("球", l, 0, -1); });
        var door = Play.Find("球门").transform;
        // After one second the goal has climbed on its own from -2.6 to above -2.
        Play.Do("wait 1");
        Assert.True(door.position.y > -2);
        // The swipe starts at the goal's live height; going left costs a heart and leaves x at
        // 2.59.
        Play.Swipe(2.59f, door.position.y, -1, 0);
        Assert.Equal(4, Play.Hearts);
        Assert.Equal(2.59f, door.position.x);
        Play.Do("wait 1.5");
        Assert.True(door.position.y > -1);
        // The final swipe starts from the goal's current height and drags it left and down over
        // the ball at (0, -1).
        Play.Swipe(2.59f, door.position.y, -3.5f, -1.3f);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level17HoldFiveSeconds()
    {
        Play.Level<Level_17>(17, l => { var h = Play.Obj("按钮", l).AddComponent<Hold>(); h.OnActStartEvent.AddListener(l.OnActStart); h.OnHoldEvent.AddListener(l.OnHoldOn); h.gameObject.With<Tap>(l); l.circle = Scenes.Blank("circle"); });
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        // Two 3 s holds add up to 6 s but do not solve, so only one unbroken hold of 5.1 s counts.
        Play.Hold(0, 0, 3);
        Play.Hold(0, 0, 3);
        Assert.False(Play.Solved());
        Play.Hold(0, 0, 5.1f);
        Assert.Equal("circle", Sr("按钮").sprite.name);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level18RubbingClosesTheHole()
    {
        // The wall is a FingerMove three units wide; the stone's drag start goes to OnDragStart,
        // and hole is what the rubbing hides.
        Play.Level<Level_18>(18, l => { var m = Play.Obj("墙", l, 0, 0, 3, 1).AddComponent<FingerMove>(); m.OnActStartEvent.AddListener(l.OnActStart); m.OnFingerMoveEvent.AddListener(l.onFingerMove); Play.Obj("石头", l, 0, 3).With<Drag>(l).OnDragStartEvent.AddListener(l.OnDragStart); l.hole = Play.Obj("洞", l, 0, -3); });
        // Dragging the stone is refused: it stays at (0, 3) and a heart is lost.
        Play.Drag(0, 3, 1, 0);
        Assert.Equal(new Vector3(0, 3, 0), Play.Find("石头").transform.position);
        Assert.Equal(4, Play.Hearts);
        Play.Do("touch -1 0");
        // After one touch, nine back-and-forth strokes of 2 units each hide the hole.
        for (int i = 0; i < 9; i++) Play.Do("move 2 0", "move -2 0");
        Assert.False(Play.Shown("洞"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level19FifthKnockOpensTheDoor()
    {
        Play.Level<Level_19>(19, l => { Play.Obj("门", l).With<Tap>(l).OnActStartEvent.AddListener(l.onActStart); Play.Obj("猪", l, 0, 2).With<Tap>(l); l.pig = Scenes.Blank("pig"); });
        Play.Tap(0, 2);
        Assert.Equal(4, Play.Hearts);
        // Four knocks are not enough; the fifth turns the door's sprite into the pig.
        for (int i = 0; i < 4; i++) Play.Tap(0, 0);
        Assert.False(Play.Solved());
        Play.Tap(0, 0);
        Assert.Equal("pig", Sr("门").sprite.name);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level20ShakingDropsTheApples()
    {
        // The apple starts at sortingOrder 3, and the test expects the level to drop it to 0 as
        // the apple falls.
        Play.Level<Level_20>(20, l => { var a = Play.Obj("苹果", l, 0, 2); a.GetComponent<SpriteRenderer>().sortingOrder = 3; l.appleArray = new[] { a.With<Tap>(l).transform }; });
        Play.Tap(0, 2);
        Assert.Equal(4, Play.Hearts);
        // Two tilt pulses with a level rest between them; the finished panel is still hidden 1 s
        // into the second pulse and shows 1.2 s later.
        Play.Do("tilt 1.5 0 0", "wait 1.5", "tilt 0 0 0", "wait 1.2", "tilt 1.5 0 0", "wait 1");
        Assert.False(Play.Shown("FinishedPanel"));
        Play.Do("wait 1.2");
        Assert.InRange(Play.Find("苹果").transform.localPosition.y, -2.8f, -1.58f);
        Assert.Equal(0, Sr("苹果").sortingOrder);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level21TypedNumberConfirmed()
    {
        Play.Level<Level_21>(21, l => { var f = new GameObject("Field", typeof(RectTransform)); f.transform.SetParent(l.transform); l.inputField = (RectTransform)f.transform; l.result = f.AddComponent<Text>(); Play.Obj("确定", l).With<Tap>(l); });
        var field = Play.Find("Field");
        // Starting the level reparents the field under PlaceHolder at local x 208.
        Assert.Equal("PlaceHolder", field.transform.parent.name);
        Assert.Equal(208, (int)field.transform.localPosition.x);
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        // The text is set directly, and the confirm tap then checks it.
        field.GetComponent<Text>().text = "98754321";
        Play.Tap(0, 0);
        Assert.True(Play.Solved());
        // Moving on to the next level must remove the field.
        Play.Do("press NextLevel", "wait 0.1");
        Assert.Null(Play.Find("Field"));
    }

    [Fact]
    public void Level22HoldRevealsTheNumber()
    {
        Play.Level<Level_22>(22, l => { var h = Play.Obj("纸", l).AddComponent<Hold>(); h.OnActStartEvent.AddListener(l.OnActStart); h.OnHoldEvent.AddListener(l.OnHoldOn); h.gameObject.With<Tap>(l); l.number = Off("数字", l); });
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Hold(0, 0, 5.1f);
        Assert.True(Play.Shown("数字"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level23FishIntoTheMouth()
    {
        Play.Level<Level_23>(23, l => { Play.Obj("鱼", l, 0, -2).With<Drag>(l).gameObject.With<Tap>(l); l.mouth = Play.Obj("嘴", l, 0, 2); });
        // After a tap and a drag of 2 Hearts is 4, and the fish sits at y -0.5 (-2 + 2 × 0.75).
        Play.Tap(0, -2);
        Play.Drag(0, -2, 0, 2);
        Assert.Equal(4, Play.Hearts);
        // Adding 3 × 0.75 brings the fish to about 1.75, onto the mouth at y 2, where it is
        // destroyed.
        Play.Drag(0, -.5f, 0, 3);
        Assert.Null(Play.Find("鱼"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level24ClothSnapsOntoTheFace()
    {
        Play.Level<Level_24>(24, l => { Play.Obj("布", l, 0, -2).With<Drag>(l); l.face = Play.Obj("脸", l, 0, 2, 2, 2); });
        Play.Drag(0, -2, 0, 1);
        Assert.Equal(4, Play.Hearts);
        // From (0, -1.25) the cloth lands near (0.3, 1.75), inside the 2 × 2 face, and snaps to
        // the face's centre.
        Play.Drag(0, -1.25f, .4f, 4);
        Assert.Equal(new Vector3(0, 2, 0), Play.Find("布").transform.position);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level25ShakingFeedsTheSheep()
    {
        Play.Level<Level_25>(25, l => { l.sheep = Play.Obj("羊", l).GetComponent<SpriteRenderer>(); l.sheep.gameObject.With<Tap>(l); l.apple = Play.Obj("苹果", l, 0, 3).transform; l.targetPos = new Vector3(1, -1, 0); l.happy = Scenes.Blank("happy"); });
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        // A 2.1 s tilt must both swap in the happy sprite and move the apple to targetPos.
        Play.Do("tilt 0 2 0", "wait 2.1");
        Assert.Equal("happy", Sr("羊").sprite.name);
        Assert.Equal(new Vector3(1, -1, 0), Play.Find("苹果").transform.localPosition);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level26WaterDrainedDown()
    {
        // The water is a FingerMove that reports its finish to onDrag, and the fish's start also
        // goes to OnActStart, so the level can refuse the fish while water remains.
        Play.Level<Level_26>(26, l => { var w = Play.Obj("水", l, 0, 0, 2, 4).AddComponent<FingerMove>(); w.OnActStartEvent.AddListener(l.OnActStart); w.OnFingerMoveEvent.AddListener(l.OnFingerMove); w.OnActFinishedEvent.AddListener(l.onDrag); var d = Play.Obj("鱼", l, 2, 2).With<Drag>(l); d.OnActStartEvent.AddListener(l.OnActStart); l.fishs = new[] { d.transform }; l.targetPos = new Vector3(0, -2, 0); });
        Play.Drag(2, 2, -1, 0);
        Assert.Equal(new Vector3(2, 2, 0), Play.Find("鱼").transform.position);
        Assert.Equal(4, Play.Hearts);
        // A short downward swipe leaves the water in place and costs nothing; the swipe of 4.5
        // shrinks it below 0.2 and sends the fish to targetPos.
        Play.Swipe(0, 1, 0, -1);
        Assert.Equal(4, Play.Hearts);
        Assert.Equal(Vector3.zero, Play.Find("水").transform.position);
        Play.Swipe(0, 1, 0, -4.5f);
        Assert.True(Play.Find("水").transform.localScale.y < .2f);
        Assert.Equal(new Vector3(0, -2, 0), Play.Find("鱼").transform.position);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level27TiltRevealsTheFish()
    {
        Play.Level<Level_27>(27, l => { l.fishs = Off("鱼群", l); Play.Obj("海", l).With<Tap>(l); });
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        // One 0.3 s tilt followed by a rest does not reveal the shoal; a second tilt does.
        Play.Do("tilt 0 1 0", "wait 0.3", "tilt 0 0 0", "wait 0.5");
        Assert.False(Play.Shown("鱼群"));
        Play.Do("tilt 0 1 0", "wait 0.3");
        Assert.True(Play.Shown("鱼群"));
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level28CarTiltedThenParked()
    {
        Play.Level<Level_28>(28, l => { var c = Play.Obj("车", l, 0, -2, 1, 2); l.car = c.AddComponent<Rigidbody2D>(); c.With<Drag>(l).OnDragStartEvent.AddListener(l.OnDragStart); l.park = Play.Obj("车位", l, 0, 2).GetComponent<SpriteRenderer>(); });
        // Half a second of tilt drives the car's physics body above y -1 and turns it 90 degrees.
        Play.Do("tilt 0 1 0", "wait 0.5", "tilt 0 0 0");
        var car = Play.Find("车").transform;
        float y = car.position.y;
        Assert.True(y > -1);
        Assert.Equal(90, car.eulerAngles.z);
        Play.Drag(0, y, 1, 0);
        Assert.Equal(new Vector3(0, y, 0), car.position);
        Assert.Equal(4, Play.Hearts);
        // Dividing the remaining distance by 0.75 makes the drag land the car exactly on the space
        // at y 2.
        Play.Drag(0, y, 0, (2 - y) / .75f);
        Assert.Equal(new Vector3(0, 2, 0), car.position);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level29LightIntoALamp()
    {
        Play.Level<Level_29>(29, l => { Play.Obj("光", l, 0, -2).With<Drag>(l); l.lights = new[] { Play.Obj("灯1", l, -1.5f, 2), Play.Obj("灯2", l, 1.5f, 2) }.Select(g => g.GetComponent<SpriteRenderer>()).ToArray(); l.lightLight = Off("亮", l); });
        Play.Drag(0, -2, 0, 1);
        Assert.Equal(4, Play.Hearts);
        // From (0, -1.25) the drag moves the light by about (1.5, 3.25), onto the second lamp at
        // (1.5, 2), which lights the hidden glow.
        Play.Drag(0, -1.25f, 2, 4.33f);
        Assert.Null(Play.Find("光"));
        Assert.True(Play.Shown("亮"));
        Assert.True(Play.Solved());
    }
}
