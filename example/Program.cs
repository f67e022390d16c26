/*
 * Runs the game without a window, driven by standard input. Main fixes the culture, registers the
 * scenes, loads build index 0 and runs one 1/60 s frame. It then passes each line to Run until the
 * game asks to quit, input ends or a line reads "quit". In Run, axis only stores a held value,
 * while key, click and wait advance frames; for example, "wait 0.5" runs round(0.5 × 60) = 30
 * frames. The show command prints the active scene tree.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does Unity's part. It loads scene 0 and reads typed commands, one a line, as the keyboard and the UI.
public static class Program
{
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        // With the invariant culture, Show prints floats such as the time scale and volume with a
        // dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Frame(FrameTime);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        float number = 0f;
        bool numbered = words.Length == 2 || words.Length == 3 && command == "click";
        // Short-circuiting stops an empty line from indexing words. An empty line has a null
        // command and falls through every branch silently. "click Menu.Play" fails to parse here
        // but is still accepted by the click branch.
        numbered = numbered && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // No frame runs, and the clamped value stays in place for every later frame; "axis 2"
        // stores 1.
        if (command == "axis" && numbered)
            Input.axes["Horizontal"] = Math.Clamp(number, -1f, 1f);
        else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
        {
            // Enum.IsDefined rejects numeric text such as "7", which Enum.TryParse alone would
            // accept.
            Input.keysDown.Add(key);
            PlayerLoop.Frame(FrameTime);
        }
        else if (command == "wait" && numbered)
            for (int frame = 0; frame < Math.Round(number / FrameTime); frame++) PlayerLoop.Frame(FrameTime);
        else if (command == "click" && (words.Length == 2 || numbered))
            Click(words[1], words.Length == 3 ? new object[] { number } : new object[0]);
        else if (command == "show" && words.Length == 1)
            Show();
        else if (command != null)
            Console.WriteLine("Unknown command: " + line.Trim());
    }

    // What a UI button (or a slider, with its value) wired to Script.Method does, then the frame it happens in.
    static void Click(string target, object[] arguments)
    {
        string[] names = target.Split('.');
        // Only scripts that are live and enabled are searched, and the first one whose short type
        // name matches wins.
        MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == names[0]);
        // The argument types choose the overload: a click with a value needs a method taking one
        // float, and a click without one needs a parameterless method.
        MethodInfo method = names.Length != 2 ? null : script?.GetType().GetMethod(names[1], arguments.Select(a => a.GetType()).ToArray());
        if (script == null) Console.WriteLine("No script " + names[0] + " in scene " + SceneManager.GetActiveScene().name);
        else if (method == null) Console.WriteLine("No method " + target + " taking " + arguments.Length + " value(s)");
        else
        {
            method.Invoke(script, arguments);
            PlayerLoop.Frame(FrameTime);
        }
    }

    // What a player sees: the scene, then each active object with its position, facing and what it shows.
    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("Scene " + scene.buildIndex + " " + scene.name + ", time scale " + Time.timeScale);
        foreach (GameObject root in scene.GetRootGameObjects()) Show(root.transform, "  ");
    }

    static void Show(Transform transform, string indent)
    {
        GameObject shown = transform.gameObject;
        // Returning here also hides the whole subtree under an inactive object.
        if (!shown.activeSelf) return;
        // A negative local x scale counts as facing left; the position printed is the world
        // position.
        string line = indent + shown.name + " " + transform.position + (transform.localScale.x < 0 ? " facing left" : " facing right");
        var text = shown.GetComponent<TextMeshProUGUI>();
        if (text != null) line += " text \"" + text.text + "\" " + text.color + " size " + text.fontSize;
        var audio = shown.GetComponent<AudioSource>();
        if (audio != null) line += " volume " + audio.volume;
        var slider = shown.GetComponent<Slider>();
        if (slider != null) line += " slider " + slider.value;
        var animator = shown.GetComponent<Animator>();
        if (animator != null) line += " animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value));
        var sprite = shown.GetComponent<SpriteRenderer>();
        if (sprite != null) line += " texture offset " + sprite.material.mainTextureOffset;
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }
}
