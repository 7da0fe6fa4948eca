/*
 * Plays the snake alone, the blocks alone and both together, through Game's key presses, button
 * clicks and waits, and checks the head, direction, layers and screen text. The --mode argument
 * picks a single game; without it, a mission index gives the mixed play in which eating the sign
 * turns the snake into a falling block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Snake, block and mixed play, and each level won by play from the start.</summary>
public class PlayTests
{
    [Fact]
    public void SnakeMovesTurnsByKeysAndButtonsEatsWrapsAndDiesOnItself()
    {
        var game = new Game("--mode GAME_Snake");
        game.EnterLevel();
        MyPoint head = game.Head;
        game.Tick();
        // The snake starts moving right.
        Assert.True(game.Head == head.Next(MoveDirection.Right));
        game.Press("UpArrow");
        game.Tick();
        game.Press("DownArrow");
        // Down right after Up is refused because it would reverse the snake.
        Assert.Equal(MoveDirection.Up, game.Get<MoveDirection>("m_MoveDirection"));
        game.Do("click GameController Control_Left");
        // Runs left to column 0; one more step wraps it to column 22, the last of 23.
        for (int step = 0; step < 30 && game.Head.pointList != 0; step++) game.Tick();
        game.Tick();
        Assert.Equal(22, game.Head.pointList);
        game.Grow(3);
        Assert.Equal(3, game.Snake.Count);
        // A food line above 0 means food is still on the board at length 3.
        Assert.True(game.Get<MyPoint>("m_SnakeFoodPosition").pointLine > 0);
        game.Grow(4);
        Assert.Contains("text Lose: Replay or go on", game.Coil());
    }

    [Fact]
    public void SnakeWrapsAtTheTopAndBottomButDiesAtALockedBorder()
    {
        var game = new Game("--mode GAME_Snake");
        game.EnterLevel();
        game.Press("UpArrow");
        for (int step = 0; step < 20 && game.Head.pointLine != 50; step++) game.Tick();
        game.Tick();
        Assert.Equal(34, game.Head.pointLine);
        typeof(GameController).GetField("m_LockBorder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game.Controller, true);
        for (int step = 0; step < 20 && !game.Over; step++) game.Tick();
        Assert.Equal(50, game.Head.pointLine);
        Assert.Contains("text Lose: Replay or go on", game.Do("wait 0.02"));
    }

    [Fact]
    public void BlocksFallMoveRotateDropFastAndEndTheGameAtTheTop()
    {
        var game = new Game("--mode GAME_Block");
        game.EnterLevel();
        Layer block = game.Layer("m_BlockLayer");
        int line = block.Coordinate.pointLine;
        game.Do("wait 1");
        // The block falls two lines in one second.
        Assert.Equal(line - 2, block.Coordinate.pointLine);
        int column = game.BlockColumn();
        game.Press("LeftArrow");
        Assert.Equal(column - 1, game.BlockColumn());
        // Control_Right undoes the left step, and Control_Up_Right leaves the column as it is.
        game.Do("click GameController Control_Right", "click GameController Control_Up_Right");
        Assert.Equal(column, game.BlockColumn());
        List<MyPoint> shape = block.ViewContent;
        game.Press("UpArrow");
        // A turn replaces the shape list instead of changing it in place.
        Assert.NotSame(shape, block.ViewContent);
        game.Do("down DownArrow", "wait 1");
        // With Down held, the block falls more than 20 lines in one second.
        Assert.True(block.Coordinate.pointLine < line - 20);
        game.Do("up DownArrow");
        // Dropping each piece where it appears stacks the pile up to the top within 60 pieces.
        for (int piece = 0; piece < 60 && !game.Over; piece++) game.DropAt(game.BlockColumn());
        Assert.Contains("text Lose: Replay or go on", game.Do("wait 0.02"));
    }

    [Fact]
    public void AFullLineClearsAndTheLinesAboveFall()
    {
        var game = new Game("--mode GAME_Block", seed: 2);
        game.EnterLevel();
        List<MyPoint> pile = game.Layer("m_DefaultLayer").ViewContent;
        int before = 0;
        for (int piece = 0; piece < 40 && pile.Count >= before; piece++)
        {
            // Each piece adds 4 cells; if a line clears, the count falls below this mark, for
            // example from 46 cells: mark 50, 50 minus 23 gives 27.
            before = pile.Count + 4;
            game.PlaceBest();
        }
        // Cells leave only in whole lines of 23.
        Assert.True(pile.Count < before && (before - pile.Count) % 23 == 0);
        Assert.Contains(pile, p => p.pointLine == 0);
        // No line from 0 to 50 is left full.
        Assert.All(Enumerable.Range(0, 51), l => Assert.True(pile.Count(p => p.pointLine == l) < 23));
    }

    [Fact]
    public void MixedPlayGrowsTheSnakeToItsLengthThenTheSignTurnsItIntoAFallingBlock()
    {
        var game = new Game(mission: 3);
        game.EnterLevel();
        game.Grow(3);
        string[] grid = Game.Grid(game.Do("wait 0.02"));
        Assert.Contains(grid.Skip(34), l => l.Contains('o'));
        game.Grow(4);
        // At length 4 no food is placed, so the bot heads for the sign.
        Assert.False(game.Get<MyPoint>("m_SnakeFoodPosition").pointLine > 0);
        game.EatSign();
        Assert.Equal(GameMode.GAME_Block, game.Mode);
        Assert.Equal(4, game.Layer("m_BlockLayer").ViewContent.Count);
        game.DropAt(3);
        Assert.Equal(GameMode.GAME_Snake, game.Mode);
        Assert.Equal(2, game.Snake.Count);
        Assert.Equal(new[] { 0, 1, 2 }, game.Layer("m_DefaultLayer").ViewContent.Select(p => p.pointLine).OrderBy(l => l));
    }
}
