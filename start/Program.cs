// The program's start: does Unity's part and no more. It makes the prefabs that the code instantiates (Prefabs),
// names the scenes of the build, loads the first one (the boot object with ServerSwitcher, and the persistent
// managers), builds each scene's objects when the code loads it (Scenes), and runs
// the frames, pumping the GameSparks stand-in once a frame. Typed lines stand for the player's input, delivered
// as NGUI's UICamera delivers it:
//   click NAME         clicks the active object with that name
//   hold NAME SECONDS  presses it, keeps it pressed while the frames of SECONDS run, releases it (a click)
//   drag FROM TO       presses FROM, drags it over the frames that follow onto TO, releases it there
//   type NAME TEXT     types TEXT into the input field NAME
//   submit NAME        presses Enter in the input field NAME
//   key KEY[+KEY...]   holds the keys (KeyCode names) down for one frame
//   look               prints the active objects with their texts
//   quit               ends
// NAME is an object's name or a path as GameObject.Find takes it, in double quotes if it holds spaces; NAME#k is
// the k-th (from 1) of the active objects that it matches, in look's order (look numbers a name that several
// active objects share). `--development` runs a development build (Debug.isDebugBuild), as Unity's option does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
    private const int FRAMES_AFTER_COMMAND = (int)(SECONDS_AFTER_COMMAND / FRAME + 0.5f);
    /// <summary>Frames over which a drag moves from its object to the one it is dropped on.</summary>
    private const int DRAG_FRAMES = 10;
    private static readonly BlockingCollection<string> s_lines = new BlockingCollection<string>();
    /// <summary>The input that commands spread over the frames to come, with the frame (Time.frameCount) after
    /// which each part runs.</summary>
    private static readonly List<KeyValuePair<int, Action>> s_later = new List<KeyValuePair<int, Action>>();
    /// <summary>The next typed line is taken once Time.frameCount reaches this.</summary>
    private static int s_busyUntilFrame;
    #endregion

    public static int Main(string[] args)
    {
        Debug.isDebugBuild = Array.IndexOf(args, "--development") >= 0;
        Boot();
        Thread reader = new Thread(ReadInput) { IsBackground = true };
        reader.Start();

        DateTime next = DateTime.UtcNow;
        while (!Application.HasQuit)
        {
            string line;
            if (Time.frameCount >= s_busyUntilFrame && s_lines.TryTake(out line))
            {
                if (line == null || !Command(line.Trim(), Console.Out))
                {
                    break;
                }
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
        s_later.Clear();
    }

    /// <summary>One frame of the engine, then the GameSparks stand-in delivers what the server answered, then the
    /// input that commands left for after this frame.</summary>
    private static void Frame()
    {
        Engine.Step(FRAME);
        GameSparks.Core.GS.Update();
        List<KeyValuePair<int, Action>> due = s_later.FindAll(x => x.Key <= Time.frameCount);
        s_later.RemoveAll(x => x.Key <= Time.frameCount);
        foreach (KeyValuePair<int, Action> step in due)
        {
            step.Value();
        }
    }

    /// <summary>Runs the frames that the start runs after a command before it takes the next line: those of the
    /// command's input, then SECONDS_AFTER_COMMAND (for tests).</summary>
    public static void RunCommandFrames()
    {
        while (Time.frameCount < s_busyUntilFrame)
        {
            Frame();
        }
    }

    /// <summary>Runs step after the given number of frames from now; the next line waits for it.</summary>
    private static void Later(int frames, Action step)
    {
        s_later.Add(new KeyValuePair<int, Action>(Time.frameCount + frames, step));
        s_busyUntilFrame = Math.Max(s_busyUntilFrame, Time.frameCount + frames + FRAMES_AFTER_COMMAND);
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
    /// <summary>Runs one typed line, writing what it has to say to output; false for quit.</summary>
    public static bool Command(string line, TextWriter output)
    {
        string rest = line;
        string command = NextWord(ref rest);
        if (command == null)
        {
            return true;
        }
        string name = NextWord(ref rest);
        GameObject target = Resolve(name);
        s_busyUntilFrame = Time.frameCount + FRAMES_AFTER_COMMAND;
        switch (command)
        {
            case "quit":
                Application.Quit();
                return false;
            case "look":
                output.Write(Look());
                return true;
            case "click":
                Report(output, name, target, target != null && UICamera.Click(target));
                return true;
            case "hold":
                float seconds;
                if (!float.TryParse(NextWord(ref rest) ?? "", NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    output.WriteLine("how long? (hold NAME SECONDS)");
                    return true;
                }
                Report(output, name, target, target != null && Hold(target, seconds));
                return true;
            case "drag":
                string toName = NextWord(ref rest);
                GameObject to = Resolve(toName);
                if (target != null && to == null)
                {
                    Report(output, toName, null, false);
                    return true;
                }
                Report(output, name, target, target != null && Drag(target, to));
                return true;
            case "type":
                Report(output, name, target, target != null && UICamera.Type(target, rest.TrimStart()));
                return true;
            case "submit":
                Report(output, name, target, target != null && UICamera.Submit(target));
                return true;
            case "key":
                KeyCode[] keys = Keys(name);
                if (keys == null)
                {
                    output.WriteLine("which keys? (KeyCode names joined by +, e.g. key Z+A+Alpha1)");
                    return true;
                }
                Array.ForEach(keys, Input.PressKey);
                Later(1, () => Array.ForEach(keys, Input.ReleaseKey));
                return true;
            default:
                output.WriteLine("commands: click NAME | hold NAME SECONDS | drag FROM TO | type NAME TEXT | submit NAME | key KEY[+KEY...] | look | quit");
                return true;
        }
    }

    private static void Report(TextWriter output, string name, GameObject target, bool bDelivered)
    {
        if (name == null)
        {
            output.WriteLine("which object? (look lists them)");
        }
        else if (target == null)
        {
            output.WriteLine("no active object named " + name);
        }
        else if (!bDelivered)
        {
            output.WriteLine(name + " takes no such input now");
        }
    }

    /// <summary>The next word of rest, taken off it: up to a space, or in double quotes; null at the end.</summary>
    private static string NextWord(ref string rest)
    {
        rest = rest.TrimStart();
        if (rest.Length == 0)
        {
            return null;
        }
        bool bQuoted = rest[0] == '"';
        int end = bQuoted ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
        if (end < 0)
        {
            end = rest.Length;
        }
        string word = bQuoted ? rest.Substring(1, end - 1) : rest.Substring(0, end);
        rest = rest.Substring(Math.Min(end + (bQuoted ? 1 : 0), rest.Length));
        return word;
    }

    /// <summary>The active object that a typed name means: the first that NAME (an object's name, or a path
    /// as GameObject.Find takes it) matches, or with NAME#k the k-th, in look's order.</summary>
    private static GameObject Resolve(string name)
    {
        if (name == null)
        {
            return null;
        }
        int k;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k) && k > 0)
        {
            name = name.Substring(0, hash);
        }
        else
        {
            k = 1;
        }
        bool bRooted = name.StartsWith("/");
        string[] path = name.TrimStart('/').Split('/');
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            Transform p = t;
            int i = path.Length - 1;
            while (i >= 0 && p != null && p.name == path[i])
            {
                p = p.parent;
                i--;
            }
            if (i < 0 && (!bRooted || p == null) && --k == 0)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    /// <summary>The keys of `key`: KeyCode names joined by +; null if one is no key.</summary>
    private static KeyCode[] Keys(string names)
    {
        if (names == null)
        {
            return null;
        }
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string name in names.Split('+'))
        {
            KeyCode key;
            if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
            {
                return null;
            }
            keys.Add(key);
        }
        return keys.ToArray();
    }

    /// <summary>Presses go with the left mouse button, keeps it pressed while the frames of the given seconds
    /// run, then releases it over go (a click, as NGUI gives one however long the press).</summary>
    private static bool Hold(GameObject go, float seconds)
    {
        if (!UICamera.Press(go, true))
        {
            return false;
        }
        Input.PressKey(KeyCode.Mouse0);
        Later(Math.Max(1, (int)Math.Round(seconds / FRAME)), () =>
        {
            Input.ReleaseKey(KeyCode.Mouse0);
            UICamera.Release(go);
        });
        return true;
    }

    /// <summary>A drag with the left mouse button as NGUI delivers it: pressed on from; in the frames after, the
    /// drag starts and the mouse moves (Input.mousePosition with it) from from's point on the screen to to's,
    /// over from for the first half and over to for the rest; then the button is released over to.</summary>
    private static bool Drag(GameObject from, GameObject to)
    {
        if (!UICamera.Press(from, true))
        {
            return false;
        }
        Vector3 start = ScreenPoint(from);
        Vector3 end = ScreenPoint(to);
        Input.SetMousePosition(start);
        Input.PressKey(KeyCode.Mouse0);
        Later(1, () => UICamera.DragStart(from));
        for (int frame = 1; frame <= DRAG_FRAMES; frame++)
        {
            Vector3 point = Vector3.Lerp(start, end, (float)frame / DRAG_FRAMES);
            GameObject over = frame * 2 > DRAG_FRAMES ? to : from;
            Later(frame, () =>
            {
                Vector3 delta = point - Input.mousePosition;
                Input.SetMousePosition(point);
                UICamera.Drag(over, new Vector2(delta.x, delta.y));
            });
        }
        Later(DRAG_FRAMES + 1, () =>
        {
            Input.ReleaseKey(KeyCode.Mouse0);
            UICamera.DragEnd();
        });
        return true;
    }

    /// <summary>Where go is on the screen: through Camera.main, or its world position when there is none.</summary>
    private static Vector3 ScreenPoint(GameObject go)
    {
        Camera camera = Camera.main;
        return camera != null ? camera.WorldToScreenPoint(go.transform.position) : go.transform.position;
    }

    /// <summary>The active objects of the loaded scenes, one a line and indented under their parents (a name
    /// that several of them share with #k after it, k in this order), with the texts they show (UILabel,
    /// TextMesh Pro, UIInput).</summary>
    private static string Look()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("scene " + SceneManager.GetActiveScene().name + ":");
        Transform[] all = UnityEngine.Object.FindObjectsOfType<Transform>();
        Dictionary<string, int> shared = new Dictionary<string, int>();
        foreach (Transform t in all)
        {
            shared[t.name] = shared.ContainsKey(t.name) ? shared[t.name] + 1 : 1;
        }
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (Transform t in all)
        {
            int depth = 0;
            for (Transform p = t.parent; p != null; p = p.parent)
            {
                depth++;
            }
            sb.Append(' ', 2 + depth * 2).Append(t.name);
            if (shared[t.name] > 1)
            {
                seen[t.name] = seen.ContainsKey(t.name) ? seen[t.name] + 1 : 1;
                sb.Append('#').Append(seen[t.name]);
            }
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
