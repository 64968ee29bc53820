// The start: plays the engine's part for the scripts of src/. It builds what each scene would hold,
// calls Start, FixedUpdate and Update by name as the engine does, plays the player's animator
// controller, and feeds the keys and button clicks read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>How many fixed steps the brush slash animation lasts.</summary>
    const int SlashSteps = 10;
    public static string scene;
    static Animator playerAnimator;
    static int slash;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Build("MainMenu");
        Console.WriteLine(State());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                continue;
            if (words[0] == "click")
                Click(words[1], words.Length > 2 ? float.Parse(words[2]) : 0);
            else
                Run(int.Parse(words[1]), words[0] == "-" ? new string[0] : words[0].Split('+'));
            Console.WriteLine(State());
        }
    }

    /// <summary>Loads a scene: builds what it holds and starts its scripts.</summary>
    public static void Build(string name)
    {
        SceneManager.requested = null;
        GameObject.scene.Clear();
        scene = name;
        playerAnimator = null;
        slash = 0;
        if (name == "MainMenu")
        {
            new GameObject("Buttons").AddComponent<MainMenu>();
            var slider = new GameObject("Music");
            slider.AddComponent<AudioSource>();
            slider.AddComponent<VolumeValueChange>();
            slider.AddComponent<Settings>();
        }
        else if (name == "Intro")
        {
            new GameObject("Buttons").AddComponent<Load>();
        }
        else if (name == "Game_base")
        {
            var player = Sprite("Player", "Player", 0, -3.5f);
            playerAnimator = player.AddComponent<Animator>();
            player.AddComponent<NewBehaviourScript>().animator = playerAnimator;
            var enemy = Sprite("Boss", "Ennemie", 3, -3.5f);
            var script = enemy.AddComponent<Script_ennemie>();
            script.animator = enemy.AddComponent<Animator>();
            script.boss = true;
            script.PV = 20;
            Sprite("Painting", null, 7, -1).AddComponent<BOBpaint>();
            Sprite("Blinking", null, 2, 0).AddComponent<PaintScript>();
            var pauseMenuUI = new GameObject("PauseMenuUI");
            pauseMenuUI.SetActive(false);
            new GameObject("Canvas").AddComponent<PauseMenu>().pauseMenuUI = pauseMenuUI;
        }
        foreach (var script in Scripts())
            Call(script, "Start");
    }

    static GameObject Sprite(string name, string tag, float x, float y)
    {
        var sprite = new GameObject(name) { tag = tag };
        sprite.transform.position = new Vector3(x, y, 0);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<AudioSource>();
        return sprite;
    }

    /// <summary>Runs frames with these keys held, pressed anew on the first.</summary>
    public static void Run(int frames, params string[] keys)
    {
        Input.Hold();
        for (int i = 0; i < frames && !Application.hasQuit; i++)
        {
            Input.Hold(keys);
            if (Time.timeScale > 0)
            {
                foreach (var script in Scripts())
                    Call(script, "FixedUpdate");
                PlaySlash();
            }
            foreach (var script in Scripts())
                Call(script, "Update");
            if (SceneManager.requested != null)
                Build(SceneManager.requested);
        }
    }

    /// <summary>A button or slider: calls this public method on the scripts of the scene that have it.</summary>
    public static void Click(string method, float value = 0)
    {
        foreach (var script in Scripts())
        {
            var called = script.GetType().GetMethod(method);
            called?.Invoke(script, called.GetParameters().Length == 1 ? new object[] { value } : null);
        }
        if (SceneManager.requested != null)
            Build(SceneManager.requested);
    }

    /// <summary>The player's animator controller: "attackbrush" starts the slash, which then plays
    /// for SlashSteps fixed steps before going back to idle.</summary>
    static void PlaySlash()
    {
        if (slash > 0 && --slash == 0)
            playerAnimator.state = "Idle";
        else if (playerAnimator != null && Equals(playerAnimator.parameters.GetValueOrDefault("attackbrush"), true))
        {
            playerAnimator.state = "BrushSlashAnimation";
            slash = SlashSteps;
        }
    }

    static List<MonoBehaviour> Scripts() => GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void Call(MonoBehaviour script, string name)
    {
        if (script.enabled)
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    /// <summary>The scene, the time scale, and what the scripts change on each object.</summary>
    public static string State()
    {
        var lines = new List<string> { $"scene {scene}, timeScale {Time.timeScale}" };
        foreach (var o in GameObject.scene)
        {
            var position = o.transform.position;
            var line = $"  {o.name} ({position.x:F2}, {position.y:F2})";
            foreach (var component in o.components)
                line += component switch
                {
                    SpriteRenderer sprite => $" flipX={sprite.flipX} shown={sprite.enabled}",
                    AudioSource sound => $" played={sound.isPlaying} volume={sound.volume}",
                    Animator animator => $" {animator.state}" + string.Concat(animator.parameters.Select(p => $" {p.Key}={p.Value}")),
                    Script_ennemie enemy => $" PV={enemy.PV}",
                    _ => ""
                };
            lines.Add(o.activeSelf ? line : line + " hidden");
        }
        return string.Join("\n", lines);
    }
}
