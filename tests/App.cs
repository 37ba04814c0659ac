using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the app as the start does, and finds what its scenes hold.</summary>
static class App
{
    public static string Scene => SceneManager.GetActiveScene().name;

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    /// <summary>Starts the app and chooses Spanish; a menu button then opens its scene.</summary>
    public static void Open(string menuButton = null)
    {
        Scenes.Start();
        Run("wait 4.5", "click LoadLocalizedText localizedText_es.json", "wait 0.1");
        if (menuButton != null) Run("click " + menuButton);
    }

    /// <summary>Types a number on the scene's keypad.</summary>
    public static void Type(string digits)
    {
        foreach (char digit in digits) Run("click PressNumberButton " + digit);
    }

    /// <summary>The clip that the line plays on the source, or null if it plays none.</summary>
    public static string Sound(AudioSource source, string line)
    {
        source.Stop();
        Run(line);
        return source.isPlaying ? source.clip.name : null;
    }

    public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>(true).First(o => o.name == name);

    public static T Find<T>(string name) => Find(name).GetComponent<T>();
}
