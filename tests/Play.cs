using System;
using System.IO;
using Jaldevo;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// What the tests do as the host, beside Program's scenes.
static class Play
{
    // Starts the game, loads the scene by name and builds it as the host would, then runs its Start.
    public static GameManager Level(string scene)
    {
        Host.Launch(Program.Scenes);
        Application.LoadLevel(scene);
        Program.Level();
        Host.Frame(0.02f);
        return GameManager.instance;
    }

    public static MainMenuScript Menu()
    {
        Host.Launch(Program.Scenes);
        Program.MainMenu();
        return UnityEngine.Object.FindObjectOfType<MainMenuScript>();
    }

    // An object with a collider and a tag, to deliver as a contact.
    public static Collider Tagged(string tag)
    {
        GameObject other = new GameObject(tag) { tag = tag };
        return other.AddComponent<BoxCollider>();
    }

    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
