// The start: does the Unity player's part. It registers the game's scenes, loads the first scene, runs
// frames on simulated time and feeds the typed commands as input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Returned for a blank line, an unknown word, a wrong number of words or a number that does
    /// not parse, so every rejected command prints this same text.
    /// </summary>
    public const string Usage = "usage: click NAME | press X Y | drag X Y | release X Y | key escape | app pause | app resume | wait S | screen";

    public static void Start()
    {
        // The scene list is registered before LoadScene asks for "IntroScene" by name, and one
        // simulated second is run before Main reads the first command.
        MatchThree.Scenes.SceneList.RegisterAll();
        SceneManager.LoadScene("IntroScene");
        Engine.Run(1f);
    }

    public static int Main()
    {
        Start();
        string line;
        // QuitRequested is checked before ReadLine, so once the engine asks to quit no further
        // line is read; a null from ReadLine ends the loop at end of input.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Execute(line));
        return 0;
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        // RemoveEmptyEntries drops runs of spaces, so "wait   2" gives ["wait","2"], and a line of
        // only spaces gives no parts.
        var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return Usage;
        switch (parts[0])
        {
            case "click" when parts.Length == 2:
                // Takes the first MonoBehaviour with the typed name that handles pointer clicks; a
                // Selectable whose interactable is false is skipped, and a handler that is not a
                // Selectable is not filtered further.
                var target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                    .FirstOrDefault(b => b.name == parts[1] && b is IPointerClickHandler && !(b is Selectable s && !s.interactable));
                if (target == null) return "no active button " + parts[1];
                ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                Engine.Step();
                return "clicked " + parts[1];
            case "press" when parts.Length == 3:
            case "drag" when parts.Length == 3:
            case "release" when parts.Length == 3:
                // Invariant culture fixes the decimal point: "1.5" parses, but "1,5" fails and the
                // whole command returns Usage.
                if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ||
                    !float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)) return Usage;
                var world = new Vector3(x, y, 0);
                // X and Y are world units that the main camera turns into screen pixels; with no
                // main camera they are used unchanged as the screen point.
                var screen = Camera.main != null ? Camera.main.WorldToScreenPoint(world) : world;
                Input.SetMouse(parts[0] != "release", screen);
                Engine.Step();
                return parts[0] + " " + x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture);
            case "key" when parts.Length == 2 && parts[1] == "escape":
                Input.PressKey(KeyCode.Escape);
                Engine.Step();
                return "key escape";
            case "app" when parts.Length == 2 && (parts[1] == "pause" || parts[1] == "resume"):
                Engine.SendApplicationPause(parts[1] == "pause");
                Engine.Step();
                return "app " + parts[1];
            // The parse sits in the case guard, so a bad number matches no case and falls through
            // to Usage; the echo repeats the typed text, not the parsed value.
            case "wait" when parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s):
                Engine.Run(s);
                return "waited " + parts[1];
            case "screen" when parts.Length == 1:
                return ScreenListing.Build();
        }
        return Usage;
    }
}
