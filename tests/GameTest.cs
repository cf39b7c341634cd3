using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new engine holding the game's levels and placeholders, and records
/// each level that loads.</summary>
public abstract class GameTest
{
    protected readonly List<string> loaded = new();
    protected GameObject car;

    protected GameTest()
    {
        Scenes.Setup();
        Host.loadLevel = level =>
        {
            loaded.Add(level);
            Scenes.Load(level);
        };
    }

    /// <summary>The game scene after its first frame, the car driving at speed.</summary>
    protected GameObject Game(float speed = 25)
    {
        car = Scenes.Game(speed);
        Host.Step();
        return car;
    }

    protected objectcontrol Player => car.GetComponent<objectcontrol>();

    protected static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++)
            Host.Step();
    }

    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Step();
        Host.Release(key);
    }

    protected void Touch(GameObject other) => Host.Touch(car, other);

    protected static GameObject Spawn(string asset, float z = 0) =>
        (GameObject)UnityEngine.Object.Instantiate(Resources.Load(asset), new Vector3(1, 0, z), Quaternion.identity);

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static string Output(Action action)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return output.ToString();
    }
}
