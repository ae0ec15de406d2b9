// Stand-in for the Unity engine: keyboard and mouse input, with the axes and buttons read from
// ProjectSettings/InputManager.asset in Unity's own layout, and the calls that press and release.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Only these keys exist here and their values count up from 0, whereas Unity's KeyCode holds
    /// many more keys with fixed values, such as 32 for Space and 97 for A.
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, KeypadEnter
    }

    public static class Input
    {
        private class Axis
        {
            public string Name;
            public readonly List<KeyCode> Negative = new List<KeyCode>();
            public readonly List<KeyCode> Positive = new List<KeyCode>();
        }

        private static List<Axis> sAxes;
        private static readonly HashSet<KeyCode> sHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> sUp = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<KeyCode, bool>> sPendingKeys = new List<KeyValuePair<KeyCode, bool>>();
        private static readonly List<bool> sPendingMouse = new List<bool>();
        private static bool sMouseHeld, sMouseDown, sMouseUp;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>The key goes down at the start of the next frame.</summary>
        public static void PressKey(KeyCode key) { sPendingKeys.Add(new KeyValuePair<KeyCode, bool>(key, true)); }
        public static void ReleaseKey(KeyCode key) { sPendingKeys.Add(new KeyValuePair<KeyCode, bool>(key, false)); }
        public static void MoveMouse(Vector3 screenPosition) { mousePosition = screenPosition; }
        public static void PressMouseButton() { sPendingMouse.Add(true); }
        public static void ReleaseMouseButton() { sPendingMouse.Add(false); }

        internal static void BeginFrame()
        {
            sDown.Clear();
            sUp.Clear();
            foreach (var change in sPendingKeys)
            {
                if (change.Value && sHeld.Add(change.Key))
                    sDown.Add(change.Key);
                else if (!change.Value && sHeld.Remove(change.Key))
                    sUp.Add(change.Key);
            }
            sPendingKeys.Clear();

            sMouseDown = sMouseUp = false;
            foreach (bool press in sPendingMouse)
            {
                if (press && !sMouseHeld)
                    sMouseDown = true;
                else if (!press && sMouseHeld)
                    sMouseUp = true;
                sMouseHeld = press;
            }
            sPendingMouse.Clear();
        }

        public static bool GetKey(KeyCode key) { return sHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return sDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return sUp.Contains(key); }

        public static bool GetButtonDown(string buttonName) { return AxesNamed(buttonName).Any(axis => axis.Negative.Concat(axis.Positive).Any(sDown.Contains)); }
        public static bool GetButtonUp(string buttonName) { return AxesNamed(buttonName).Any(axis => axis.Negative.Concat(axis.Positive).Any(sUp.Contains)); }

        /// <summary>-1, 0 or 1 from the held buttons; of several entries of one name, the largest.</summary>
        public static float GetAxis(string axisName)
        {
            float value = 0;
            foreach (Axis axis in AxesNamed(axisName))
            {
                // Each entry jumps straight to -1, 0 or 1; Unity's GetAxis instead eases keyboard
                // input toward those values by the axis's sensitivity and gravity.
                float entry = (axis.Positive.Any(sHeld.Contains) ? 1 : 0) - (axis.Negative.Any(sHeld.Contains) ? 1 : 0);
                if (Math.Abs(entry) > Math.Abs(value))
                    value = entry;
            }
            return value;
        }

        /// <summary>
        /// Only the left button, 0, ever reports here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && sMouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && sMouseUp; }

        private static List<Axis> AxesNamed(string name)
        {
            List<Axis> axes = LoadAxes().Where(axis => axis.Name == name).ToList();
            if (axes.Count == 0)
                throw new ArgumentException("Input Axis " + name + " is not setup.");
            return axes;
        }

        private static List<Axis> LoadAxes()
        {
            if (sAxes != null)
                return sAxes;
            sAxes = new List<Axis>();
            string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.asset");
            foreach (string line in File.ReadAllLines(path))
            {
                Match match = Regex.Match(line, @"^\s*-?\s*(\w+):\s*(.*?)\s*$");
                if (!match.Success)
                    continue;
                string key = match.Groups[1].Value, value = match.Groups[2].Value;
                if (key == "m_Name")
                    sAxes.Add(new Axis { Name = value });
                else if (sAxes.Count > 0 && value.Length > 0 && (key == "negativeButton" || key == "altNegativeButton"))
                    sAxes[sAxes.Count - 1].Negative.Add(ParseKey(value));
                else if (sAxes.Count > 0 && value.Length > 0 && (key == "positiveButton" || key == "altPositiveButton"))
                    sAxes[sAxes.Count - 1].Positive.Add(ParseKey(value));
            }
            return sAxes;
        }

        /// <summary>Unity's key names: "left", "a", "1", "return", "space", "enter" ...</summary>
        private static KeyCode ParseKey(string name)
        {
            switch (name)
            {
                case "left": case "right": case "up": case "down":
                    return (KeyCode)Enum.Parse(typeof(KeyCode), name + "arrow", true);
                case "enter":
                    return KeyCode.KeypadEnter;
            }
            if (name.Length == 1 && char.IsDigit(name[0]))
                return KeyCode.Alpha0 + (name[0] - '0');
            return (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", string.Empty), true);
        }
    }
}
