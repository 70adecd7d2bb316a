using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Level1SwipeFlipsAndTapCosts()
    {
        Play.Level<Level_1>(1, l => Play.Obj("物体", l).With<Swipe>(l).gameObject.With<Tap>(l));
        Play.Tap(0, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Swipe(0, 0, 2, 0);
        Assert.Equal(180, Play.Find("物体").transform.eulerAngles.x);
        Assert.True(Play.Solved());
    }

    [Fact]
    public void Level2RightAnswerWins()
    {
        Play.Level<Level_2>(2, l => { Play.Obj("正确答案", l, 1, 0).With<Tap>(l); Play.Obj("错", l, -1, 0).With<Tap>(l); });
        Play.Tap(-1, 0);
        Assert.Equal(4, Play.Hearts);
        Play.Tap(1, 0);
        Assert.True(Play.Solved());
    }
}
