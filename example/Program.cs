// The example program: does Unity's part. It loads the title scene, runs the frames and takes a
// player's clicks as typed commands, one a line:
//   click X Y          a mouse click at a screen point (top-left origin, as the GUI's)
//   click NAME         the button whose text or style is NAME, else the scene object NAME
//   drag X Y DX DY     a finger put down at X Y and moved by DX DY (down is positive)
//   wait SECONDS       lets game time pass
// After a click or a drag it lets the pages settle; after each command it prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public const float settleSeconds = 5;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        Engine.LoadScene(Scenes.title);
        Run(settleSeconds);
        PrintScreen();
    }

    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = Array.ConvertAll(words, word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN);
        if (words.Length == 0)
            return;
        if (words[0] == "click" && words.Length == 3 && !float.IsNaN(numbers[1]) && !float.IsNaN(numbers[2]))
            Click(numbers[1], numbers[2]);
        else if (words[0] == "click" && words.Length > 1)
        {
            string name = line.Trim().Substring(6).Trim();
            GuiItem button = GUI.items.Find(item => item.kind == "button" && (item.text == name || item.style == name) && OnScreen(item.rect));
            GameObject target = GameObject.Find(name);
            if (button != null)
                Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
            else if (target != null)
            {
                Vector3 point = ToScreen(target.transform.position);
                Click(point.x, point.y);
            }
            else
            {
                Engine.output.WriteLine("nothing named " + name + " on the screen");
                return;
            }
        }
        else if (words[0] == "drag" && words.Length == 5 && Array.FindAll(numbers, float.IsNaN).Length == 1)
            Drag(numbers[1], numbers[2], numbers[3], numbers[4]);
        else if (words[0] == "wait" && words.Length == 2 && !float.IsNaN(numbers[1]))
        {
            Run(numbers[1]);
            PrintScreen();
            return;
        }
        else
        {
            Engine.output.WriteLine("unknown command: " + line.Trim() + " (click X Y, click NAME, drag X Y DX DY, wait SECONDS)");
            return;
        }
        Run(settleSeconds);
        PrintScreen();
    }

    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        Input.mouseButtonDown = true;
        Frames(1);
        Input.mouseButtonDown = false;
        Input.mouseButtonUp = true;
        Frames(1);
        Input.mouseButtonUp = false;
    }

    static void Drag(float x, float y, float dx, float dy)
    {
        Vector2 end = new Vector2(x + dx, Screen.height - y - dy);
        Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, Screen.height - y) } };
        Frames(1);
        Input.touches = new Touch[] { new Touch { phase = TouchPhase.Moved, position = end, deltaPosition = new Vector2(dx, -dy) } };
        Frames(1);
        Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended, position = end } };
        Frames(1);
        Input.touches = new Touch[0];
    }

    public static void Run(float seconds)
    {
        Frames((int)Math.Round(seconds / Engine.frameTime));
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
    }

    static Vector3 ToScreen(Vector3 position)
    {
        Camera camera = Camera.main;
        float pixelsPerUnit = Screen.height / (2 * camera.orthographicSize);
        return new Vector3(Screen.width / 2f + (position.x - camera.transform.position.x) * pixelsPerUnit,
            Screen.height / 2f - (position.y - camera.transform.position.y) * pixelsPerUnit, 0);
    }

    static bool OnScreen(Rect rect)
    {
        return rect.x < Screen.width && rect.x + rect.width > 0 && rect.y < Screen.height && rect.y + rect.height > 0;
    }

    // The GUI items of the last frame that lie on screen, then the scene's objects.
    public static void PrintScreen()
    {
        if (Engine.quit)
        {
            Engine.output.WriteLine("[the game has quit]");
            return;
        }
        Engine.output.WriteLine("[" + Engine.loadedScene + "]");
        foreach (GuiItem item in GUI.items)
            if (OnScreen(item.rect))
                Engine.output.WriteLine(string.Format("{0} {1:0},{2:0} {3:0}x{4:0} \"{5}\" {6}", item.kind, item.rect.x, item.rect.y,
                    item.rect.width, item.rect.height, item.text.Replace("\n", " | "), item.style));
        foreach (GameObject gameObject in Engine.sceneObjects)
            Engine.output.WriteLine("object " + gameObject.name + " at " + gameObject.transform.position + " turned " + gameObject.transform.eulerAngles);
    }
}
