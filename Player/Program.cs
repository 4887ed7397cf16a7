// The start: does the Unity player's part and no more. It sets the paths, builds the scenes (Scenes.cs), runs
// frames and reads typed lines that stand for what a user and the drawing engine do.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        string persistent = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".interior-design");
        Scenes.Setup(persistent);
        if (args.Length > 1)
        {
            // The service address, when it is not the settings file's.
            LantaviaService.UnityToService.serviceUrl = args[1];
        }
        if (args.Length > 2)
        {
            // Device values: graphics memory in MB, then optionally processor count and MHz (e.g. "256,2,1800").
            int[] device = Array.ConvertAll(args[2].Split(','), int.Parse);
            PlayerHost.graphicsMemorySize = device[0];
            PlayerHost.processorCount = device.Length > 2 ? device[1] : (int?)null;
            PlayerHost.processorFrequency = device.Length > 2 ? device[2] : (int?)null;
        }
        PlayerHost.LoadFirstScene();
        Frames(2);
        string line;
        while (!PlayerHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        return 0;
    }

    /// <summary> Runs one typed line: click [PATH], type PATH TEXT, send OBJECT METHOD [ARG], frames N, show, quit. </summary>
    public static void Run(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return;
        }
        switch (parts[0])
        {
            case "click":
                PlayerHost.Click(parts.Length > 1 ? Find(parts[1]) : null); // no PATH: a click on no UI element
                Frames(1);
                break;
            case "type":
                PlayerHost.Type(Find(parts[1]), line.Substring(line.IndexOf(parts[1]) + parts[1].Length).Trim());
                Frames(1);
                break;
            case "send":
                if (parts.Length > 3)
                {
                    Find(parts[1]).SendMessage(parts[2], parts[3]);
                }
                else
                {
                    Find(parts[1]).SendMessage(parts[2]);
                }
                Frames(1);
                break;
            case "frames":
                Frames(int.Parse(parts[1]));
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + parts[0]);
                break;
        }
    }

    static GameObject Find(string path)
    {
        GameObject go = PlayerHost.Find(path);
        if (go == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return go;
    }

    /// <summary> Runs frames, giving the network a little real time between them. </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count && !PlayerHost.QuitRequested; i++)
        {
            PlayerHost.Frame();
            Thread.Sleep(5);
        }
    }

    /// <summary> The active UI: each active object's path with its texts, toggles, fields and dropdowns; then the quality settings. </summary>
    public static string Show()
    {
        var text = new System.Text.StringBuilder();
        foreach (GameObject root in PlayerHost.Roots)
        {
            Show(root.transform, root.name, text);
        }
        text.AppendLine("quality: " + QualitySettings.names[QualitySettings.GetQualityLevel()] + ", anti-aliasing " + QualitySettings.antiAliasing + ", texture limit " + QualitySettings.masterTextureLimit);
        return text.ToString();
    }

    static void Show(Transform t, string path, System.Text.StringBuilder text)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        string shown = string.Join("  ", t.gameObject.GetComponents<Component>().Select(Describe).Where(s => s != null));
        if (shown.Length > 0)
        {
            text.AppendLine(path + ": " + shown);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            Show(child, path + "/" + child.name, text);
        }
    }

    static string Describe(Component c)
    {
        if (c is Text)
        {
            return "text \"" + ((Text)c).text + "\"";
        }
        if (c is Toggle)
        {
            return "toggle " + (((Toggle)c).isOn ? "on" : "off");
        }
        if (c is InputField)
        {
            return "field \"" + ((InputField)c).text + "\"" + (((InputField)c).interactable ? "" : " (disabled)");
        }
        if (c is Dropdown)
        {
            Dropdown d = (Dropdown)c;
            return "dropdown [" + string.Join("|", d.options.Select(o => o.text)) + "] = " + d.value;
        }
        if (c is Button)
        {
            return ((Button)c).interactable ? "button" : "button (disabled)";
        }
        return null;
    }
}
