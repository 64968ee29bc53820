/*
 * Each test drives the game through Host as a player would, building a scene, feeding frames of
 * held keys with Run or button presses with Click, then checking positions, flags and the scene
 * name. GameObject.scene, Time.timeScale, PauseMenu.GameIsPaused and the Application fields are
 * static, so state left by one test reaches the next unless it is reset. Build empties the object
 * list itself, and the constructor resets the rest. Run holds no keys before its first frame, so
 * each Run call is a fresh key-down.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs of the game, played through the scenes that the start builds, as a user would.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so these resets run before each one.
    /// </summary>
    public GameTests()
    {
        // What a new run of the game begins with.
        Time.timeScale = 1f;
        PauseMenu.GameIsPaused = false;
        Application.hasQuit = false;
        Application.targetFrameRate = -1;
    }

    /// <summary>
    /// Searches objects in the order they were built; First throws if no object has a T.
    /// </summary>
    static T Get<T>() => GameObject.scene.Select(o => o.GetComponent<T>()).First(c => c != null);

    static Vector3 PlayerAt => GameObject.FindWithTag("Player").transform.position;

    [Fact]
    public void MainMenuCapsTheFrameRatePlaysAndQuits()
    {
        Host.Build("MainMenu");
        Assert.Equal(60, Application.targetFrameRate);
        Host.Click("GoToGame");
        Assert.Equal("Intro", Host.scene);
        Host.Build("MainMenu");
        Host.Click("QuitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void IntroGoesOnToTheGame()
    {
        Host.Build("Intro");
        Host.Click("Loading");
        Assert.Equal("Game_base", Host.scene);
    }

    [Fact]
    public void PlayerWalksWithinItsBoundsAndItsMusicPlays()
    {
        Host.Build("Game_base");
        Assert.True(Get<NewBehaviourScript>().sound.isPlaying);
        // Each Run frame is one FixedUpdate of Time.deltaTime 0.02, so 50 frames are one second of
        // game time.
        Host.Run(50, "z");
        Assert.InRange(PlayerAt.y, -3f, -2.5f);
        Host.Run(50, "s");
        Assert.InRange(PlayerAt.y, -4.8f, -4.3f);
        Host.Run(400, "d");
        Assert.InRange(PlayerAt.x, 80f, 80.5f);
        Assert.False(Get<NewBehaviourScript>().a.flipX);
        Host.Run(600, "q");
        Assert.InRange(PlayerAt.x, -4.5f, -4f);
        Assert.True(Get<NewBehaviourScript>().a.flipX);
    }

    [Fact]
    public void PlayerCannotWalkWhileTheSlashPlays()
    {
        Host.Build("Game_base");
        // Host plays the slash in the same frame, right after FixedUpdate, once attackbrush is
        // true.
        Host.Run(1, "space");
        Assert.True(Get<NewBehaviourScript>().animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation"));
        // Five frames are fewer than Host's ten SlashSteps, so the slash is still playing here;
        // the next ten frames carry past that count.
        Host.Run(5, "d");
        Assert.Equal(0f, PlayerAt.x);
        Host.Run(10, "d");
        Assert.True(PlayerAt.x > 0);
    }

    [Fact]
    public void EnemyChasesThePlayerAndTheBossSoundsItsAttacks()
    {
        Host.Build("Game_base");
        var enemy = Get<Script_ennemie>();
        // With no keys held, only the enemy's own scripts move it, starting from x 3 toward the
        // player at x 0.
        Host.Run(700);
        Assert.InRange(enemy.transform.position.x, -1f, 1f);
        Assert.True(enemy.sound.isPlaying);
    }

    [Fact]
    public void EnemyBesideThePlayerIsBeatenAndTheBossDeathEndsTheGame()
    {
        foreach (var boss in new[] { false, true })
        {
            Host.Build("Game_base");
            var enemy = Get<Script_ennemie>();
            enemy.boss = boss;
            // Overrides the 20 that Build sets, so the fight is short.
            enemy.PV = 5;
            // Starting at x 3, the enemy is not yet beside the player, so the attack leaves PV
            // unchanged.
            Host.Run(10, "space");
            Assert.Equal(5, enemy.PV);
            Host.Run(120);
            Host.Run(10, "space");
            Assert.False(enemy.rend.enabled);
            Assert.True(enemy.sound.isPlaying);
            Assert.Equal(boss ? "MainMenu" : "Game_base", Host.scene);
            var beatenAt = enemy.transform.position;
            Host.Run(50, "d");
            // After the boss dies, MainMenu replaces the scene, so the old enemy gets no more
            // calls; in the other case it stays in the scene and must stay put.
            Assert.Equal(beatenAt, enemy.transform.position);
        }
    }

    [Fact]
    public void PaintingShowsOnlyToAPlayerBesideItAtTheWall()
    {
        Host.Build("Game_base");
        Host.Run(3, "z");
        Host.Run(1, "e");
        var painting = Get<BOBpaint>();
        Assert.False(painting.rend.enabled);
        Host.Build("Game_base");
        painting = Get<BOBpaint>();
        Host.Run(22, "d");
        Host.Run(1, "e");
        Assert.False(painting.rend.enabled);
        Host.Run(3, "z");
        Host.Run(1, "e");
        Assert.True(painting.rend.enabled);
        Assert.True(painting.sound.isPlaying);
    }

    [Fact]
    public void SpriteBlinksEveryFifteenSteps()
    {
        Host.Build("Game_base");
        var blinking = Get<PaintScript>();
        Host.Run(16);
        Assert.False(blinking.rend.enabled);
        Host.Run(15);
        Assert.True(blinking.rend.enabled);
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsResumeLeaveAndQuit()
    {
        Host.Build("Game_base");
        var pauseMenuUI = Get<PauseMenu>().pauseMenuUI;
        // KeyCode.Escape lowercased is "escape", which is how GetKeyDown matches this held word.
        Host.Run(1, "escape");
        Assert.True(pauseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        var enemyAt = Get<Script_ennemie>().transform.position;
        // With timeScale 0, Run skips FixedUpdate and the slash but still calls Update, so escape
        // can still unpause.
        Host.Run(20, "d");
        Assert.Equal(0f, PlayerAt.x);
        Assert.Equal(enemyAt, Get<Script_ennemie>().transform.position);
        Host.Run(1, "escape");
        Assert.False(pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1, "escape");
        Host.Click("Resume");
        Assert.False(PauseMenu.GameIsPaused);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1, "escape");
        Host.Click("LoadMenu");
        Assert.Equal("MainMenu", Host.scene);
        Assert.Equal(1f, Time.timeScale);
        // Build does not touch timeScale, so the 1 checked above comes from LoadMenu.
        Host.Build("Game_base");
        Host.Click("QuitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void FirstEscapeInTheNextGamePauses()
    {
        Host.Build("Game_base");
        Host.Run(1, "escape");
        // GameIsPaused is static and outlives the scene loads, so this checks that leaving for the
        // menu clears it.
        Host.Click("LoadMenu");
        Host.Click("GoToGame");
        Host.Click("Loading");
        Host.Run(1, "escape");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void VolumeSliderSetsTheMusicFromTheNextFrameAndIsLogged()
    {
        var log = new StringWriter();
        // Debug.Log writes to Console, so the redirected writer catches the logged volume.
        Console.SetOut(log);
        Host.Build("MainMenu");
        // Click passes 0.3 to every public SetVolume that takes one parameter.
        Host.Click("SetVolume", 0.3f);
        var music = Get<AudioSource>();
        Assert.Equal(1f, music.volume);
        Host.Run(1);
        Assert.Equal(0.3f, music.volume);
        Assert.Contains("0.3", log.ToString());
    }
}
