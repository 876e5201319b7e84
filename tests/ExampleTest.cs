using System;
using System.IO;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example as a user does: typed commands, a frame after each. Each test starts with no saved data.
public abstract class ExampleTest {

    protected static readonly IDataBackend SAVED = BuildSettings.PERSISTENT_DATA_BACKEND;

    protected ExampleTest() {
        SAVED.DeleteAll();
    }

    // Loads the Title scene and runs the commands; returns all that was printed.
    protected static string Play(params string[] commands) {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    protected static void Run(string command) {
        Assert.True(Program.Execute(command));
        Application.RunFrame();
    }

    protected static bool Shown(string path) {
        return GameObject.Find(path);
    }

    protected static string TextOf(string path) {
        return GameObject.Find(path).GetComponent<Text>().text;
    }
}
