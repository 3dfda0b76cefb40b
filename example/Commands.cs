// The start, host's part: the commands read from standard input, one a line. X and Y are screen
// pixels from the top left; the engine's touches count y upward.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Commands
{
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "tap":
                Host.Tap(Point(words[1], words[2]));
                Settle();
                break;
            case "swipe":
                Host.Swipe(Point(words[1], words[2]), Point(words[3], words[4]));
                Settle();
                break;
            case "key":
                Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                Settle();
                break;
            case "wait":
                Host.Run(Number(words[1]));
                break;
            case "screen":
                foreach (Host.GUIItem item in Host.Drawn)
                {
                    Rect r = item.Rect;
                    output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" {2} ({3:0},{4:0} {5:0}x{6:0})",
                        item.Kind, item.Text.Replace("\n", "\\n"), item.Style, r.x, r.y, r.width, r.height));
                }
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    private static Vector2 Point(string x, string y)
    {
        return new Vector2(Number(x), Screen.height - Number(y));
    }

    private static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // Runs frames until the queued gesture or key has played out.
    private static void Settle()
    {
        while (Host.InputPending && !Host.QuitRequested)
        {
            Host.Frame();
        }
    }
}
