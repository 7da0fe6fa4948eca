/*
 * Checks the grid rules one by one, with no scene: Layer's cell list, lookups and size, MyPoint
 * moves, equality and colour, BlockCreator's shapes and random draws, and LevelContents' map,
 * extra border and password sets. Each test builds its objects directly and asserts exact results,
 * including the exceptions that removing an absent cell throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LayerAddsCellsAndReportsTheHighestLine()
    {
        var layer = new Layer();
        Assert.Equal(3, layer.AddViewContent(new List<MyPoint> { new MyPoint(3, 1), new MyPoint(-2, 0), new MyPoint(1, 4) }));
        Assert.Equal(3, layer.ViewContent.Count);
        layer.AddViewContent(new[] { new MyPoint(5, 5), new MyPoint(-1, 2), new MyPoint(2, -1) });
        // The second call adds only one of its three cells, so the count goes from 3 to 4.
        Assert.Equal(4, layer.ViewContent.Count);
        // On an empty layer a single cell on line -4 gives 0, not -4.
        Assert.Equal(0, new Layer().AddViewContent(new List<MyPoint> { new MyPoint(-4, 0) }));
    }

    [Fact]
    public void LayerSizeFollowsOnlyAWholeNewContent()
    {
        var layer = new Layer();
        Assert.Equal(1, layer.Size.Width);
        layer.ViewContent = new List<MyPoint> { new MyPoint(0, 0), new MyPoint(2, 3) };
        Assert.Equal((4, 3), (layer.Size.Width, layer.Size.Height));
        layer.AddPoint(new MyPoint(9, 9));
        // AddPoint leaves the size unchanged.
        Assert.Equal(4, layer.Size.Width);
    }

    [Fact]
    public void LayerRemovesTheFirstMatchByPointLineAndColumnOrVector()
    {
        var layer = new Layer();
        layer.ViewContent = new List<MyPoint> { new MyPoint(1, 2, true), new MyPoint(1, 2), new MyPoint(3, 4), new MyPoint(5, 6) };
        layer.RemovePoint(new MyPoint(1, 2));
        // Of two cells at (1, 2), the first one, which is flagged, is removed, so CheckPoint is
        // now false.
        Assert.False(layer.CheckPoint(1, 2));
        layer.RemovePoint(3, 4);
        layer.RemovePoint(new Vector2(6.2f, 4.8f));
        Assert.Single(layer.ViewContent);
        // Removing a cell that is not there throws, by line and column and by point alike.
        Assert.Throws<ArgumentOutOfRangeException>(() => layer.RemovePoint(7, 7));
        Assert.Throws<ArgumentOutOfRangeException>(() => layer.RemovePoint(new MyPoint(7, 7)));
    }

    [Fact]
    public void LayerLooksUpCellsFlagsDisplayAndColour()
    {
        var layer = new Layer();
        layer.ViewContent = new List<MyPoint> { new MyPoint(1, 2, true, false), new MyPoint(3, 4) };
        Assert.True(layer.CheckPoint(1, 2));
        // CheckPoint is true only for the cell built with the flag set.
        Assert.False(layer.CheckPoint(3, 4));
        Assert.True(layer.CheckDisplay(1, 2));
        Assert.False(layer.CheckDisplay(3, 4));
        // A cell that is absent gives false.
        Assert.False(layer.CheckDisplay(8, 8));
        Assert.True(layer.IsCanSee(new MyPoint(3, 4)) && layer.IsCanSee(1, 2) && layer.IsCanSee(new Vector2(4, 3)));
        Assert.False(layer.IsCanSee(new MyPoint(4, 3)) || layer.IsCanSee(2, 1) || layer.IsCanSee(new Vector2(1, 2)));
        Assert.True(layer.IsColor(1, 2, true));
        Assert.False(layer.IsColor(3, 4, true));
        // IsColor gives true either way for an absent cell.
        Assert.True(layer.IsColor(8, 8, true) && layer.IsColor(8, 8, false));
    }

    [Fact]
    public void PointMovesAndItsBehindIsTheOppositeOfNext()
    {
        var point = new MyPoint(5, 5);
        // Up and Down change the line by one, Left and Right change the column by one.
        Assert.Equal(new[] { (6, 5), (4, 5), (5, 4), (5, 6) },
            new[] { MoveDirection.Up, MoveDirection.Down, MoveDirection.Left, MoveDirection.Right }
                .Select(d => point.Next(d)).Select(p => (p.pointLine, p.pointList)));
        foreach (MoveDirection d in new[] { MoveDirection.Up, MoveDirection.Down, MoveDirection.Left, MoveDirection.Right })
            Assert.True(point.Behind(d).Next(d) == point);
        // None gives the point (0, 0), and Behind(None) gives one that is not displayed.
        Assert.True(point.Next(MoveDirection.None) == new MyPoint(0, 0));
        Assert.False(point.Behind(MoveDirection.None).isDisplay);
    }

    [Fact]
    public void PointsAreEqualByPositionAndChangeColourFlipsTheFlag()
    {
        // Equality compares line and column only and ignores the flags.
        Assert.True(new MyPoint(1, 2, true, false) == new MyPoint(1, 2));
        Assert.True(new MyPoint(1, 2) != new MyPoint(2, 1));
        // ChangeColor(true) sets the flag and clears isDisplay; ChangeColor(false) does the
        // reverse.
        MyPoint changed = new MyPoint(1, 2, false, true).ChangeColor(true);
        Assert.True(changed.pointFlag);
        Assert.False(changed.isDisplay);
        Assert.False(changed.ChangeColor(false).pointFlag);
        Assert.True(changed.ChangeColor(false).isDisplay);
    }

    [Fact]
    public void BlockCreatorMakesFourCellShapesAndDrawsFromItsPool()
    {
        BlockCreator creator = BlockCreator.GetInstance();
        foreach (BlockType type in Enum.GetValues<BlockType>())
        {
            List<MyPoint> shape = creator.CreateBlock(type);
            Assert.Equal(4, shape.Distinct().Count());
            // Each shape has four distinct cells, and asking again for the same type returns the
            // same list.
            Assert.Same(shape, creator.CreateBlock(type));
        }
        Assert.Equal(new[] { (0, 0), (0, 1), (0, 2), (0, 3) }, creator.CreateBlock(BlockType.TYPE_I).Select(p => (p.pointLine, p.pointList)));
        // An unknown type gives a single cell.
        Assert.Single(creator.CreateBlock((BlockType)99));
        UnityEngine.Random.InitState(7);
        // With seed 7, 900 draws must cover all seven types, TYPE_I landing in 230 to 370 and
        // TYPE_O in 60 to 140, so the bar comes up far more often than the square.
        var drawn = Enumerable.Range(0, 900).Select(_ => creator.RandomBlockType()).GroupBy(t => t).ToDictionary(g => g.Key, g => g.Count());
        Assert.Equal(7, drawn.Count);
        Assert.InRange(drawn[BlockType.TYPE_I], 230, 370);
        Assert.InRange(drawn[BlockType.TYPE_O], 60, 140);
    }

    [Fact]
    public void LevelMapAndExtraBorderFindAndRemoveByPosition()
    {
        var level = new LevelContents { m_ExtraBorder = new List<MyPoint> { new MyPoint(2, 2) } };
        level.m_Points.Add(new MyPoint(1, 1, true));
        Assert.True(level.IsIn(new MyPoint(1, 1)));
        level.RemovePoint(new MyPoint(1, 1));
        Assert.False(level.IsIn(new MyPoint(1, 1)));
        // A second removal of the same cell throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => level.RemovePoint(new MyPoint(1, 1)));
        Assert.True(level.IsInExtra(new MyPoint(2, 2)));
        level.RemoveInExtra(new MyPoint(2, 2));
        Assert.False(level.IsInExtra(new MyPoint(2, 2)));
    }

    [Fact]
    public void PasswordSetsAreKeptApartByIndex()
    {
        var level = new LevelContents();
        // Five sets are filled, but only indices 0 to 3 keep their cell, so index 4 finds nothing.
        for (int set = 0; set < 5; set++) level.AddInPassword(new MyPoint(set, 1), set);
        for (int set = 0; set < 4; set++)
        {
            Assert.True(level.IsInPassword(new MyPoint(set, 1), set));
            Assert.False(level.IsInPassword(new MyPoint((set + 1) % 4, 1), set));
        }
        Assert.False(level.IsInPassword(new MyPoint(4, 1), 4));
        level.RemoveInPassword(new MyPoint(2, 1), 2);
        // An index of 7 is ignored without throwing, while removing the now absent cell from set 2
        // throws.
        level.RemoveInPassword(new MyPoint(2, 1), 7);
        Assert.False(level.IsInPassword(new MyPoint(2, 1), 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => level.RemoveInPassword(new MyPoint(2, 1), 2));
    }
}
