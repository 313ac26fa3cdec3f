// Plays the host's scenes as the host does: a command, then a frame of 1/30 s. Tests share static state
// (PlayerPrefs, instances), so they run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static StringWriter console;

    // A new player with no saved data, one frame into the given build scene (0 garage, 1 PlayOne, 2 Home).
    public static void Start(int scene = 0)
    {
        PlayerPrefs.DeleteAll();
        // Settings set the time scale to 0, so it is reset here and a new game never starts
        // paused.
        Time.timeScale = 1;
        console = new StringWriter();
        Console.SetOut(console);
        Scenes.Register();
        PlayerLoop.Load(scene);
        PlayerLoop.Frame(Commands.FrameSeconds);
    }

    // Runs the commands and returns what they and the scripts printed; a script's exception fails the test.
    public static string Do(params string[] commands)
    {
        // Only this call's output is returned and checked, so earlier output is dropped first.
        console.GetStringBuilder().Clear();
        foreach (var command in commands)
        {
            string output = Commands.Run(command);
            if (output != "") console.WriteLine(output);
            PlayerLoop.Frame(Commands.FrameSeconds);
        }
        Xunit.Assert.DoesNotContain("exception:", console.ToString());
        return console.ToString();
    }

    public static string Show(string name) => Commands.Run("show " + name);

    /// <summary>
    /// Takes the first quoted text= value and throws if the object shows none.
    /// </summary>
    public static string Text(string name) => Show(name).Split("text=\"")[1].Split('"')[0];

    public static bool Active(string name) => Show(name).StartsWith(name + ": active");

    /// <summary>
    /// Splits at the first " = " only, so a value may itself contain one.
    /// </summary>
    public static string Get(string name, string member) => Commands.Run($"get {name} {member}").Split(" = ", 2)[1];

    // PlayOne, driving truck 3 in city 0, with the given job accepted.
    public static void AcceptJob(int job)
    {
        Start(1);
        Do("click PlayManager MissionPanelActivate", $"click MissionButton{job} SelectMission", "click PlayManager AcceptMission");
    }
}
