/*
 * Builds each scene in code, setting up its objects and wiring as the editor would. Register
 * stores five name and builder pairs, and a pair's position is its build index, so Intro is 0 and
 * MenuOpciones is 4. Each builder creates GameObjects, adds components and fills their fields.
 * Public fields are set directly, and private serialized ones go through Serialize. OptionsPanel,
 * Box, Text and Clip build the pieces that repeat. The wiring between objects is fixed here: every
 * enemy shares one EnemyManager and the player's HeartsManager, and every trophy shares one
 * TrofeoManager.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// The game's scenes in build order, built as the Unity editor holds them: objects, components and Inspector values.
public static class Scenes
{
    public static void Register() => SceneManager.buildSettings = new (string, Action)[]
    {
        ("Intro", Intro), ("MenuInicial", MenuInicial), ("Nivel1", Nivel1), ("GameOverScene", GameOverScene), ("MenuOpciones", MenuOpciones),
    };

    static void Intro()
    {
        var video = new GameObject("Video").AddComponent<VideoPlayer>();
        video.length = 3; // seconds; no video file, a blank placeholder
        video.gameObject.AddComponent<VideoMatineeScript>();
    }

    static void MenuInicial()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<MenuInicial>();
        var canvases = menu.AddComponent<SceneController>();
        canvases.canvasPrincipal = new GameObject("CanvasPrincipal");
        canvases.canvasOpciones = new GameObject("CanvasOpciones");
        // Only the main canvas starts active; the options canvas is hidden until something
        // activates it.
        canvases.canvasOpciones.SetActive(false);
        var options = menu.AddComponent<OptionsStartMenu>();
        (options.optionsPanel, options.volumeSlider, options.backgroundMusic) = OptionsPanel("musica_menu");
    }

    static void Nivel1()
    {
        new GameObject("Suelo"); // the ground at y = 0, where the stand-in's physics lands bodies
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        // This is the body collider, 1 × 1, with its bottom edge at the player's y.
        Box(player);
        // This is the attack trigger: centred 1.25 ahead with width 1.5, it spans x from 0.5 to
        // 2.0 relative to the player and y from 0 to 1.
        var attackArea = Box(player, true, 1.25f, 1.5f);
        player.AddComponent<Animator>();
        // The player's jump, attack and damage sounds all play through this one AudioSource.
        var audio = player.AddComponent<AudioSource>();
        var sounds = player.AddComponent<SoundEffect>();
        (sounds.jumpAudioSource, sounds.jumpClip, sounds.attackAudioSource, sounds.attackClip) = (audio, Clip("salto"), audio, Clip("ataque"));
        var attack = player.AddComponent<PlayerAttack>();
        attack.attackArea = attackArea;
        var hearts = player.AddComponent<HeartsManager>();
        hearts.hearts = new GameObject[3];
        // The three hearts are root objects, not children of the player, named Corazon1 to
        // Corazon3, each with its own Animator.
        for (int i = 0; i < 3; i++) (hearts.hearts[i] = new GameObject("Corazon" + (i + 1))).AddComponent<Animator>();
        var damage = player.AddComponent<HeartSoundEffect>();
        (damage.damageAudioSource, damage.damageClip) = (audio, Clip("daño"));
        // The controller is added last, so the attack and hearts components it points to already
        // exist.
        var controller = player.AddComponent<PlayerController>();
        (controller.playerAttack, controller.heartsManager) = (attack, hearts);

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // The camera starts 3 units up and 10 units back, looking at the level.
        camera.transform.position = new Vector3(0f, 3f, -10f);
        camera.AddComponent<Camera>();
        // CameraFollow keeps its target in a private serialized field, so it is set through
        // reflection.
        Serialize(camera.AddComponent<CameraFollow>(), "target", player.transform);

        var tiles = new GameObject("Fondos");
        tiles.AddComponent<RepeatingBackground>().backgroundWidth = 8f;
        // There are three tiles under Fondos, each 8 units wide according to backgroundWidth.
        for (int i = 0; i < 3; i++) new GameObject("Fondo" + (i + 1)).transform.parent = tiles.transform;
        var parallax = new GameObject("FondoParallax");
        parallax.AddComponent<SpriteRenderer>();
        Serialize(parallax.AddComponent<FondoMovimiento>(), "velocidadMovimiento", new Vector2(0.5f, 0.5f));

        foreach (float x in new[] { -13f, 26f })
        {
            // The walls stand at x = -13 and x = 26, and every enemy and trophy is placed between
            // them.
            var wall = new GameObject(x < 0 ? "ParedIzquierda" : "ParedDerecha") { tag = "Obstacle" };
            wall.transform.position = new Vector2(x, 0f);
            // Each wall box is 1 wide and 10 high, so it covers y from 0 to 10.
            Box(wall, height: 10f);
        }

        // The counter text starts empty, and its EnemyManager sits on the same object.
        var enemyCount = Text("ContadorEnemigos", "");
        var enemies = enemyCount.gameObject.AddComponent<EnemyManager>();
        enemies.enemyCountText = enemyCount;
        for (int i = 0; i < 3; i++)
        {
            var enemy = new GameObject("Enemigo" + (i + 1)) { tag = "Enemy" };
            // The enemies stand at x = 4, 11 and 18, to the right of the player.
            enemy.transform.position = new Vector2(4f + 7f * i, 0f);
            enemy.AddComponent<Rigidbody2D>();
            Box(enemy);
            enemy.AddComponent<Enemy>().enemyManager = enemies;
            enemy.AddComponent<EnemyMovement>();
            enemy.AddComponent<EnemyCollision>().heartsManager = hearts;
            var death = enemy.AddComponent<EnemySoundEffect>();
            (death.dieAudioSource, death.dieClip) = (enemy.AddComponent<AudioSource>(), Clip("muerte"));
        }

        var trophyCount = Text("ContadorTrofeos", "");
        var trophies = trophyCount.gameObject.AddComponent<TrofeoManager>();
        trophies.trofeoCountText = trophyCount;
        for (int i = 0; i < 3; i++)
        {
            var trophy = new GameObject("Trofeo" + (i + 1));
            // The trophies stand at x = -3, -6.5 and -10, to the left of the player.
            trophy.transform.position = new Vector2(-3f - 3.5f * i, 0f);
            // A trigger box detects the player without blocking it.
            Box(trophy, true);
            trophy.AddComponent<AudioSource>();
            trophy.AddComponent<TrophySoundEffect>().trophyClip = Clip("trofeo");
            trophy.AddComponent<Trofeo>().trofeoManager = trophies;
        }

        var pause = new GameObject("Pausa");
        var pauseManager = pause.AddComponent<PauseManager>();
        var options = pause.AddComponent<OptionsMenu>();
        // One MenuPausa object is shared by the pause manager and the options menu.
        pauseManager.MenuPausa = options.pauseMenu = new GameObject("MenuPausa");
        (options.optionsPanel, options.volumeSlider, options.backgroundMusic) = OptionsPanel("musica_nivel");
        // The pause manager and the options menu also share the same options panel.
        pauseManager.OptionsMenuPanel = options.optionsPanel;
    }

    static void GameOverScene()
    {
        var text = Text("GameOverText", "Game Over");
        text.gameObject.AddComponent<GameOverAnimation>().gameOverText = text;
        new GameObject("GameOverManager").AddComponent<GameOverManager>();
    }

    static void MenuOpciones()
    {
        var options = new GameObject("MenuOpciones").AddComponent<OptionsStartMenu>();
        (options.optionsPanel, options.volumeSlider, options.backgroundMusic) = OptionsPanel("musica_menu");
    }

    // A hidden options panel with its volume slider, and the scene's music.
    static (GameObject, Slider, AudioSource) OptionsPanel(string music)
    {
        var panel = new GameObject("PanelOpciones");
        var slider = new GameObject("SliderVolumen").AddComponent<Slider>();
        // Making the slider a child of the panel means that hiding the panel also hides the
        // slider, because activeInHierarchy follows the parent.
        slider.transform.parent = panel.transform;
        panel.SetActive(false);
        // The music object is a root object, so it stays active while the panel is hidden.
        var source = new GameObject("Musica").AddComponent<AudioSource>();
        source.clip = Clip(music);
        source.volume = 0.5f;
        return (panel, slider, source);
    }

    // A box collider standing on the object's feet.
    static Collider2D Box(GameObject owner, bool trigger = false, float offsetX = 0f, float width = 1f, float height = 1f)
    {
        var box = owner.AddComponent<Collider2D>();
        (box.isTrigger, box.offset, box.size) = (trigger, new Vector2(offsetX, height / 2f), new Vector2(width, height));
        return box;
    }

    static TextMeshProUGUI Text(string name, string text)
    {
        var component = new GameObject(name).AddComponent<TextMeshProUGUI>();
        component.text = text;
        return component;
    }

    // A named placeholder: there are no sound files.
    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Sets a [SerializeField] private field, as a scene does.
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
