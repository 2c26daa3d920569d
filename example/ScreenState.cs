// The start's part of the engine: what is on screen, as lines of text, and what changed since it was last read.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class ScreenState
{
    private static readonly List<Tuple<GameObject, string, Func<string>>> watches = new List<Tuple<GameObject, string, Func<string>>>();
    private static Dictionary<string, string> lastShown = new Dictionary<string, string>();

    /// <summary>A value that the screen shows while its owner is active, such as the ship's position.</summary>
    public static void Watch(GameObject owner, string label, Func<string> value)
    {
        watches.Add(Tuple.Create(owner, label, value));
    }

    /// <summary>A button that the player can press: interactable, and the pointer reaches it.</summary>
    public static bool Pressable(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        return button != null && button.IsInteractable() && Engine.Reachable(go);
    }

    public static Dictionary<string, string> Lines()
    {
        Dictionary<string, string> lines = new Dictionary<string, string>();
        GameObject[] objects = Engine.Objects;
        lines["scene"] = Engine.ActiveScene;
        lines["time scale"] = Time.timeScale.ToString("0.##");
        List<string> buttons = new List<string>(), groups = new List<string>();
        foreach (GameObject go in objects)
        {
            if (!go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) lines["text " + go.name] = text.text.TrimEnd('\n').Replace("\n", " | ");
            InputField field = go.GetComponent<InputField>();
            if (field != null) lines["input " + go.name] = field.text;
            if (Pressable(go)) buttons.Add(go.name);
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null && group.alpha > 0.005f) groups.Add(go.name + (group.alpha < 0.995f ? " " + (group.alpha * 100).ToString("F0") + "%" : ""));
        }
        lines["buttons"] = string.Join(", ", buttons);
        lines["shown"] = string.Join(", ", groups);
        watches.RemoveAll(w => Array.IndexOf(objects, w.Item1) < 0);
        foreach (Tuple<GameObject, string, Func<string>> w in watches)
        {
            if (w.Item1.activeInHierarchy) lines[w.Item2] = w.Item3();
        }
        return lines;
    }

    /// <summary>The lines that are new or changed since the last call, and the ones gone (shown as "-").</summary>
    public static string Changes()
    {
        Dictionary<string, string> now = Lines();
        string result = string.Empty;
        foreach (KeyValuePair<string, string> line in now)
        {
            string before;
            if (!lastShown.TryGetValue(line.Key, out before) || before != line.Value) result += line.Key + ": " + line.Value + "\n";
        }
        foreach (string key in lastShown.Keys)
        {
            if (!now.ContainsKey(key)) result += key + ": -\n";
        }
        lastShown = now;
        return result;
    }

    public static void Forget()
    {
        lastShown = new Dictionary<string, string>();
        watches.Clear();
    }
}
