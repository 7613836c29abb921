// The start: it plays the Unity engine's part for the scripts in src/, fed lines on standard input:
// frames N [KEY...], click NAME, type NAME [TEXT], hit NAME [BY].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Drives the game scripts from text commands. Load registers Build as scene 0 and loads it, and
/// Run executes one command and returns everything printed during it, followed by a status report.
/// Build creates the ship, camera, colliders and UI, and AddButton stores each button's action in
/// clicks under its name, which the click command looks up. All state is static, so Run works only
/// after Load, and each reload rebuilds the objects and replaces the click actions.
/// </summary>
public static class Host
{
    /// <summary>
    /// Keyed by button name. Build runs again on each scene load and overwrites every entry, so the
    /// actions point at the newest objects.
    /// </summary>
    private static Dictionary<string, Action> clicks = new Dictionary<string, Action>();
    /// <summary>
    /// Order matters, because Build takes the Venus and Jupiter panels by index 1 and 3.
    /// </summary>
    public static string[] planetNames = { "Merkurius", "Venus", "Mars", "Jupiter", "Saturnus", "Uranus", "Neptunus" };

    static void Main()
    {
        Load();
        string line;
        // Quit only sets a flag, so the loop ends after the output of the quitting line has been
        // written.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    public static void Load()
    {
        SceneManager.builders[0] = Build;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// First match in creation order: "Jupiter" finds the planet collider, not the later button of
    /// the same name. An unknown name throws.
    /// </summary>
    public static GameObject Find(string name) => GameObject.all.First(o => o.name == name);

    /// <summary>
    /// Runs one line and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        TextWriter console = Console.Out, output = new StringWriter();
        Console.SetOut(output);
        string[] words = line.Split(' ');
        if (words[0] == "frames")
        {
            // Every key after the count is held for all frames of the command. An unknown key name
            // makes Enum.Parse throw.
            Input.held = words.Skip(2).Select(key => (KeyCode)Enum.Parse(typeof(KeyCode), key)).ToArray();
            for (int i = 0; i < int.Parse(words[1]); i++)
            {
                // Keys count as newly pressed only on the first frame, so "frames 5 A" gives one
                // GetKeyDown frame and five GetKey frames.
                Input.down = i == 0 ? Input.held : new KeyCode[0];
                SceneManager.Frame();
            }
            // Releasing the keys afterwards stops click and later lines from seeing stale keys.
            Input.held = Input.down = new KeyCode[0];
        }
        if (words[0] == "click")
        {
            clicks[words[1]]();
        }
        if (words[0] == "type")
        {
            // Without TEXT the field is cleared to an empty string.
            Find(words[1]).GetComponent<InputField>().text = words.ElementAtOrDefault(2) ?? "";
        }
        if (words[0] == "hit")
        {
            // BY defaults to the ship. The hitter gets OnCollisionEnter with the target's
            // collider, and the target gets OnTriggerEnter with the hitter's collider, so scripts
            // on either side can react.
            GameObject target = Find(words[1]), by = Find(words.ElementAtOrDefault(2) ?? "Ship");
            by.SendMessage("OnCollisionEnter", new Collision { collider = target.GetComponent<Collider>() });
            target.SendMessage("OnTriggerEnter", by.GetComponent<Collider>());
        }
        Transform ship = Find("Ship").transform;
        // Active objects whose names end in Panel, Page, Quiz or Menu, in creation order. An
        // object counts as active only if all its parents are.
        Console.WriteLine($"time {Time.timeScale}, panels: " + string.Join(", ", GameObject.all.Where(o => o.activeInHierarchy && new[] { "Panel", "Page", "Quiz", "Menu" }.Any(o.name.EndsWith)).Select(o => o.name)));
        Console.WriteLine($"ship {ship.position} angle {ship.eulerAngles.z:F2}, nitro {Find("Nitro").activeSelf}, camera {Find("MainCamera").transform.position}");
        foreach (Component c in GameObject.all.SelectMany(o => o.components))
        {
            Console.Write(c is Text t ? $"{c.name} '{t.text}' " : c is VideoPlayer v ? $"{c.name} playing {v.isPlaying} " : "");
            // Buttons are printed only once their pressed colour differs from default(Color).
            Console.Write(c is Button b && !b.colors.pressedColor.Equals(default(Color)) ? $"{c.name} {b.colors.pressedColor} " : "");
        }
        Console.WriteLine();
        Console.SetOut(console);
        return output.ToString();
    }

    private static Buttons AddButton(string name, GameObject parent, Action<Buttons> onClick)
    {
        GameObject o = new GameObject(name, parent);
        o.AddComponent<Button>();
        Buttons buttons = o.AddComponent<Buttons>();
        // The closure captures this scene's Buttons component.
        clicks[name] = () => onClick(buttons);
        return buttons;
    }

    private static void Build()
    {
        GameObject ship = new GameObject("Ship") { tag = "Player" };
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<Collider>();
        SpaceShip spaceShip = ship.AddComponent<SpaceShip>();
        spaceShip.force = 100;
        spaceShip.speed = 450;
        spaceShip.nitro = new GameObject("Nitro", ship) { activeSelf = false };
        Camera camera = new GameObject("MainCamera").AddComponent<Camera>();
        camera.target = ship.transform;
        camera.distance = new Vector3(0, 0, -10);
        foreach (string name in planetNames.Concat(new[] { "TheSun", "Asteroid", "Edge" }))
        {
            new GameObject(name).AddComponent<Collider>();
        }
        // The asteroid is only tagged, while the edge gets a Shredder component. The tests expect
        // a hit on either to reload the scene.
        Find("Asteroid").tag = "Shredder";
        Find("Edge").AddComponent<Shredder>();

        GameObject canvas = new GameObject("Canvas"), playPanel = new GameObject("PlayPanel", canvas);
        AddButton("Play", playPanel, b => b.Play(playPanel));
        AddButton("Pause", canvas, b => b.PauseButton(b.GetComponent<Button>()));
        // Menu starts inactive, which also hides its pages through activeInHierarchy.
        GameObject menu = new GameObject("Menu", canvas) { activeSelf = false }, mainPage = new GameObject("MainPage", menu);
        GameObject infoPage = new GameObject("InfoPage", menu) { activeSelf = false };
        AddButton("Info", mainPage, b => b.NextPanel(infoPage));
        AddButton("Assignment", mainPage, b => b.AssignmentViaLink("https://example.org/assignment"));
        AddButton("Quit", mainPage, b => b.Quit());
        VideoPlayer video = new GameObject("Video", infoPage).AddComponent<VideoPlayer>();
        AddButton("PauseVideo", infoPage, b => b.PauseVideo(video));
        AddButton("PlayVideo", infoPage, b => b.ContinueVideo(video));
        AddButton("Back", infoPage, b => b.BackButton(infoPage));
        AddButton("Continue", menu, b => b.ContinueButton());

        GameObject[] planets = planetNames.Select(name => new GameObject(name + "Panel", canvas)).ToArray();
        GameObject venus = planets[1], jupiter = planets[3], venusQuiz = new GameObject("VenusQuiz", canvas) { activeSelf = false };
        InputField answer = new GameObject("Answer", venus).AddComponent<InputField>();
        Text shownAnswer = new GameObject("ShownAnswer", venus).AddComponent<Text>();
        // Show and Next read the same answer field.
        AddButton("Show", venus, b => b.ShowTheAnswer(shownAnswer)).uppcomingAnswer = answer;
        AddButton("Next", venus, b => b.NextPanelEfterAnswer(venusQuiz)).uppcomingAnswer = answer;
        AddButton("Right", venusQuiz, b => b.Correct(b.GetComponent<Button>()));
        AddButton("Wrong", venusQuiz, b => b.Incorrect(b.GetComponent<Button>()));
        WeightInput weight = jupiter.AddComponent<WeightInput>();
        InputField kg = new GameObject("Kg", jupiter).AddComponent<InputField>();
        weight.textJupiter = new GameObject("OnJupiter", jupiter).AddComponent<Text>();
        weight.textMoon = new GameObject("OnMoon", jupiter).AddComponent<Text>();
        // These ignore the Buttons argument and call WeightInput directly with the Kg field.
        AddButton("Jupiter", jupiter, b => weight.ResultJupiter(kg));
        AddButton("Moon", jupiter, b => weight.ResultMoon(kg));

        // AddComponent has already run Awake before these fields are set, but the first frame, and
        // so Start, comes only after Build returns.
        UIManager ui = new GameObject("UI").AddComponent<UIManager>();
        ui.planets = planets;
        ui.menuPanel = menu;
    }
}
