/*
 * Base for all scene tests. Its constructor gives each test its own temporary copy of data.json,
 * points Application.streamingAssetsPath at it, clears the game manager's static flags and starts
 * the scenes. The helpers then feed text commands and read objects, UI text, animator parameters
 * and the save. Parallel runs are disabled because this state is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scenes as example/ registers them, on its own copy of the save file.</summary>
public abstract class Play
{
    protected Play()
    {
        // A new uniquely named folder per test keeps Save writes off the build's data.json.
        string folder = Directory.CreateTempSubdirectory("game").FullName;
        File.Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets/data.json"), Path.Combine(folder, "data.json"));
        Application.streamingAssetsPath = folder;
        // These static flags outlive a test, so they are cleared before the scenes start.
        GameManager_script.startGame = GameManager_script.gameOver = false;
        Scenes.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    /// <summary>
    /// Yields null when the animator has no such parameter set.
    /// </summary>
    protected static object Param(string name, string parameter) => Get<Animator>(name).parameters.GetValueOrDefault(parameter);

    protected static int[] Save
    {
        // Reads the file afresh on each access; the setter rewrites the whole file holding only
        // the numbers array.
        get => JObject.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "data.json")))["numbers"].ToObject<int[]>();
        set => File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "data.json"), new JObject { ["numbers"] = new JArray(value) }.ToString());
    }

    /// <summary>The save as a finished run of stage 1 leaves it.</summary>
    protected static void Finished(int score, int best) => Save = new[] { score, 0, 0, 0, 1, 0, best, 0, 0, 0 };

    /// <summary>
    /// Three lost balls use up all lives and end in GameOver.
    /// </summary>
    protected static void LoseAllLives() => Run("hit Bottom", "hit Bottom", "hit Bottom");

    protected static void ClearBlocks() => Run("hit Block1", "hit Block2", "hit Block3", "wait 0.05");
}
