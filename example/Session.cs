// One run of the game for the start: reads a command, does the engine's part for it, prints.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Session
{
    readonly TextWriter output;

    public Session(string[] args, TextWriter output)
    {
        this.output = output;
        GameMode mode = GameMode.GAME_Mix;
        int level = -1;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--mode") mode = Enum.Parse<GameMode>(args[i + 1]);
            else if (args[i] == "--level") level = int.Parse(args[i + 1]);
            else throw new ArgumentException("unknown option " + args[i]);
        }
        Engine.Reset();
        Scenes.Register(mode, level);
        Engine.LoadScene(0);
    }

    public bool Ended { get { return Engine.QuitRequested; } }

    public void Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0 || word[0].StartsWith("#")) return;
        Engine.Settle();
        switch (word[0])
        {
            case "down":
                Engine.KeyDown(Enum.Parse<KeyCode>(word[1]));
                Engine.Frame();
                break;
            case "up":
                Engine.KeyUp(Enum.Parse<KeyCode>(word[1]));
                Engine.Frame();
                break;
            case "click":
                GameObject target = GameObject.Find(word[1]);
                if (target == null) output.WriteLine("no active object " + word[1]);
                else target.SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : null);
                Engine.Frame();
                Engine.Settle();
                break;
            case "wait":
                int frames = (int)Math.Round(double.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture) / Engine.FrameTime);
                for (int i = 0; i < frames && !Ended; i++) Engine.Frame();
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(word[1]));
                break;
            case "show":
                output.Write(Show());
                break;
            default:
                output.WriteLine("unknown command " + word[0]);
                break;
        }
    }

    /// <summary>The screen as text: scene, grid (top line first), objects, texts and sounds.</summary>
    public static string Show()
    {
        var text = new StringBuilder();
        text.AppendLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        var live = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        MainScreen screen = live.Select(o => o.GetComponent<MainScreen>()).FirstOrDefault(s => s != null);
        var field = typeof(MainScreen).GetField("m_Screen", BindingFlags.Instance | BindingFlags.NonPublic);
        if (screen != null && field.GetValue(screen) is GameObject[,] pixels)
        {
            var back = (GameObject[,])typeof(MainScreen).GetField("m_BackScreen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            for (int line = screen.ScreenHeight - 1; line >= 0; line--)
            {
                for (int list = 0; list < screen.ScreenWidth; list++)
                    text.Append(pixels[line, list].activeSelf ? '#' : back[line, list].activeSelf ? 'o' : '.');
                text.AppendLine();
            }
        }
        text.AppendLine("objects: " + string.Join(", ", live.Where(o => o.transform.parent?.gameObject.name != "Zone").Select(o => o.name)));
        foreach (GameObject o in live)
        {
            foreach (Text t in o.GetComponents<Text>())
                if (!string.IsNullOrEmpty(t.text)) text.AppendLine("text " + o.name + ": " + t.text);
            foreach (AudioSource s in o.GetComponents<AudioSource>())
                if (s.isPlaying) text.AppendLine("sound " + o.name + ": " + s.clip.name);
            Animation a = o.GetComponent<Animation>();
            if (a != null && a.isPlaying) text.AppendLine("animation " + o.name + ": " + a.playingClip);
        }
        return text.ToString();
    }
}
