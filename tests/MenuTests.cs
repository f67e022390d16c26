/*
 * Checks the intro video, the main menu's buttons, the canvases and volume options of both menus,
 * and the game-over screen. Each test loads its own scene through Play.Load. A quit shows up in
 * the console as the script's message followed by Application.Quit.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void IntroVideoPlaysOnceThenLoadsTheMenu()
    {
        Load("Intro");
        Run("wait 2.9");
        Assert.Equal("Intro", Scene);
        Run("wait 0.2");
        // The video ends between 2.9 and 3.1 s in, and the menu loads at the end of that frame.
        Assert.Equal("MenuInicial", Scene);
    }

    [Fact]
    public void MainMenuPlaysOpensOptionsAndQuits()
    {
        Load("MenuInicial");
        Run("click MenuInicial.Jugar");
        Assert.Equal("Nivel1", Scene);
        Load("MenuInicial");
        Run("click MenuInicial.AbrirOpciones");
        Assert.Equal("MenuOpciones", Scene);
        Load("MenuInicial");
        Run("click MenuInicial.Salir");
        Assert.Contains("Salir...\nApplication.Quit", console.ToString());
    }

    [Fact]
    public void MainMenuCanvasesSwapAndQuit()
    {
        Load("MenuInicial");
        var canvases = Find<SceneController>();
        Run("click SceneController.ShowOptionsMenu");
        Assert.True(canvases.canvasOpciones.activeSelf && !canvases.canvasPrincipal.activeSelf);
        Run("click SceneController.ReturnToMainMenu");
        Assert.True(canvases.canvasPrincipal.activeSelf && !canvases.canvasOpciones.activeSelf);
        Run("click SceneController.QuitGame");
        Assert.Contains("Saliendo del juego...\nApplication.Quit", console.ToString());
    }

    [Fact]
    public void StartMenuOptionsSetTheVolumeOfEverySound()
    {
        Load("MenuOpciones");
        var options = Find<OptionsStartMenu>();
        // An extra source, apart from the music, shows that the volume reaches every source.
        var other = new GameObject("Efecto").AddComponent<AudioSource>();
        Run("click OptionsStartMenu.ShowOptionsMenu");
        Assert.True(options.optionsPanel.activeSelf);
        Assert.Equal(options.backgroundMusic.volume, options.volumeSlider.value);
        Run("click OptionsStartMenu.AdjustVolume 0.8");
        Assert.Equal(0.8f, options.backgroundMusic.volume);
        Assert.Equal(0.8f, other.volume);
        Run("click OptionsStartMenu.ReturnToMainMenu");
        Assert.False(options.optionsPanel.activeSelf);
    }

    [Fact]
    public void VolumeZeroMutesEverySound()
    {
        Load("MenuInicial");
        // Setting the volume to 0 mutes every source in the main menu.
        Run("click OptionsStartMenu.AdjustVolume 0");
        Assert.All(Object.FindObjectsOfType<AudioSource>(), source => Assert.Equal(0f, source.volume));
    }

    [Fact]
    public void GameOverTextAnimatesThenTheMenuReturns()
    {
        Load("GameOverScene");
        var text = Find<TextMeshProUGUI>();
        Run("wait 1");
        // After 1 s the text is partway through growing.
        Assert.InRange(text.fontSize, 60f, 75f);
        Run("wait 1.1");
        Assert.Equal(Color.red, text.color);
        // By 2.1 s the text has finished: red, at size 100.
        Assert.Equal(100f, text.fontSize);
        Run("wait 0.8");
        Assert.Equal("GameOverScene", Scene);
        Run("wait 0.3");
        // The menu returns between 2.9 and 3.2 s after the scene loads.
        Assert.Equal("MenuInicial", Scene);
    }
}
