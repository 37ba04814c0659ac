// Stand-in for the Unity engine: vectors, time, randomness, logging, files, JSON and input, with
// only the members that the app's scripts call and what the start sets.
using System;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index] => index == 0 ? x : index == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public static class Time
    {
        public static float deltaTime => PlayerLoop.step;
    }

    public static class Random
    {
        // A fixed seed, so that a run repeats.
        private static readonly System.Random generator = new System.Random(1);

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>Between the two bounds, given in either order.</summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>Reads a file:// address at once; a missing file is an error and an empty text.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            string path = new Uri(url).LocalPath;
            bool found = File.Exists(path);
            text = found ? File.ReadAllText(path) : string.Empty;
            error = found ? null : "Cannot open " + path;
        }

        public bool isDone => true;
        public string text { get; }
        public string error { get; }

        public void Dispose() { }
    }

    /// <summary>The touch screen, as the mouse; the start presses, moves and releases it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        private static bool held;
        private static int pressedFrame = -1;
        private static int releasedFrame = -1;

        /// <summary>Presses or releases the button from the next frame on.</summary>
        public static void SetMouseButton(bool down)
        {
            if (down == held) return;
            held = down;
            if (down) pressedFrame = PlayerLoop.frameCount + 1;
            else releasedFrame = PlayerLoop.frameCount + 1;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && pressedFrame == PlayerLoop.frameCount;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && releasedFrame == PlayerLoop.frameCount;
    }
}
