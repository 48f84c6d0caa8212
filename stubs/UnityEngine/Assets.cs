// Stand-in for Unity's art and sound assets and their components: Resources, Sprite, AudioClip, AudioSource,
// Shader, Material, Animator and Camera. Nothing is drawn or heard; audio prints what starts and stops.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>There are no asset files: Load gives a blank placeholder named by the path, the same one for each path.</summary>
    public static class Resources
    {
        private static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        /// <summary>A blank T (Sprite, AudioClip, or any Object with a parameterless constructor), or null if T can't be made.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue((typeof(T), path), out Object asset))
            {
                ConstructorInfo ctor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (ctor == null || typeof(T).IsAbstract || typeof(Component).IsAssignableFrom(typeof(T)))
                {
                    return null;
                }
                asset = (Object)ctor.Invoke(null);
                asset.name = path;
                loaded[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }

        internal static void Clear() => loaded.Clear();
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture?.name };
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; placeholders are 0 long, so a non-looping sound stops playing once time moves on.</summary>
        public float length => 0f;
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying => playing && (loop || Time.time <= startTime + (clip == null ? 0f : clip.length));

        private string ClipName => clip == null ? "(no clip)" : clip.name;

        public void Play()
        {
            playing = true;
            startTime = Time.time;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[audio] play {0} (loop {1}, volume {2})", ClipName, loop, volume));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("[audio] stop " + ClipName);
            }
            playing = false;
        }
    }

    public class Shader : Object
    {
        private Shader()
        {
        }

        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            name = shader?.name;
        }
    }

    /// <summary>Plays nothing: there is no renderer.</summary>
    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
        }
    }

    public class Camera : Behaviour
    {
        private static Camera mainCamera;

        /// <summary>A GameObject "Main Camera" (tag MainCamera) with a Camera, made on first use.</summary>
        public static Camera main
        {
            get
            {
                if (mainCamera == null || mainCamera.destroyed)
                {
                    mainCamera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        internal static void ResetMain() => mainCamera = null;
    }
}
