// Test helper: one run of the example's session in this process, driven as a player would, with
// a bot that reads the game's own state to steer the snake and place the blocks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
    readonly Session session;

    /// <summary>A fresh player; the run starts at mission <paramref name="mission"/> with <paramref name="lost"/> lost levels.</summary>
    public Game(string args = "", int mission = 0, int lost = 0, int seed = 1)
    {
        Console.SetError(TextWriter.Null);
        DifferentLevel.instance = null;
        DifferentLevel.levelIndex = mission;
        DifferentLevel.lose = lost;
        MaskChange.win = true;
        WordsCheck.Eat_food = WordsCheck.Complete_line = WordsCheck2.Complete_line = false;
        WordsCheck2.oneTothree = WordsCheck2.twoTothree = false;
        session = new Session(args.Split(' ', StringSplitOptions.RemoveEmptyEntries), TextWriter.Null);
        Do("seed " + seed);
    }

    public bool Ended { get { return session.Ended; } }

    public string Do(params string[] commands)
    {
        foreach (string command in commands) session.Command(command);
        return Session.Show();
    }

    public int Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

    /// <summary>From the start menu through the intro into the level scene.</summary>
    public string EnterLevel()
    {
        Do("click StartButton Go_To_Loading", "click GoButton Go_To_Game", "wait 1.1");
        return Do("wait 0.02");
    }

    public GameController Controller { get { return GameObject.Find("GameController").GetComponent<GameController>(); } }

    public T Get<T>(string field)
    {
        return (T)typeof(GameController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Controller);
    }

    public GameMode Mode { get { return Get<GameMode>("m_CurrentGameMode"); } }
    public bool Over { get { return Get<bool>("m_GameOver"); } }
    public List<SnakeBody> Snake { get { return Get<List<SnakeBody>>("m_SnakeBodys"); } }
    public MyPoint Head { get { return Snake[0].CurrentPosition; } }
    public Layer Layer(string name) { return Get<Layer>(name); }

    public void Press(string key) { Do("down " + key, "up " + key); }

    /// <summary>Waits until the head moves, the mode changes or the level ends.</summary>
    public void Tick()
    {
        MyPoint head = Head;
        GameMode mode = Mode;
        for (int i = 0; i < 40 && Head == head && Mode == mode && !Over && Scene >= 2; i++) Do("wait 0.02");
    }

    public bool Finished { get { return GameObject.Find("Fade") != null || GameObject.Find("Lose") != null; } }

    /// <summary>Steers to the food, then to the sign, coming at it straight up or down so the block is a vertical bar.</summary>
    public void EatSign(int length = int.MaxValue)
    {
        for (int guard = 0; guard < 400 && Mode == GameMode.GAME_Snake && !Finished && Scene >= 2 && Snake.Count < length; guard++)
        {
            MyPoint food = Get<MyPoint>("m_SnakeFoodPosition"), sign = Get<MyPoint>("m_SignPosition");
            bool toSign = food.pointLine <= 0;
            Turn(Steer(toSign ? sign : food, toSign), toSign ? new MyPoint(-1, -1) : sign);
            Tick();
        }
    }

    /// <summary>Eats food until the snake is this long.</summary>
    public void Grow(int length) { EatSign(length); }

    /// <summary>Turns three times the same way, so a snake of four runs into itself.</summary>
    public string Coil()
    {
        MoveDirection dir = Get<MoveDirection>("m_MoveDirection");
        bool across = dir == MoveDirection.Left || dir == MoveDirection.Right;
        MoveDirection side = across ? MoveDirection.Up : MoveDirection.Left;
        MoveDirection back = dir == MoveDirection.Up ? MoveDirection.Down : dir == MoveDirection.Down ? MoveDirection.Up : dir == MoveDirection.Left ? MoveDirection.Right : MoveDirection.Left;
        MoveDirection otherSide = across ? MoveDirection.Down : MoveDirection.Right;
        foreach (MoveDirection way in new[] { side, back, otherSide })
        {
            Press(way + "Arrow");
            Tick();
        }
        return Do("wait 0.02");
    }

    /// <summary>Turns to <paramref name="want"/>, or to another way whose next cell is free of the body and of <paramref name="avoid"/>.</summary>
    public void Turn(MoveDirection want, MyPoint avoid)
    {
        MoveDirection dir = Get<MoveDirection>("m_MoveDirection");
        var ways = new[] { want, dir, MoveDirection.Up, MoveDirection.Down, MoveDirection.Left, MoveDirection.Right };
        foreach (MoveDirection way in ways)
        {
            MyPoint next = Head.Next(way);
            next.pointLine = (next.pointLine - 34 + 17) % 17 + 34;
            next.pointList = (next.pointList + 23) % 23;
            if (next == avoid || Snake.Exists(b => b.CurrentPosition == next)) continue;
            if (way != dir) Press(way + "Arrow");
            return;
        }
    }

    MoveDirection Steer(MyPoint target, bool straight)
    {
        MoveDirection dir = Get<MoveDirection>("m_MoveDirection");
        int length = Snake.Count;
        int lh = Head.pointLine, ch = Head.pointList, ls = target.pointLine, cs = target.pointList;
        int distance = Math.Abs(ls - lh);
        int right = (cs - ch + 23) % 23;
        MoveDirection across = right <= 23 - right ? MoveDirection.Right : MoveDirection.Left;
        if (dir == MoveDirection.Left || dir == MoveDirection.Right)
        {
            if (distance < length && straight) return ls >= lh ? MoveDirection.Down : MoveDirection.Up;
            if (ch == cs) return ls > lh ? MoveDirection.Up : MoveDirection.Down;
            return dir;
        }
        if (ch == cs)
        {
            bool towards = dir == MoveDirection.Up ? ls > lh : ls < lh;
            int behind = 0;
            List<SnakeBody> body = Snake;
            for (int i = 1; i < length && body[i].CurrentPosition.pointList == cs
                && Math.Abs(body[i].CurrentPosition.pointLine - body[i - 1].CurrentPosition.pointLine) == 1; i++) behind++;
            if (!towards || !straight || distance - 1 + behind >= length - 1) return dir;
            return MoveDirection.Left;
        }
        return distance >= length || !straight ? across : dir;
    }

    /// <summary>Moves the falling block so its left column is <paramref name="column"/>, then drops it fast.</summary>
    public void DropAt(int column)
    {
        MoveTo(column);
        Do("down DownArrow");
        List<MyPoint> pile = Layer("m_DefaultLayer").ViewContent, before = new List<MyPoint>(pile);
        for (int i = 0; i < 2000 && Mode == GameMode.GAME_Block && Controller.IsInvoking("BlockGameCore") && !Over
            && pile.Count == before.Count && pile.SequenceEqual(before); i++) Do("wait 0.02");
        Do("up DownArrow");
    }

    public void MoveTo(int column)
    {
        for (int guard = 0; guard < 30 && Mode == GameMode.GAME_Block && BlockColumn() != column; guard++)
        {
            int was = BlockColumn();
            Press(was > column ? "LeftArrow" : "RightArrow");
            if (BlockColumn() == was) break;
        }
    }

    /// <summary>Block mode: tries each turn and column of the falling piece and drops it where it leaves the fewest holes and the lowest pile.</summary>
    public void PlaceBest()
    {
        var shapes = new List<List<MyPoint>>();
        for (int turn = 0; turn < 4; turn++)
        {
            shapes.Add(new List<MyPoint>(Layer("m_BlockLayer").ViewContent));
            Press("UpArrow");
        }
        var filled = new HashSet<(int, int)>(Layer("m_DefaultLayer").ViewContent.Select(p => (p.pointLine, p.pointList)));
        double best = double.MinValue;
        int bestTurn = 0, bestColumn = 0;
        for (int turn = 0; turn < 4; turn++)
        {
            int width = shapes[turn].Max(p => p.pointList) - shapes[turn].Min(p => p.pointList) + 1;
            for (int column = 0; column + width <= 23; column++)
            {
                var cells = shapes[turn].Select(p => (line: p.pointLine, list: p.pointList - shapes[turn].Min(q => q.pointList) + column)).ToList();
                int drop = cells.Max(c => Enumerable.Range(0, 60).Where(l => filled.Contains((l, c.list))).Select(l => l + 1).DefaultIfEmpty(0).Max() - c.line);
                var after = new HashSet<(int, int)>(filled.Concat(cells.Select(c => (c.line + drop, c.list))));
                int full = Enumerable.Range(0, 60).Count(l => Enumerable.Range(0, 23).All(c => after.Contains((l, c))));
                int holes = after.Count(c => c.Item1 > 0 && !after.Contains((c.Item1 - 1, c.Item2)));
                double score = full * 100 - holes * 10 - cells.Sum(c => c.line + drop);
                if (score > best) (best, bestTurn, bestColumn) = (score, turn, column);
            }
        }
        for (int turn = 0; turn < bestTurn; turn++) Press("UpArrow");
        DropAt(bestColumn);
    }

    public int BlockColumn()
    {
        Layer block = Layer("m_BlockLayer");
        return block.Coordinate.pointList + block.ViewContent.Min(p => p.pointList);
    }

    /// <summary>One turn of mixed play: eat the food and the sign, drop the bar at <paramref name="column"/>.</summary>
    public string Round(int column)
    {
        EatSign();
        DropAt(column);
        return Do("wait 0.02");
    }

    /// <summary>Lines of the grid in `show`, index 0 = screen line 0.</summary>
    public static string[] Grid(string screen)
    {
        return screen.Split('\n').Where(l => l.Length == 23 && l.All(c => c == '.' || c == '#' || c == 'o')).Reverse().ToArray();
    }
}
