// Stand-in for Unity's physics, camera, audio, animation, sprite, UI, TextMeshPro and video components,
// written from what this game's scripts call; it is not Unity. They hold their values for the host to read.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box: size and offset are mirrored and scaled by the object's scale.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) => gameObject = other;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        // A sound is heard at the end of the frame, unless its source's object is destroyed in that frame.
        public void PlayOneShot(AudioClip clip) => PlayerLoop.sounds.Add((gameObject, Line(clip, volume)));

        // Plays from an object of its own, so no caller's destroy cuts it off.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) =>
            PlayerLoop.sounds.Add((null, Line(clip, volume)));

        private static string Line(AudioClip clip, float volume) =>
            "Sound " + clip.name + ", volume " + volume.ToString(CultureInfo.InvariantCulture);
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>(); // a trigger stays set

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class SpriteRenderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f);
        public float fontSize = 36f;
    }
}

namespace UnityEngine.Video
{
    // Plays from the first frame, in game time, for its length in seconds; then raises loopPointReached.
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public bool isLooping;
        /// <summary>
        /// Here the host sets length; in Unity it is read-only and comes from the clip.
        /// </summary>
        public double length;
        public double time;

        private void Update()
        {
            if (time >= length) return;
            time += Time.deltaTime;
            if (time < length) return;
            loopPointReached?.Invoke(this);
            if (isLooping) time = 0;
        }
    }
}
