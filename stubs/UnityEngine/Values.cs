// Stand-in for the Unity engine (not Unity itself): vectors, random numbers, time, input, saved
// preferences and the services that only print what the player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>Approximate, as Unity's: closer than 1e-5.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && x == v.x && y == v.y && z == v.z;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }
    }

    public struct Quaternion
    {
        internal float z;

        public static Quaternion identity
        {
            // Unlike Unity, whose identity quaternion has w equal to 1, this stub returns the
            // default value, and the struct has no w field.
            get { return default; }
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>Time and deltaTime are scaled by timeScale.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool escape, mouseUp;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && escape;
        }

        public static bool GetMouseButtonUp(int button)
        {
            // Only the left button, 0, can report a release here, while Unity also reports buttons
            // 1 and 2.
            return button == 0 && mouseUp;
        }
    }

    /// <summary>Integer preferences, kept in a file that Save writes.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.LastIndexOf('=');
                if (split > 0)
                    values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped in this stub, while Unity keeps it in a header field for the
        /// Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Unity opens the address in the browser, but this stub only prints it.
            Console.WriteLine("open url: " + url);
        }

        /// <summary>Also ends the host's run.</summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.HasQuit = true;
        }
    }

    /// <summary>The Android side is not here: it prints the class and its arguments.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            Console.WriteLine($"android: {className}({string.Join(", ", args)})");
        }
    }
}
