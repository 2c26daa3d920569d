// Stand-in for Unity's Input, with the axes the project's input settings define; UnityStandIn.Engine sets keys, axes and mouse.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> setAxes = new Dictionary<string, float>();
        internal static readonly bool[] mouseButtons = new bool[3];

        // Key axes: positive keys, negative keys.
        private static readonly Dictionary<string, KeyCode[][]> keyAxes = new Dictionary<string, KeyCode[][]>
        {
            { "Horizontal", new[] { new[] { KeyCode.D, KeyCode.RightArrow }, new[] { KeyCode.A, KeyCode.LeftArrow } } },
            { "Vertical", new[] { new[] { KeyCode.W, KeyCode.UpArrow }, new[] { KeyCode.S, KeyCode.DownArrow } } },
            { "RudderPitch", new[] { new[] { KeyCode.D, KeyCode.RightArrow }, new[] { KeyCode.A, KeyCode.LeftArrow } } },
        };

        // Axes with no keys: the mouse and the control stand's lever axes, which the levers name in otherAxisOnly.
        private static readonly HashSet<string> deviceAxes = new HashSet<string>
        {
            "Mouse X", "Mouse Y", "DrvPitch1Axis", "DrvPitch2Axis", "Rev1Axis", "Rev2Axis"
        };

        private static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>
        {
            { "Cancel", KeyCode.Escape }
        };

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }

        public static bool GetButtonDown(string buttonName)
        {
            KeyCode key;
            if (!buttons.TryGetValue(buttonName, out key)) throw new ArgumentException("Input Button " + buttonName + " is not setup.");
            return GetKeyDown(key);
        }

        /// <summary>
        /// Returns the raw value here; Unity smooths key axes by their sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

        public static float GetAxisRaw(string axisName)
        {
            KeyCode[][] keys;
            float value;
            if (keyAxes.TryGetValue(axisName, out keys))
            {
                value = (Array.Exists(keys[0], GetKey) ? 1f : 0f) - (Array.Exists(keys[1], GetKey) ? 1f : 0f);
                return value != 0 ? value : (setAxes.TryGetValue(axisName, out value) ? value : 0f);
            }
            if (!deviceAxes.Contains(axisName)) throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            return setAxes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }
}
