// The game's two scenes, built in code as the Unity scenes would hold them.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// These two names are the keys Register puts in Engine.scenes; Engine.LoadScene indexes that
    /// dictionary directly, so loading any other name throws. Program.Start loads title.
    /// </summary>
    public const string title = "tic-tac-toe-intro001";
    public const string game = "tic-tac-toe-game003";

    public static void Register()
    {
        // Register must run before any scene is loaded, as Program.Start does; calling it again
        // only overwrites the same two entries.
        Engine.scenes[title] = BuildTitle;
        Engine.scenes[game] = BuildGame;
    }

    static void BuildTitle()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        introPageScript intro = camera.AddComponent<introPageScript>();
        intro.gSkin = new GUISkin();
        intro.backdrop = new Texture2D();
        intro.logo = new Texture2D();
        // credits.txt must sit beside the program, since File.ReadAllText throws if it is absent,
        // and that exception then breaks off Engine.LoadScene before any Awake runs.
        intro.creditsTxtFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "credits.txt")));

        GameObject logo = new GameObject("logo");
        logo.transform.position = new Vector3(0, 3, 0);
        rotateObject turn = logo.AddComponent<rotateObject>();
        turn.activeBool = true;
        turn.easeOut = true;
        turn.degreesToTurn = new Vector3[] { new Vector3(0, 0, 10), new Vector3(0, 0, -10) };
        turn.speedList = new float[] { 20, 20 };
        moveObject move = logo.AddComponent<moveObject>();
        move.activeBool = true;
        move.positionsList = new Vector3[] { new Vector3(0, 3.5f, 0), new Vector3(0, 3, 0) };
        move.speedList = new float[] { 0.01f, 0.01f };
    }

    static void BuildGame()
    {
        GameObject camera = new GameObject("mainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        // On the stub's 768-pixel-high screen, Program.ToScreen gets 768 / (2 × 3.84) = 100 pixels
        // per unit from this, so squares 1.1 units apart land 110 pixels apart.
        camera.AddComponent<Camera>().orthographicSize = 3.84f;
        camera.AddComponent<AudioSource>();
        _root root = camera.AddComponent<_root>();
        root.gSkin = new GUISkin();
        root.backdrop = new Texture2D();
        camera.AddComponent<cpuOpponent>();
        camera.AddComponent<_interact>();

        GameObject board = new GameObject("mainGameObject");
        board.transform.position = new Vector3(0, 0, 0.5f);
        // 4 by 4 units, wider than the 3.2 units the squares span (centres at ±1.1, plus half of
        // each 1-unit square).
        board.AddComponent<Collider>().size = new Vector3(4, 4, 0.2f);
        waveConstrained wave = board.AddComponent<waveConstrained>();
        wave.constrainH = 10;
        wave.speedH = 0.1f;
        fireworks fireworksScript = board.AddComponent<fireworks>();
        fireworksScript.fireworkArray = new GameObject[] { Engine.Prefab("firework0"), Engine.Prefab("firework1"), Engine.Prefab("firework2") };
        fireworksScript.xVariance = 3;
        fireworksScript.yVariance = 2;
        fireworksScript.zVariance = 1;
        fireworksScript.zOffset = -2;
        board.AddComponent<dragScript>();

        // Engine.Prefab takes each object out of Engine.objects, so these get no frames and are
        // not printed with the scene.
        GameObject cross = Engine.Prefab("cross");
        GameObject zero = Engine.Prefab("zero");
        GameObject[] green = new GameObject[9];
        GameObject[] red = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            green[i] = Engine.Prefab("greenExplosion" + i);
            red[i] = Engine.Prefab("redExplosion" + i);
        }
        for (int row = 0; row < 3; row++)
            for (int column = 0; column < 3; column++)
            {
                GameObject square = new GameObject("square" + row + ":" + column);
                // Columns run left to right and rows run downward: row 0 column 0 sits at (-1.1,
                // 1.1) and row 2 column 2 at (1.1, -1.1).
                square.transform.position = new Vector3(-1.1f + 1.1f * column, 1.1f - 1.1f * row, 0);
                square.transform.parent = board.transform;
                square.AddComponent<Collider>().size = new Vector3(1, 1, 0.2f);
                clickSquareScript script = square.AddComponent<clickSquareScript>();
                script.rowIndex = row;
                script.columnIndex = column;
                script.crossPrefab = cross;
                script.zeroPrefab = zero;
                // All nine squares hold the same two arrays, so a change to either array is seen
                // by every square.
                script.greenGameObjects = green;
                script.redGameObjects = red;
            }
    }
}
