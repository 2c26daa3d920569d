// The start's part of the engine: building blocks for the scenes, which a Unity project keeps as scene files.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// These helpers stand in for the objects a scene file would hold.
/// </summary>
public static class SceneKit
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the new object's local transform. A null parent makes it a root
        // object.
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>A UI element at a screen position in pixels.</summary>
    public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        // The position is set after parenting, so x and y are screen pixels whatever the parent
        // is.
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(Ui(name, parent));
        t.text = text;
        return t;
    }

    public static Button Button(string label, Transform parent, Action onClick)
    {
        Button b = Add<Button>(Ui(label, parent));
        b.onClick.AddListener(onClick);
        return b;
    }

    public static CanvasGroup Group(string name, Transform parent, bool shown, bool active = true)
    {
        // The active flag goes to the object, while shown sets alpha, interactable and
        // blocksRaycasts together.
        CanvasGroup g = Add<CanvasGroup>(Ui(name, parent, 0, 0, active));
        g.alpha = shown ? 1 : 0;
        g.interactable = g.blocksRaycasts = shown;
        return g;
    }

    /// <summary>
    /// Adding 0.0 turns a rounded negative zero into positive zero. For example, -0.04 prints as
    /// "0.0" rather than "-0.0".
    /// </summary>
    public static string Round(float f) { return (System.Math.Round(f, 1) + 0.0).ToString("F1"); }

    public static string Round(Vector3 v) { return "(" + Round(v.x) + ", " + Round(v.y) + ", " + Round(v.z) + ")"; }
}
