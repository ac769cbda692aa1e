// The program's start: does Unity's part and no more. It makes the prefabs that the code instantiates (Prefabs),
// names the scenes of the build, loads the first one (the boot object with ServerSwitcher, and the persistent
// managers), builds each scene's objects when the code loads it (Scenes), and runs
// the frames, pumping the GameSparks stand-in once a frame. Typed lines stand for the player's input, delivered
// as NGUI's UICamera delivers it:
//   click NAME         clicks the active object with that name
//   type NAME TEXT     types TEXT into the input field NAME
//   submit NAME        presses Enter in the input field NAME
//   look               prints the active objects with their texts
//   quit               ends
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    #region Fields
    private const float FRAME = 1f / 60f;
    /// <summary>Seconds of frames run after each command before the next one is taken.</summary>
    private const float SECONDS_AFTER_COMMAND = 1f;
    private static readonly BlockingCollection<string> s_lines = new BlockingCollection<string>();
    #endregion

    public static int Main(string[] args)
    {
        Boot();
        Thread reader = new Thread(ReadInput) { IsBackground = true };
        reader.Start();

        DateTime next = DateTime.UtcNow;
        float busyUntil = 0f;
        while (!Application.HasQuit)
        {
            string line;
            if (Time.unscaledTime >= busyUntil && s_lines.TryTake(out line))
            {
                if (line == null || !Command(line.Trim()))
                {
                    break;
                }
                busyUntil = Time.unscaledTime + SECONDS_AFTER_COMMAND;
            }
            Frame();
            next = next.AddSeconds(FRAME);
            TimeSpan wait = next - DateTime.UtcNow;
            if (wait > TimeSpan.Zero)
            {
                Thread.Sleep(wait);
            }
            else
            {
                next = DateTime.UtcNow;
            }
        }
        Engine.Shutdown();
        return 0;
    }

    /// <summary>What Unity does before the first frame: the prefabs, the scenes of the build and their builder,
    /// and the first scene, which loads at the end of the first frame (also for tests, which then run frames).</summary>
    public static void Boot()
    {
        Prefabs.Register();
        SceneManager.BuildScenes = Scenes.BuildScenes();
        SceneManager.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene(Scenes.BOOT);
    }

    /// <summary>One frame of the engine, then the GameSparks stand-in delivers what the server answered.</summary>
    private static void Frame()
    {
        Engine.Step(FRAME);
        GameSparks.Core.GS.Update();
    }

    /// <summary>Reads the typed lines; the end of the input counts as quit.</summary>
    private static void ReadInput()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            s_lines.Add(line);
        }
        s_lines.Add(null);
    }

    #region Commands
    /// <summary>Runs one typed line; false for quit.</summary>
    private static bool Command(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return true;
        }
        GameObject target = parts.Length > 1 ? GameObject.Find(parts[1]) : null;
        switch (parts[0])
        {
            case "quit":
                Application.Quit();
                return false;
            case "look":
                Console.Write(Look());
                return true;
            case "click":
                Report(parts, target, target != null && UICamera.Click(target));
                return true;
            case "type":
                Report(parts, target, target != null && UICamera.Type(target, parts.Length > 2 ? parts[2] : string.Empty));
                return true;
            case "submit":
                Report(parts, target, target != null && UICamera.Submit(target));
                return true;
            default:
                Console.WriteLine("commands: click NAME | type NAME TEXT | submit NAME | look | quit");
                return true;
        }
    }

    private static void Report(string[] parts, GameObject target, bool bDelivered)
    {
        if (parts.Length < 2)
        {
            Console.WriteLine("which object? (look lists them)");
        }
        else if (target == null)
        {
            Console.WriteLine("no active object named " + parts[1]);
        }
        else if (!bDelivered)
        {
            Console.WriteLine(parts[1] + " takes no such input now");
        }
    }

    /// <summary>The active objects of the loaded scenes, one a line and indented under their parents, with the
    /// texts they show (UILabel, TextMesh Pro, UIInput).</summary>
    private static string Look()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("scene " + SceneManager.GetActiveScene().name + ":");
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            int depth = 0;
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                depth++;
            }
            sb.Append(' ', 2 + depth * 2).Append(t.name);
            foreach (Component c in t.GetComponents<Component>())
            {
                string text = c is UILabel ? ((UILabel)c).text
                    : c is TMP_Text ? ((TMP_Text)c).text
                    : c is UIInput ? "[" + ((UIInput)c).value + "]"
                    : null;
                if (!string.IsNullOrEmpty(text))
                {
                    sb.Append("  \"").Append(text.Replace("\n", " ")).Append('"');
                }
            }
            sb.AppendLine();
        }
        return sb.ToString();
    }
    #endregion
}
