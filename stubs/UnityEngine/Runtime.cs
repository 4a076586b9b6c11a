// Stand-in for Unity: application paths, screen, time, mouse, random numbers, logging,
// PlayerPrefs kept in a plain file, and images that are read for their size only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string streamingAssetsPath { get; set; } = "StreamingAssets";
        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "QuizGame");
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Only records the request for tests to read, whereas Unity's Application.Quit closes the
        /// running player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 here, whereas Unity reports the current width of the screen or window.
        /// </summary>
        public static int width => 1920;
    }

    public static class Time
    {
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// NextDouble never gives 1, so value here lies in [0, 1) and the float Range below never
        /// reaches max, while Unity includes both ends.
        /// </summary>
        public static float value => (float)random.NextDouble();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        // The top is left out, as in Unity's int version.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json under Application.persistentDataPath, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        }

        private static Store store;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Store Load()
        {
            if (loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
            }
            return store;
        }

        private static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Load().ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load().ints[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Load().floats.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Load().floats[key] = value;
            Save();
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is ignored and not stored here, unlike Unity, which keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public static class ImageConversion
    {
        private static readonly byte[] pngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>
        /// Reads the size from a PNG's header; nothing is drawn. Any other data fails and loads
        /// nothing.
        /// </summary>
        public static bool LoadImage(this Texture2D texture, byte[] data)
        {
            if (data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(pngSignature) || System.Text.Encoding.ASCII.GetString(data, 12, 4) != "IHDR")
            {
                return false;
            }
            texture.width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            texture.height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }
}
