using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes that example/ builds through its commands, from a clean save.</summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    /// <summary>Opens the menu, then runs the commands; returns all that was printed.</summary>
    protected string Run(params string[] lines)
    {
        Program.Start();
        return Then(lines);
    }

    protected string Then(params string[] lines)
    {
        foreach (string line in lines)
            Program.Execute(line);
        return output.ToString();
    }

    /// <summary>Starts level index <paramref name="level"/> from the menu and leaves the start panel.</summary>
    protected string Play(int level, params string[] lines)
    {
        Run("click GameManagerMM Level" + (level + 1), "frames 2", "click GameManagerGP startButton");
        return Then(lines);
    }

    protected static bool Shown(string name)
    {
        return Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
    }

    protected static T Get<T>(string name)
    {
        return Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First().GetComponent<T>();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static bool Muted()
    {
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().All(a => a.mute);
    }
}
