// The start: plays the engine host's part on the stand-in of the engine. It gives the scenes of
// Level.cs to the SceneManager, starts in Level1, then reads one command a line from standard input:
//   hold KEY, release KEY   (KeyCode names)       axis NAME VALUE   mouse X Y (pixels)
//   wait SECONDS            (frames of 1/60 s)    show              (what the screen would show)
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

const float FRAME = 1f / 60f;

SceneManager.sceneBuilder = Level.Build;
SceneManager.LoadScene("Level1");
// The mouse starts above the middle of the screen, so the player faces ahead.
Input.mousePosition = new Vector3(960, 900, 0);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    switch (word[0])
    {
        case "hold" or "release" when word.Length == 2:
            if (Enum.TryParse(word[1], out KeyCode key) && key.ToString() == word[1]) Input.SetKey(key, word[0] == "hold");
            else Console.WriteLine($"unknown key: {word[1]}");
            break;
        case "axis" when word.Length == 3 && Number(word[2], out float value):
            Input.SetAxis(word[1], value);
            break;
        case "mouse" when word.Length == 3 && Number(word[1], out float x) && Number(word[2], out float y):
            Input.mousePosition = new Vector3(x, y, 0);
            break;
        case "wait" when word.Length == 2 && Number(word[1], out float seconds):
            for (int i = 0; i < Math.Round(seconds / FRAME); i++) Host.Step(FRAME);
            break;
        case "show" when word.Length == 1:
            Show();
            break;
        default:
            Console.WriteLine($"unknown command: {line}");
            break;
    }
}

static bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

// The scene's name, each HUD text that is not empty, the colours of the shared materials, and each
// object in play.
static void Show()
{
    Console.WriteLine($"scene {SceneManager.GetActiveScene().name}");
    GameHUDManager hud = GameHUDManager.instance;
    if (hud)
    {
        foreach (var field in typeof(GameHUDManager).GetFields())
        {
            if (field.GetValue(hud) is TMP_Text text && !string.IsNullOrEmpty(text.text)) Console.WriteLine($"{field.Name}: {text.text}");
        }
        ColorChange colours = hud.GetComponent<ColorChange>();
        Console.WriteLine($"materials: red {colours.REDobj.color}, blue {colours.BLUEobj.color}");
    }
    foreach (GameObject o in Host.InPlay) Console.WriteLine($"{o.name} [{o.tag}] at {o.transform.position} facing {o.transform.forward}");
}
