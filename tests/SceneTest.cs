using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>A fresh run of the example's scenes, with what they print captured.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly StringWriter printed = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Engine.Reset(1);
        Engine.SetScreen(1136, 640);
        Console.SetOut(printed);
        Scenes.Register();
    }

    /// <summary>Saves the values, then loads the scene as the first load of a run.</summary>
    protected void Launch(string scene, params (string key, int value)[] saved)
    {
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        PlayerPrefs.Save();
        typeof(TitleScene).GetField("isInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Engine.Load(scene);
    }

    protected void Run(params string[] lines) => Array.ForEach(lines, Program.Run);

    protected string Printed => printed.ToString();

    protected int Count(string line) => Printed.Split(Environment.NewLine).Count(l => l == line);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public void Dispose() => Console.SetOut(console);
}
