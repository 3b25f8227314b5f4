// Stand-in for the Unity engine's small types and services that this project calls: Time, Debug,
// Color, vectors, Random, Mathf, layers, keys, textures, materials, audio, Screen, Application.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds only the members this project calls, with values in plain fields or fixed.
    /// Time.deltaTime is a field the caller sets each frame, where Unity's is read-only and set by
    /// the engine.
    /// </summary>
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(builtIn, layerName);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
    }

    public enum FontStyle
    {
        Normal,
        Bold,
    }

    /// <summary>Named by a delegate type only; nothing here downloads.</summary>
    public class WWW
    {
    }

    public class AnimationCurve
    {
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Holds the clip it plays; there is no sound device here, so playing is a state.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        /// <summary>
        /// This stays true after Play until Stop, whatever the clip's length, where Unity's turns
        /// false once the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A phone held upright.</summary>
    public static class Screen
    {
        /// <summary>
        /// The size is fixed, where Unity reports the real screen.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Application
    {
        /// <summary>The folder named by BLOCKGAME_DATA, else .blockgame under the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("BLOCKGAME_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".blockgame");
                }
                return path;
            }
        }
    }
}

namespace UnityEngine.Events
{
}

namespace UnityEngine.EventSystems
{
}
