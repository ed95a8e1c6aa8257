// The start: does the engine's part. Builds the scenes, runs the frames, feeds the input read from
// standard input (a command a line) and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument, if given, is a prefs file path: it is loaded only when the file
        // exists, but prefs are saved back to that path at the end either way.
        string saveFile = args.Length > 0 ? args[0] : null;
        if (saveFile != null && File.Exists(saveFile)) PlayerPrefs.Load(saveFile);
        Scenes.Register();
        // Register has just added the four scene builders, and "Boot" is one of those names.
        EngineHost.LoadScene("Boot");
        List<string> commands = new List<string>();
        // All of standard input is read before any command runs, so the commands always run in
        // file order.
        for (string line; (line = Console.In.ReadLine()) != null;) commands.Add(line);
        // With no input lines, the default run is 120 frames and then one printout of the screen.
        if (commands.Count == 0) commands.AddRange(new[] { "frames 120", "show" });
        foreach (string command in commands) Run(command.Trim());
        if (saveFile != null) PlayerPrefs.Save(saveFile);
    }

    static void Run(string command)
    {
        string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # do nothing.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        KeyCode key;
        // Each command needs its exact word count; a wrong count or an unknown word falls through
        // to the unknown-command message, and int.Parse throws on a frame count that is not a
        // number.
        if (w[0] == "frames" && w.Length == 2) EngineHost.Frames(int.Parse(w[1]));
        else if (w[0] == "click" && w.Length == 3) Drag(Number(w[1]), Number(w[2]), Number(w[1]), Number(w[2]), 1);
        else if (w[0] == "drag" && w.Length == 5) Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]), 10);
        else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out key))
        {
            // The key is down for exactly one frame; the release takes effect in the frames of the
            // next command.
            EngineHost.Key(key, true);
            EngineHost.Frame();
            EngineHost.Key(key, false);
        }
        else if (w[0] == "pause" || w[0] == "resume") EngineHost.Pause(w[0] == "pause");
        else if (w[0] == "event" && w.Length == 3)
        {
            // GameObject.Find returns only active objects, so an inactive target is reported as
            // missing.
            GameObject target = GameObject.Find(w[1]);
            if (target == null) Console.WriteLine("no active object named " + w[1]);
            else target.SendMessage(w[2]);
        }
        else if (w[0] == "show") Show();
        else Console.WriteLine("unknown command: " + command);
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same under any system locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // Press at the start, a frame; then a move a frame, released on the last (a click: released in place).
    static void Drag(float x1, float y1, float x2, float y2, int steps)
    {
        EngineHost.Mouse(x1, y1, true);
        EngineHost.Frame();
        for (int i = 1; i <= steps; i++)
        {
            // Step i sits at fraction i/steps of the way, so "drag 0 0 10 0" visits x = 1, 2, …,
            // 10 and releases on x = 10; the drag takes steps + 1 frames in all.
            EngineHost.Mouse(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, i < steps);
            EngineHost.Frame();
        }
    }

    static void Show()
    {
        // timeScale is printed with the invariant culture, so 0.5 always prints as "0.5".
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (GameObject root in EngineHost.Roots()) Show(root.transform, "");
    }

    static void Show(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, including children that are themselves
        // active.
        if (!t.gameObject.activeSelf) return;
        // The first non-null text among TextMesh, UI Text and TextMeshPro is used; a null or empty
        // text prints no quoted part.
        string text = t.GetComponent<TextMesh>()?.text ?? t.GetComponent<UnityEngine.UI.Text>()?.text ?? t.GetComponent<TextMeshPro>()?.text;
        Console.WriteLine(indent + t.gameObject.name + " " + t.position + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
