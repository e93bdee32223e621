// The console host: plays the Unity player's part. It builds the scenes, loads scene 0 and reads
// commands from standard input: wait S, click NAME, tap, key up|down, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Finds the seed flag by position and takes the next argument as its value. With no flag,
        // IndexOf gives -1 and the random state is left alone. A non-numeric value makes int.Parse
        // throw before any scene is built.
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0 && seed + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        bool quit = false;
        // The read loop below stops either when the quitting event fires or when standard input
        // ends.
        Application.quitting += () => quit = true;
        Scenes.Setup();
        Engine.LoadScene(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Splits into at most two parts so a name with spaces stays whole: "click Play Button"
        // gives "click" and "Play Button". RemoveEmptyEntries drops the empty pieces left by
        // doubled spaces.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "wait":
                // Parses in the invariant culture, so "0.5" means half a second in any locale. A
                // bad number breaks out of the switch to the unknown-command reply.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) break;
                Engine.Run(seconds);
                return string.Empty;
            case "click":
                Button button = FindButton(argument);
                if (button == null) return "no active button named " + argument + "\n";
                // One frame runs between pointer down and pointer up, so per-frame code sees the
                // button held before it is released and clicked.
                button.OnPointerDown();
                Engine.Frame();
                button.OnPointerUp();
                button.OnPointerClick();
                return string.Empty;
            case "tap":
                Input.PressKey();
                Engine.Frame();
                return string.Empty;
            case "key":
                // Any argument other than up or down falls out of the switch as an unknown
                // command.
                if (argument != "up" && argument != "down") break;
                Input.SetAxis("Vertical", argument == "up" ? 1f : -1f);
                Engine.Frame();
                return string.Empty;
            case "show":
                return Show();
        }
        return "unknown command: " + line + "\n";
    }

    static Button FindButton(string name)
    {
        // Returns the first button with a matching name in the order FindObjectsOfType gives, so
        // only one of several same-named buttons is reachable.
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            if (button.name == name) return button;
        return null;
    }

    /// <summary>The scene index, the board when one exists, then each active Text.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("scene " + Application.loadedLevel + "\n");
        // The board is drawn only in scene 1 and only once a GameManager instance exists.
        if (Application.loadedLevel == 1 && GameManager.instance != null) text.Append(Board(GameManager.instance.boardscript));
        foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
            text.Append(label.name + ": " + label.text.Replace("\n", " / ") + "\n");
        return text.ToString();
    }

    static string Board(BoardManager board)
    {
        // Adds a one-cell margin on each side so objects at world -1 still land on the grid. With
        // columns 10, world x -1..10 maps to cells 0..11, a width of 12.
        int width = board.columns + 2, height = board.row + 2;
        char[,] cells = new char[width, height];
        int[,] rank = new int[width, height];
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            // Canvas objects carry a RectTransform and are skipped, so UI placed at screen
            // coordinates is never drawn on the board.
            if (t is RectTransform) continue;
            // Rounds to the nearest cell and shifts by one for the margin. A wall at world (-1, 3)
            // lands in cell (0, 4); anything outside the grid is skipped.
            int x = (int)Math.Round(t.position.x) + 1, y = (int)Math.Round(t.position.y) + 1;
            if (x < 0 || y < 0 || x >= width || y >= height) continue;
            char c = Cell(t.gameObject);
            // The rank is the character's position in this priority string; when objects share a
            // cell the higher rank wins. A player on a floor gives 'P' (rank 9) over '.' (rank 1).
            // A blank has rank 0 and never replaces anything.
            int r = " .#fsXEepP".IndexOf(c);
            if (r > rank[x, y]) { rank[x, y] = r; cells[x, y] = c; }
        }
        StringBuilder rows = new StringBuilder();
        // Rows are written from the top down, so higher y prints first, as on screen.
        for (int y = height - 1; y >= 0; y--)
        {
            // A rank of 0 means nothing visible reached that cell, so it prints blank.
            for (int x = 0; x < width; x++) rows.Append(rank[x, y] > 0 ? cells[x, y] : ' ');
            rows.Append('\n');
        }
        return rows.ToString();
    }

    static char Cell(GameObject go)
    {
        // The tag checks run in order, so the Player tag wins over everything. An object with an
        // Enemy component gives 'e' when tagged Eating, 'E' when tagged Enemy, and 'p' for any
        // other tag.
        if (go.CompareTag("Player")) return 'P';
        if (go.GetComponent<Enemy>() != null)
            return go.CompareTag("Eating") ? 'e' : go.CompareTag("Enemy") ? 'E' : 'p';
        if (go.CompareTag("Exit")) return 'X';
        if (go.CompareTag("Food")) return 'f';
        if (go.CompareTag("Soda")) return 's';
        // Untagged objects on the blocking layer, such as walls and outer walls, print '#'. Floor
        // prefab copies print '.', and anything else stays blank.
        if (go.layer == Scenes.BlockingLayer) return '#';
        return go.name.StartsWith("Floor") ? '.' : ' ';
    }
}
