using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a fresh install would, drives it with the host's commands, and
/// fails on any exception that a script throws.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Host.Reset();
        AppController.chartBoostMainMenu = true;
        AppController.isDialogue = false;
        MainMusic.isPlaying = false;
        InAppBtn.PurchaseDone = false;
        ScrollSnapRect._currentPage = 0;
        ScrollSnapRect.changeSliderValues = false;
        Scenes.Install();
        Console.SetOut(output);
    }

    protected string Output => output.ToString();
    protected int Count(string line) => Regex.Matches(Output, Regex.Escape(line)).Count;
    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    /// <summary>From the splash screen to the main menu.</summary>
    protected static void Boot() => Do("load Splash", "wait 5.2");

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Touch(GameObject a, GameObject b) => Host.Frame(input: () => Commands.Touch(a, b));

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("[exception]", Output);
    }
}
