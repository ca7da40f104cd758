// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, which records what it
// draws so the host can show the screen, and Screen, Application, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();

        /// <summary>
        /// A string becomes a style holding only that name, whereas Unity looks the name up in the
        /// current GUI.skin.
        /// </summary>
        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    // One thing drawn: its kind, its rect on the screen (top-left origin), text and style name.
    public class GuiItem
    {
        public string kind;
        public Rect rect;
        public string text;
        public string style;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static List<GuiItem> items = new List<GuiItem>();
        static Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;

        internal static void BeginFrame()
        {
            items.Clear();
            groups.Clear();
            offset = new Vector2(0, 0);
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup()
        {
            offset = groups.Pop();
        }

        static Rect Record(string kind, Rect position, string text, GUIStyle style)
        {
            Rect onScreen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            items.Add(new GuiItem { kind = kind, rect = onScreen, text = text, style = style.name });
            return onScreen;
        }

        static bool Released(Rect onScreen)
        {
            return Input.GetMouseButtonUp(0) && onScreen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static void Box(Rect position, string text)
        {
            Record("box", position, text, "box");
        }

        public static void Label(Rect position, string text)
        {
            Label(position, text, "label");
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("label", position, text, style);
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, "button");
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // A release over the rect counts as a click wherever the press began, whereas Unity's
            // button also needs the press to start on it.
            return Released(Record("button", position, text, style));
        }

        // A click on the track moves the thumb one size toward the click.
        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
        {
            // Dragging the thumb is not handled, as it is in Unity; only a released click on the
            // track changes the value.
            Rect onScreen = Record("scrollbar", position, value.ToString("0"), "verticalscrollbar");
            if (!Released(onScreen))
                return value;
            float clicked = topValue + (Screen.height - Input.mousePosition.y - onScreen.y) / onScreen.height * (bottomValue - topValue);
            if (clicked > value + size)
                value += size;
            else if (clicked < value)
                value -= size;
            return Math.Max(topValue, Math.Min(bottomValue - size, value));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768, whereas in Unity these are read-only and follow the actual window.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Engine.output.WriteLine("open URL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.output.WriteLine(message);
        }
    }

    // Kept as "key=value" lines in a file, so they last between runs.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('=');
                    if (parts.Length == 2)
                        values[parts[0]] = int.Parse(parts[1]);
                }
            return values;
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }
    }
}
