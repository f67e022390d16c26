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
        canvases.canvasOpciones.SetActive(false);
        var options = menu.AddComponent<OptionsStartMenu>();
        (options.optionsPanel, options.volumeSlider, options.backgroundMusic) = OptionsPanel("musica_menu");
    }

    static void Nivel1()
    {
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
        slider.transform.parent = panel.transform;
        panel.SetActive(false);
        var source = new GameObject("Musica").AddComponent<AudioSource>();
        source.clip = Clip(music);
        source.volume = 0.5f;
        return (panel, slider, source);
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
