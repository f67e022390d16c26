/*
 * Plays the first level, which the constructor loads fresh for each test, through typed commands.
 * The tests check walking, jumping, attacks, enemy patrols, hearts, trophies, counters, the
 * scrolling background and the pause and options menus. Sounds are counted in the captured
 * console, where PlayerLoop writes one line for each sound heard at a frame's end, so a sound
 * whose source is destroyed in that frame never counts. Find comes from Play and needs exactly one
 * match.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    public LevelTests() => Load("Nivel1");

    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;

    /// <summary>
    /// A parameter that was never set reads as false. A trigger stays true once fired, so a trigger
    /// check passes at any time after the trigger.
    /// </summary>
    static bool Parameter(Component owner, string name) => owner.GetComponent<Animator>().parameters.GetValueOrDefault(name);

    /// <summary>
    /// Counts whole console lines equal to the text, so the volume must print exactly as written,
    /// such as "1" for full volume.
    /// </summary>
    int Count(string line) => console.ToString().Split('\n').Count(l => l == line);

    [Fact]
    public void WalkMovesAndFacesThePlayerAndTheCameraFollows()
    {
        Run("axis 1", "wait 0.8");
        // The player starts at x 0 (see the pause test), so 0.8 s to reach 3.9–4 means about 5
        // units a second.
        Assert.InRange(Player.position.x, 3.9f, 4f);
        Assert.True(Parameter(Player, "isWalking"));
        Assert.InRange(Camera.main.transform.position.x, 3f, 4f);
        Run("axis -1", "wait 0.4");
        Assert.Equal(-1f, Player.localScale.x);
        // Turning back for 0.4 s at the same speed gives 4 − 2 = 2, with 0.1 of slack for frame
        // rounding.
        Assert.InRange(Player.position.x, 1.9f, 2.1f);
    }

    [Fact]
    public void JumpReachesJumpHeightLandsAndJumpsAgain()
    {
        Run("key Space", "wait 0.3");
        Assert.InRange(Player.position.y, 0.45f, 0.5f);
        Assert.True(Parameter(Player, "isJumping"));
        Run("wait 0.5");
        Assert.Equal(0f, Player.position.y);
        Assert.False(Parameter(Player, "isJumping"));
        Run("key Space");
        // The first line comes from the jump at the start of the test, the second from this press
        // after landing.
        Assert.Equal(2, Count("Sound salto, volume 1"));
    }

    [Fact]
    public void SpaceInTheAirDoesNotJump()
    {
        // The second press comes 0.1 s into the jump, while the player is still in the air.
        Run("key Space", "wait 0.1", "key Space", "wait 0.2");
        Assert.Equal(1, Count("Sound salto, volume 1"));
        Assert.InRange(Player.position.y, 0.45f, 0.5f);
    }

    [Fact]
    public void AttackDefeatsAnEnemyInsideTheArea()
    {
        var enemy = Find<Enemy>("Enemigo1");
        Run("axis 1");
        while (enemy.transform.position.x - Player.position.x > 2f) Run("wait 0.01");
        Run("axis 0", "key Return", "wait 0.1");
        Assert.True(Parameter(Player, "Attack"));
        Assert.Equal(1, Count("Sound ataque, volume 1"));
        Assert.Equal(1, Count("Sound muerte, volume 1"));
        // The level starts with three enemies (see the EnemyHealth test), so one defeat leaves two
        // and the counter shows x2.
        Assert.Equal(2, Object.FindObjectsOfType<Enemy>().Length);
        Assert.Equal("x2", Find<TextMeshProUGUI>("ContadorEnemigos").text);
        Assert.True(Find<PlayerAttack>().attackArea.enabled);
        // The attack area is still on 0.1 s after the key and off by 0.5 s.
        Run("wait 0.4");
        Assert.False(Find<PlayerAttack>().attackArea.enabled);
    }

    [Fact]
    public void EnemiesPatrolAndTurnAtWallsAndAtEachOther()
    {
        Transform second = Find<Enemy>("Enemigo2").transform, third = Find<Enemy>("Enemigo3").transform;
        Run("wait 1");
        Assert.InRange(third.position.x, 19.9f, 20f);
        Run("wait 3");
        // After 4 s, Enemigo3 has turned to face left while staying between x 24 and 25.
        Assert.Equal(-1f, third.localScale.x);
        Assert.InRange(third.position.x, 24f, 25f);
        Assert.Equal(1f, second.localScale.x);
        Run("wait 1.5");
        Assert.Equal(-1f, second.localScale.x);
    }

    [Fact]
    public void TouchingAnEnemyFadesAHeartAndTheSoundFollows()
    {
        GameObject[] hearts = Find<HeartsManager>().hearts;
        Run("axis 1");
        while (!Parameter(hearts[2].transform, "FadeOut")) Run("wait 0.01");
        Run("axis 0", "wait 0.9");
        Assert.Equal(-1f, Find<Enemy>("Enemigo1").transform.localScale.x);
        Assert.Equal(0, Count("Sound daño, volume 1"));
        Run("wait 0.2");
        // The damage sound is heard between 0.9 and 1.1 s after the player stops.
        Assert.Equal(1, Count("Sound daño, volume 1"));
        // The second heart has not faded, so staying in contact for another 1.1 s took no further
        // heart.
        Assert.False(Parameter(hearts[1].transform, "FadeOut"));
    }

    [Fact]
    public void OnlyTheLastHeartLoadsGameOver()
    {
        var hearts = Find<HeartsManager>();
        hearts.LoseHeart();
        hearts.LoseHeart();
        // Two lost hearts and 3 s of waiting leave the level loaded.
        Run("wait 3");
        Assert.Equal("Nivel1", Scene);
        hearts.LoseHeart();
        Run("wait 1.9");
        Assert.Equal("Nivel1", Scene);
        Run("wait 0.2");
        // The last heart loads the game-over scene between 1.9 and 2.1 s after it is lost.
        Assert.Equal("GameOverScene", Scene);
    }

    [Fact]
    public void TrophiesAreCollectedAndCounted()
    {
        Run("axis -1", "wait 0.7");
        Assert.Equal("1/3", Find<TextMeshProUGUI>("ContadorTrofeos").text);
        Assert.Equal(1, Count("Sound trofeo, volume 1"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Trofeo>(), t => t.gameObject.name == "Trofeo1");
        Run("wait 1.6");
        Assert.Equal("3/3", Find<TextMeshProUGUI>("ContadorTrofeos").text);
        // Collecting all three trophies prints the message exactly once.
        Assert.Equal(1, Count("¡Todos los trofeos han sido recogidos!"));
    }

    [Fact]
    public void CountersStopAtZeroAndAtTheTotal()
    {
        // Four calls each, against three enemies and three trophies, show that the enemy counter
        // stops at x0 and the trophy counter at 3/3.
        for (int i = 0; i < 4; i++)
        {
            Find<EnemyManager>().OnEnemyDefeated();
            Find<TrofeoManager>().RecogerTrofeo();
        }
        Assert.Equal("x0", Find<TextMeshProUGUI>("ContadorEnemigos").text);
        Assert.Equal("3/3", Find<TextMeshProUGUI>("ContadorTrofeos").text);
    }

    [Fact]
    public void BackgroundTilesWrapAndTheTextureScrolls()
    {
        Transform tiles = Find<RepeatingBackground>().transform;
        float[] Xs() => Enumerable.Range(0, 3).Select(i => tiles.GetChild(i).position.x).ToArray();
        Assert.Equal(new[] { 0f, 8f, -8f }, Xs());
        Run("axis 1", "wait 3");
        // Each tile that wraps moves by three tiles of 8 units, 24 in all: the tile at 0 goes to
        // 24 and the tile at −8 goes to 16, while the tile at 8 stays put.
        Assert.Equal(new[] { 24f, 8f, 16f }, Xs());
        Assert.InRange(Find<SpriteRenderer>().material.mainTextureOffset.x, 0.74f, 0.76f);
    }

    [Fact]
    public void PauseStopsTimeSwapsMenusAndExitsToGameOver()
    {
        var pause = Find<PauseManager>();
        // The movement input comes after the pause. Frame multiplies delta time by the time scale,
        // and a paused game's time scale is 0, so the player stays at 0.
        Run("key Escape", "axis 1", "wait 1");
        Assert.True(pause.MenuPausa.activeSelf);
        Assert.Equal(0f, Player.position.x);
        Run("click PauseManager.OpenOptions");
        Assert.True(pause.OptionsMenuPanel.activeSelf && !pause.MenuPausa.activeSelf);
        Run("click PauseManager.CloseOptions");
        Assert.True(pause.MenuPausa.activeSelf && !pause.OptionsMenuPanel.activeSelf);
        Run("key Escape", "wait 0.5");
        Assert.False(pause.MenuPausa.activeSelf);
        // After unpausing, 0.5 s at about 5 units a second gives 2.5.
        Assert.InRange(Player.position.x, 2.4f, 2.6f);
        // Escape while the options panel is open closes that panel as well.
        Run("key Escape", "click PauseManager.OpenOptions", "key Escape");
        Assert.False(pause.OptionsMenuPanel.activeSelf);
        Run("key Escape", "click PauseManager.ExitToGameOver");
        // Leaving from the pause menu sets the time scale back to 1, so the game-over scene runs.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("GameOverScene", Scene);
    }

    [Fact]
    public void PauseOptionsSetTheVolumeAndKeepThePause()
    {
        var options = Find<OptionsMenu>();
        Run("key Escape", "click OptionsMenu.ShowOptionsMenu");
        Assert.True(options.optionsPanel.activeSelf);
        Assert.Equal(options.backgroundMusic.volume, options.volumeSlider.value);
        Run("click OptionsMenu.AdjustVolume 0.3");
        // The new volume reaches every audio source in the scene, not just the music.
        Assert.All(Object.FindObjectsOfType<AudioSource>(), source => Assert.Equal(0.3f, source.volume));
        Run("click OptionsMenu.ReturnToPauseMenu");
        Assert.True(options.pauseMenu.activeSelf && !options.optionsPanel.activeSelf);
        // Returning to the pause menu keeps the game paused.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EnemyHealthTakeDamageRemovesTheEnemyAtZero()
    {
        var health = Find<Enemy>("Enemigo1").gameObject.AddComponent<EnemyHealth>();
        health.health = 2;
        // The short wait lets the frame end, where destroyed objects are dropped, before the
        // enemies are counted.
        health.TakeDamage();
        Run("wait 0.01");
        Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
        health.TakeDamage();
        Run("wait 0.01");
        Assert.Equal(2, Object.FindObjectsOfType<Enemy>().Length);
    }

    [Fact]
    public void SetInitialEnemyCountIsShownAndCountsDown()
    {
        // The count is set from outside, and the next defeat counts down from that value.
        Find<EnemyManager>().SetInitialEnemyCount(5);
        Assert.Equal("x5", Find<TextMeshProUGUI>("ContadorEnemigos").text);
        Find<Enemy>("Enemigo2").TakeDamage(1);
        Assert.Equal("x4", Find<TextMeshProUGUI>("ContadorEnemigos").text);
    }
}
