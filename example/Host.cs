/*
 * Drives the game from text commands. Boot clears the engine, registers the scene builders and
 * loads Preload, running one frame so that scene is built. It then asks for StartScene and steps
 * until that scene has started. Run splits a command into words and turns it into a button call, a
 * key, a pointer stroke, a move, a wait or a scene change. It then steps one frame, or two when a
 * scene loads, so the scripts react before it returns. Bad names and too few words come back as
 * printed messages instead of exceptions, and show prints the active objects without advancing
 * time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: loads the scenes that the scripts ask for, runs frames and passes on the
/// player's clicks, keys and drawing.
/// </summary>
public static class Host
{
    /// <summary>A new run of the game: the persistent managers first, then StartScene.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Preload");
        // LoadScene only records the name, so this frame builds Preload at its end and wakes its
        // components; their Start runs in the next frame.
        Engine.Frame();
        SceneManager.LoadScene("StartScene");
        // Step's first frame starts the Preload managers and loads StartScene at its end; the
        // second frame runs StartScene's Start methods.
        Step();
    }

    /// <summary>As Unity does on quitting, PlayerPrefs are written.</summary>
    public static void Quit() => PlayerPrefs.Save();

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Runs of spaces are dropped, so a blank line gives no words, and w[0] then throws
        // IndexOutOfRangeException, which becomes the Missing argument message.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "click":
                    // Words after the method are joined with single spaces into one argument. For
                    // example, click Levels OnClickLevel 2 calls OnClickLevel with "2", which
                    // Click converts to the parameter's type.
                    Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                    break;
                case "key":
                    // A name not in KeyCode makes Enum.Parse throw an ArgumentException, which is
                    // printed below. The key holds only for the frame Step runs, since
                    // Input.EndFrame clears it.
                    Input.Key(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "draw":
                    // Each word is an x,y pair read with the invariant culture, giving points with
                    // z = 0.
                    Vector3[] points = w.Skip(1).Select(p => p.Split(',')).Select(p => new Vector3(Number(p[0]), Number(p[1]))).ToArray();
                    // For draw 0,0 1,1, the first frame sees the button go down at (0,0) and the
                    // second sees it held at (1,1). The release after the loop makes the frame run
                    // by Step report the button up at (1,1).
                    foreach (Vector3 p in points)
                    {
                        Input.Mouse(p, true);
                        Engine.Frame();
                    }
                    Input.Mouse(points.Last(), false);
                    break;
                case "move":
                    Transform moved = Find(w[1]).transform;
                    moved.position = new Vector3(Number(w[2]), Number(w[3]), moved.position.z);
                    break;
                case "wait":
                    // The frame count is round(seconds / deltaTime): wait 1 at 1/60 s a frame runs
                    // 60 frames, and wait 0.005 runs none. The early return skips Step, so no
                    // extra frame is added.
                    for (int i = 0; i < Math.Round(Number(w[1]) / Time.deltaTime); i++) Engine.Frame();
                    return "";
                case "scene":
                    // Only records the scene; Step's frames load it and run its Start.
                    SceneManager.LoadScene(w[1]);
                    break;
                case "show":
                    // Returns before Step, so show never advances time.
                    return Show();
                default:
                    return "Unknown command: " + w[0] + "\n";
            }
        }
        catch (ArgumentException e)
        {
            // Covers Find's and Click's messages and bad key names; the command then runs no
            // frame.
            return e.Message + "\n";
        }
        catch (IndexOutOfRangeException)
        {
            // Too few words, as in click Play with no method.
            return "Missing argument: " + line + "\n";
        }
        // The input set above is read by this frame, and a scene asked for gets one more frame so
        // its Start has run before the next command.
        Step();
        return "";
    }

    /// <summary>One frame, and one more when it loaded a scene, so that the new scene has started.</summary>
    private static void Step()
    {
        if (Engine.Frame()) Engine.Frame();
    }

    private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// A name GameObject.Find can't resolve becomes an ArgumentException, which Run prints.
    /// </summary>
    private static GameObject Find(string name) =>
        GameObject.Find(name) ?? throw new ArgumentException("No active object named " + name);

    /// <summary>As a button's On Click: a public method of a component of the object, with at most one argument.</summary>
    private static void Click(string objectName, string method, string arg)
    {
        // Components are tried in their order on the object. The first one with a public method of
        // that name, taking no parameter (or one when an argument is given), is called, and the
        // search stops there.
        foreach (Component c in Find(objectName).GetComponents<Component>())
        {
            // GetMethods lists only public methods, inherited and static ones included, so a
            // private handler is never found.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The text goes through Convert.ChangeType with the invariant culture, so "0.5"
            // becomes the same float parameter on any machine.
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                m.Invoke(m.IsStatic ? null : c, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception inside the called method is logged through its inner exception, and
                // the command still steps a frame.
                Debug.LogException(e.InnerException);
            }
            return;
        }
        throw new ArgumentException("No method " + method + " on " + objectName);
    }

    /// <summary>Each active object: name, place, texts, buttons on or off, image alpha, sounds, motors and lines.</summary>
    private static string Show()
    {
        // Each object is one line, indented two spaces per ancestor. Only values that differ from
        // a zero position, zero z turn, unit scale and a pivot x of 0.5 are added.
        StringBuilder sb = new StringBuilder();
        foreach (GameObject g in Engine.Objects)
        {
            Transform t = g.transform;
            for (Transform p = t.parent; p != null; p = p.parent) sb.Append("  ");
            sb.Append(g.name);
            if (t.position != Vector3.zero) sb.Append(" at " + t.position);
            // The z angle is printed with at most one decimal; for example, 12.34 prints as 12.3.
            if (t.eulerAngles.z != 0f) sb.Append(" turned " + t.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture));
            if (t.localScale != Vector3.one) sb.Append(" scale " + t.localScale);
            if (((RectTransform)t).pivot.x != 0.5f) sb.Append(" pivot " + ((RectTransform)t).pivot);
            foreach (Component c in g.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text text:
                        // Line breaks become spaces so each object stays on one line, and a null
                        // text prints as empty quotes.
                        sb.Append(" \"" + text.text?.Replace("\r\n", " ").Replace("\n", " ") + "\"");
                        break;
                    case Selectable s:
                        // A Button is a Selectable, so every button reports whether it is
                        // interactable.
                        sb.Append(s.interactable ? " [on]" : " [off]");
                        break;
                    case Image image when image.color.a != 1f:
                        sb.Append(" alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
                        break;
                    case AudioSource audio when audio.isPlaying:
                        sb.Append(" playing " + string.Join(", ", audio.playingClips));
                        break;
                    case WheelJoint2D wheel:
                        sb.Append(" motor " + wheel.motor.motorSpeed.ToString("0.##", CultureInfo.InvariantCulture));
                        break;
                    case LineRenderer line:
                        // Every point of the line, in order, from GetPosition(0) to
                        // GetPosition(positionCount - 1).
                        sb.Append(" points " + string.Join(" ", Enumerable.Range(0, line.positionCount).Select(line.GetPosition)));
                        break;
                }
            }
            sb.AppendLine();
        }
        return sb.ToString();
    }
}
