// The start: does the engine's part for one football level. It builds the level from the game's classes on the engine
// stand-in, then plays it with the stand-in's frame loop; every result printed comes from the game's own state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Level
{
    public const float dt = 0.025f;

    // The level as a scene holds it: camera, ground, spawn points, touch, managers, two runners, a defender and the arrow.
    public static easy Build()
    {
        Engine.Clear();
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 8, -8);
        cam.transform.rotation = Quaternion.Euler(30, 0, 0);
        var ground = new GameObject("Ground") { tag = "ground", layer = 8 };
        ground.AddComponent<Collider>().size = new Vector3(20, 1, 400);
        ground.transform.position = new Vector3(0, -0.5f, 150);
        Point("Respawn", -3, 0);
        Point("Respawn", 3, 0);
        Point("Finish", 0, 100);
        new GameObject("EasyTouch").AddComponent<EasyTouch>();
        var character = Engine.Prefab("Character");
        character.AddComponent<Animator>();
        character.AddComponent<Basic_anim>();
        character.AddComponent<NavMeshAgent>();
        new GameObject("GameManager").AddComponent<GameManager>().perso = new List<GameManager.choice> { new GameManager.choice { iam = character } };
        new GameObject("Inventory").AddComponent<invo>().panel = new GameObject("Inventory panel");

        var game = new GameObject("Game").AddComponent<easy>();
        game.layer_ground = new LayerMask { value = 1 << 8 };
        game.son_push_bonus = game.gameObject.AddComponent<AudioSource>();
        game.player1 = Body("Runner 1", -1, 0);
        game.player2 = Body("Runner 2", 1, 0);
        game.player1.run = game.player2.run = game.player1.igotball = true;
        game.player1.icon = new GameObject("Icon 1");
        game.player2.icon = new GameObject("Icon 2");
        game.go = new GameObject("Ball").AddComponent<ball>();
        game.go.obj = game.player1.gameObject;
        game.Global_Speed = 5;
        game.create_player = true;
        game.objend = Point("Goal", 0, 200);

        var defender = Body("Defender", 1, 15);
        defender.bot = true;
        defender.follow = game.player2.gameObject;

        var arrow = new GameObject("Arrow");
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        arrow.AddComponent<flechelook>();
        return game;
    }

    public static GameObject Point(string tag, float x, float z)
    {
        var point = new GameObject(tag) { tag = tag };
        point.transform.position = new Vector3(x, 0, z);
        return point;
    }

    // A player: a root with an animator and a sound, and body parts each with a collider and a rigidbody.
    public static fooballamericain Body(string name, float x, float z)
    {
        var root = new GameObject(name);
        root.transform.position = new Vector3(x, 0, z);
        root.AddComponent<Animator>();
        foreach (float y in new[] { 0.5f, 1.5f })
        {
            var part = new GameObject(name + " part");
            part.transform.SetParent(root.transform);
            part.transform.localPosition = new Vector3(0, y, 0);
            part.AddComponent<Collider>().size = new Vector3(0.6f, 1, 0.6f);
            part.AddComponent<Rigidbody>();
        }
        var player = root.AddComponent<fooballamericain>();
        player.adio = root.AddComponent<AudioSource>();
        return player;
    }

    public static void Play(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end;) Engine.Step(dt);
    }

    // A tap as a player makes it: press, then release.
    public static void Tap(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = true;
        Engine.Step(dt);
        Input.mouseHeld = false;
        Engine.Step(dt);
    }
}

public static class Program
{
    public static void Main()
    {
        easy game = Level.Build();
        Level.Play(1);
        Level.Tap(Screen.width * 0.75f, Screen.height / 2);
        Console.WriteLine($"After the tap the ball is with {game.go.obj.name}");
        while (game.Global_Speed > 0 && Time.time < 20) Engine.Step(Level.dt);
        Console.WriteLine($"Tackled at {Time.time:F2} s: {game.go.obj.name} falls at {game.go.obj.transform.position}, the world stops");
        while (!game.isfinish && Time.time < 20) Engine.Step(Level.dt);
        bool end = GameObject.FindGameObjectsWithTag("Untagged").Any(g => g.name == "Canvas_end(Clone)");
        Console.WriteLine($"Finished: score {game.score}; Canvas_end instantiated: {end}");
        if (!end) Environment.Exit(1);
    }
}
