using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the console host in a fresh save folder, catches every printed line,
/// and restarts it as a new process would: every static of the game back to its first value, the
/// engine emptied, the save folder kept.
/// </summary>
public sealed unsafe class TestGame : IDisposable
{
    public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Lines = new List<string>();
    public ConsoleHost Host;

    public TestGame()
    {
        Restart();
    }

    public void Restart()
    {
        Application.persistentDataPath = SaveFolder;
        foreach (Type type in typeof(GameController).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsInitOnly && !field.IsLiteral)
                {
                    field.SetValue(null, null);
                }
            }
            // Reflection will not run a static constructor twice; a call through its pointer does.
            if (type.TypeInitializer != null)
            {
                ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
            }
        }
        Engine.Output -= Lines.Add;
        Engine.Output += Lines.Add;
        Host = ConsoleHost.Start(SaveFolder);
    }

    /// <summary>
    /// Runs each command line and returns the last state line.
    /// </summary>
    public string Run(params string[] commands)
    {
        string state = null;
        foreach (string command in commands)
        {
            state = Host.Run(command);
        }
        return state;
    }

    public void Dispose()
    {
        Engine.Output -= Lines.Add;
        if (Directory.Exists(SaveFolder))
        {
            Directory.Delete(SaveFolder, true);
        }
    }
}
