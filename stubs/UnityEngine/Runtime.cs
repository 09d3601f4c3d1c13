// Stand-in for the game engine (UnityEngine): time, screen, input, saved values, levels, logging and the
// immediate-mode GUI. The host (Host.cs) drives them frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1024;
        public static int height { get; internal set; } = 768;
    }

    public enum KeyCode { L = 108 }

    // Keys and the mouse are set by the host for the next frame.
    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
        public static bool mousePresent => true;
        // Origin at the bottom left of the screen.
        public static Vector3 mousePosition { get; internal set; }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // A level loads at the end of the frame, through the host's scene builder.
    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isPlaying => true;

        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(Host.BuildList, name);
            if (index < 0) throw new ArgumentException("Level '" + name + "' is not in the build list");
            Host.pendingLevel = index;
        }

        public static void LoadLevel(int index) => Host.pendingLevel = index;

        public static void Quit() => Host.HasQuit = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add(message?.ToString() ?? "Null");
            Console.WriteLine(message);
        }
    }

    // Rects are in screen pixels from the top left; groups and areas offset the rects inside them.
    public static class GUI
    {
        public static GUISkin skin;
        public static bool enabled = true;
        internal static Vector2 offset;
        internal static readonly Stack<Vector2> groups = new Stack<Vector2>();
        internal static Vector3? click;

        // True when enabled and the pending click is inside; a click is used once.
        public static bool Button(Rect position, string text)
        {
            var onScreen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            Host.buttons.Add(new Host.DrawnButton(text, onScreen, enabled));
            if (!enabled || click == null || !onScreen.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup() => offset = groups.Pop();
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) => GUI.BeginGroup(screenRect);
        public static void EndArea() => GUI.EndGroup();
    }
}
