// The start: builds the scenes, pumps frames, feeds keys and clicks, and prints the screen as
// text. It holds no game rule: that lives in src/.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        var session = new Session(args, Console.Out);
        string line;
        while (!session.Ended && (line = Console.ReadLine()) != null)
        {
            session.Command(line);
        }
    }
}
