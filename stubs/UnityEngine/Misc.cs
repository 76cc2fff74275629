// Stand-in for the Unity engine: time, input, files and resources, sound, animation, camera and sprites. It draws nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, so 50 frames make one second; Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float fixedDeltaTime => 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
        static GameObject lastMouse;

        // the host: the object the mouse is held on (null: none)
        public static GameObject mouseObject;

        // the host: the keys held from now on, by Unity's names
        public static void Hold(params string[] keys)
        {
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);
        public static bool GetMouseButton(int button) => button == 0 && mouseObject != null;
        public static bool anyKey => held.Count > 0 || mouseObject != null;
        public static bool touchSupported => false;
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];

        internal static void Mouse()
        {
            var go = mouseObject;
            if (go == null || !go.activeInHierarchy || !go.components.Exists(c => c is Collider2D b && b.enabled))
            {
                return;
            }
            if (go != lastMouse)
            {
                go.SendMessage("OnMouseDown");
            }
            go.SendMessage("OnMouseDrag");
        }

        internal static void EndFrame()
        {
            last = held;
            lastMouse = mouseObject;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        /// <summary>
        /// A settable field, so hosts can redirect saves; in Unity this is a read-only property.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Dino");

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // Reads a .txt or .wav file beside the program rather than from built assets, and
            // clips carry no audio data.
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (typeof(T) == typeof(TextAsset) ? ".txt" : ".wav"));
            if (!File.Exists(file))
            {
                return null;
            }
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : new AudioClip();
            asset.name = path;
            return asset as T;
        }
    }

    public class AudioSource : Behaviour
    {
        internal static readonly List<AudioSource> playing = new List<AudioSource>();
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        int until;

        public bool isPlaying => playing.Contains(this);

        public void Play()
        {
            if (clip != null)
            {
                playing.Remove(this);
                playing.Add(this);
                // With until one frame ahead, a non-looping sound drops out of playing after about
                // a frame, not after the clip's length as in Unity.
                until = Engine.frameCount + 1;
                Engine.played.Add(clip.name);
            }
        }

        public void Stop()
        {
            playing.Remove(this);
        }

        internal static void EndFrame()
        {
            playing.RemoveAll(s => !s.loop && s.until <= Engine.frameCount);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Only stores parameters; no states or transitions run, unlike Unity.
        /// </summary>
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;

        internal override Component CopyTo(GameObject go)
        {
            var c = (Animator)base.CopyTo(go);
            c.parameters = new Dictionary<string, object>(parameters);
            return c;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class SpriteRenderer : Component
    {
        public string sortingLayerName = "Default";
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }
}
