/*
 * Plays each of the six missions from its start with Game's bot and checks the screen text, sounds
 * and layer cells that Game.Do reports. Each test builds a fresh Game at one mission index, enters
 * the level, and plays rounds that eat the food and sign and then drop the bar at a chosen column.
 * After the last round it waits 0.6 s for the result text, and for some missions it waits further
 * for the next scene or ending.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The six levels, each won by play from the start, with the rule for where a block stops.</summary>
public class LevelTests
{
    static int FirstHole(Game game)
    {
        return Enumerable.Range(0, 23).First(c => !game.Layer("m_DefaultLayer").IsCanSee(new MyPoint(0, c)));
    }

    [Fact]
    public void ExpelStaffRefillsLineZeroAndCountsDownToTheWin()
    {
        var game = new Game();
        Assert.Contains("text Target: 2", game.EnterLevel());
        string screen = "";
        for (int round = 0; round < 12 && !screen.Contains("Target: 1"); round++) screen = game.Round(FirstHole(game));
        Assert.Contains("sound GameManager: staffExpelled", screen);
        Assert.Contains('.', Game.Grid(screen)[0]);
        for (int round = 0; round < 12 && !game.Finished; round++) game.Round(FirstHole(game));
        string won = game.Do("wait 0.6");
        Assert.Contains("text Target: 0", won);
        Assert.Contains("sound Main Camera: staffGone", won);
        Assert.Contains("text ResultText: 最后一个文件处理后", won);
        // After 1.5 s more, the screen lists a Mission1(Clone) object.
        Assert.Contains("Mission1(Clone)", game.Do("wait 1.5"));
    }

    [Fact]
    public void TetrisKeepsCellsOnTheTopFlaggedLineOnlyAndTellsEachClear()
    {
        var game = new Game(mission: 1);
        game.EnterLevel();
        string screen = game.Round(5);
        Assert.Equal("ooo.ooooooooooooooooooo", Game.Grid(screen)[3]);
        Assert.Equal("", string.Concat(Game.Grid(screen).Skip(4).Take(30)).Trim('.'));
        screen = game.Round(3);
        Assert.Contains("text Line3: File 4 shredded", screen);
        Assert.Contains("sound GameManager: fileShredded", screen);
        // The talk line shows one frame after the clear, not in the same round.
        Assert.Contains("text TalkWords: 第一次消除", game.Do("wait 0.02"));
        Assert.Contains("text TalkWords: 消除到2/3", game.Round(0));
        Assert.Contains("text TalkWords: 消除到1/3的时候", game.Round(1));
        game.Round(2);
        string won = game.Do("wait 0.6");
        Assert.Contains("sound Main Camera: filesDone", won);
        Assert.Contains("text ResultText: 消除到最后", won);
    }

    [Fact]
    public void Level3KeepsBackgroundCellsHeldByTheHiddenBorderAndBringsThePeople()
    {
        var game = new Game(mission: 2);
        game.EnterLevel();
        // The first bar, at column 5, brings the park people.
        string park = game.Round(5);
        Assert.Contains("ParkHuman", park);
        Assert.Contains("text TalkWords: 触发器2", game.Do("wait 0.02"));
        // Only one cell of that bar stays in the pile.
        Assert.Single(game.Layer("m_DefaultLayer").ViewContent);
        Assert.Contains("ToysHuman", game.Round(20));
        string barbecue = game.Round(11);
        Assert.Contains("BarbecueHuman", barbecue);
        Assert.Contains("sound GameManager: peopleArrive", barbecue);
        Assert.True(game.Layer("m_DefaultLayer").IsCanSee(new MyPoint(12, 11)));
        Assert.Contains("text ResultText: 全部填充", game.Do("wait 0.6"));
    }

    [Fact]
    public void Level3RotationIsBlockedByTheWallAndTheHiddenBorder()
    {
        var game = new Game(mission: 2);
        game.EnterLevel();
        game.EatSign();
        Layer block = game.Layer("m_BlockLayer");
        game.MoveTo(22);
        // Kept so the Same checks can show that a refused turn leaves this very list in place.
        var bar = block.ViewContent;
        game.Press("UpArrow");
        // At column 22, turning is refused because of the wall.
        Assert.Same(bar, block.ViewContent);
        game.MoveTo(10);
        while (block.Coordinate.pointLine > 11) game.Do("wait 0.02");
        game.Press("UpArrow");
        Assert.Same(bar, block.ViewContent);
        game.Do("wait 0.5");
        game.Press("UpArrow");
        Assert.Equal(new[] { 0 }, block.ViewContent.Select(p => p.pointLine).Distinct());
    }

    [Fact]
    public void PuzzleIsWonByCoveringTheBackgroundToItsFinishMusic()
    {
        var game = new Game(mission: 3);
        game.EnterLevel();
        // One bar at column 8 is not enough to win; the bar at column 3 that follows is.
        game.Round(8);
        Assert.False(game.Finished);
        game.Round(3);
        string won = game.Do("wait 0.6");
        Assert.Contains("sound Main Camera: puzzleDone", won);
        Assert.Contains("text ResultText: 4个都正确拨号", won);
    }

    [Fact]
    public void GrowColoursPiecesThroughTheFourAreasAndJoiningTheColoursWins()
    {
        var game = new Game(mission: 4);
        game.EnterLevel();
        // Each of the four drops is followed one frame later by its own talk line.
        foreach ((int column, string line) in new[] { (2, "触发器1"), (1, "触发器2"), (16, "触发器3"), (20, "触发器4") })
        {
            game.Round(column);
            Assert.Contains("text TalkWords: " + line, game.Do("wait 0.02"));
        }
        Assert.True(game.Layer("m_DefaultLayer").CheckPoint(4, 2));
        Assert.Equal('o', Game.Grid(game.Do("show"))[4][2]);
        Assert.False(game.Finished);
        game.Round(10);
        Assert.Contains("text ResultText: 成功连起来", game.Do("wait 0.6"));
    }

    [Fact]
    public void PasswordDropsCellsOutsideTheBoxesAndFourMatchedShapesEndTheStory()
    {
        var game = new Game(mission: 5);
        game.EnterLevel();
        game.Round(3);
        // After a bar at column 3 the pile is empty.
        Assert.Empty(game.Layer("m_DefaultLayer").ViewContent);
        Assert.Contains("sound GameManager: dialTone", game.Round(1));
        foreach (int column in new[] { 4, 10, 13 }) game.Round(column);
        string won = game.Do("wait 0.6");
        Assert.Contains("text ResultText: 全拼对", won);
        // The happy ending tag appears 1.6 s after the result text.
        Assert.Contains("text HappyTag: Happy ending", game.Do("wait 1.6"));
    }

    [Fact]
    public void PasswordLosesOnAWrongCell()
    {
        var game = new Game(mission: 5);
        game.EnterLevel();
        // A bar at column 0 loses the password level within that round.
        Assert.Contains("text Lose: Replay or go on", game.Round(0));
    }
}
