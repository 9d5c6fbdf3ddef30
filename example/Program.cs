// The host: plays the game from typed commands, one a line, on the copy of the save beside it in StreamingAssets/.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Start();
Console.WriteLine("commands: scene NAME, key space, mouse X, hit NAME, click NAME, wait SECONDS, show");
string line;
while ((line = Console.ReadLine()) != null) Commands.Run(line);

public static class Commands
{
    /// <summary>
    /// One frame at 60 frames a second; every step the host takes is this long.
    /// </summary>
    public const float Frame = 1f / 60;

    /// <summary>Runs one command; each but show and wait is followed by one frame.</summary>
    public static void Run(string line)
    {
        // The line is split at the first space only, so an object name that contains spaces stays
        // whole in the argument.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        GameObject target = GameObject.Find(arg);
        switch (words[0])
        {
            case "scene": SceneManager.LoadScene(arg); break;
            case "key" when arg == "space": Engine.Press(KeyCode.Space); break;
            // Parsing with the invariant culture means the decimal point is always a dot. A value
            // that fails to parse falls through to the unknown-command message.
            case "mouse" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                Input.mousePosition = new Vector3(x, 0, 0);
                break;
            case "hit" when target == null: Console.WriteLine("no object named " + arg); return;
            case "hit" when GameObject.FindGameObjectsWithTag("Ball").Length == 0: Console.WriteLine("no ball in play"); return;
            case "hit": Engine.Collide(GameObject.FindGameObjectsWithTag("Ball")[0], target); break;
            case "click" when target?.GetComponent<Button>() == null: Console.WriteLine("no button named " + arg); return;
            case "click": target.GetComponent<Button>().Click(); break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The frame count is rounded: wait 0.25 gives 15 frames and wait 0.01 gives 1. No
                // extra frame follows the loop.
                for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
                return;
            case "show": Show(); return;
            case "": return;
            default: Console.WriteLine("unknown command: " + line); return;
        }
        // This frame applies a pending scene load and lets Update see a pressed key, which Input
        // keeps for one frame only.
        Engine.Step(Frame);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject g in Engine.Objects())
        {
            string line = $"  {g.name} at {g.transform.position} scale {g.transform.localScale}";
            if (g.GetComponent<Text>() is Text text) line += $" text \"{text.text}\"";
            if (g.GetComponent<Image>() is Image image) line += $" fill {image.fillAmount:0.##}";
            if (g.GetComponent<Button>() is Button button) line += button.interactable ? " button on" : " button off";
            if (g.GetComponent<Animator>() is Animator animator) line += " animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value));
            if (g.GetComponent<AudioSource>() is AudioSource audio) line += " sound played " + audio.plays;
            Console.WriteLine(line);
        }
    }
}
