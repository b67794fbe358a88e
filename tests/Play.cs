/*
 * Gives each test a fresh engine and captured console output. The static constructor registers
 * scenes once, and each instance resets the engine and points Console at Output. Tests run
 * serially because the engine state and the console are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine: no scene, no saved settings, time scale 1.</summary>
public abstract class Play
{
    protected readonly StringWriter Output = new StringWriter();

    static Play() { Scenes.Register(); }

    protected Play()
    {
        Engine.Reset();
        Console.SetOut(Output);
    }

    protected static void Wait(float seconds)
    {
        // The frame count is seconds over Step, rounded, so the time actually run can differ from
        // the request by up to half a step.
        for (int i = 0; i < Math.Round(seconds / Program.Step); i++)
            Engine.Frame(Program.Step);
    }

    protected static void Key(KeyCode key) { Program.Run("key " + key); }
    protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
    /// <summary>
    /// First throws when no object has the name.
    /// </summary>
    protected static GameObject Obj(string name) { return Engine.AllObjects.First(o => o.name == name); }
    protected static GameObject Obj(string group, string name) { return Engine.AllObjects.First(o => o.name == name && o.transform.parent.name == group); }
    protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Obj(name).activeInHierarchy; }

    protected static void Load(int scene)
    {
        Engine.LoadScene(scene);
        // One frame runs after loading so the new scene has been stepped before anything is read.
        Engine.Frame(Program.Step);
    }

    protected static MainMenue Menu()
    {
        Load(1);
        return Get<MainMenue>("MainMenue");
    }
}
