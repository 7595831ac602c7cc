using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    // The example's level, with the input released; the runners run only when a test asks.
    public static easy Game(bool run = false)
    {
        Input.axes.Clear();
        Input.buttons.Clear();
        Input.keys.Clear();
        Input.mouseHeld = false;
        easy game = Level.Build();
        game.player1.run = game.player2.run = run;
        return game;
    }

    // After the level's start has made the character.
    public static easy Started()
    {
        easy game = Game();
        Level.Play(0.2f);
        return game;
    }

    public static GameObject Find(string name) => GameObject.FindGameObjectsWithTag("Untagged").FirstOrDefault(g => g.name == name);
    public static Vector3[] Points(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(g => g.transform.position).ToArray();

    public static void Pointer(float x, float y, bool held)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Engine.Step(Level.dt);
    }

    public static string Log(Action act)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(console); }
        return log.ToString();
    }
}
