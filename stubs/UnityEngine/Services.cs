/*
 * Stand-in for Unity's static services: Time, Screen, Input (touches), Application, PlayerPrefs,
 * Random and SceneManager, written from what the game's scripts call. Not Unity's code. The host
 * feeds touches, names the PlayerPrefs file and may seed Random so that a run repeats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; internal set; }

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here that nothing updates; in Unity they are read-only and report the real
        /// window or display size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        class Finger { public int id; public Vector2 position; public bool fresh, moved, lifted, ended; }

        static readonly List<Finger> fingers = new List<Finger>();
        static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>Puts a finger down at a pixel position, or moves it there.</summary>
        public static void SetTouch(int fingerId, float x, float y)
        {
            Finger f = fingers.Find(t => t.id == fingerId && !t.lifted);
            if (f == null) fingers.Add(new Finger { id = fingerId, position = new Vector2(x, y), fresh = true });
            else if (f.position.x != x || f.position.y != y) { f.position = new Vector2(x, y); f.moved = true; }
        }

        public static void Lift(int fingerId)
        {
            Finger f = fingers.Find(t => t.id == fingerId && !t.lifted);
            if (f != null) f.lifted = true;
        }

        internal static void Clear() { fingers.Clear(); touches.Clear(); }

        // A new finger shows Began for one frame; a lifted one shows Ended for one frame, then goes.
        internal static void BeginFrame()
        {
            touches.Clear();
            foreach (Finger f in fingers)
            {
                TouchPhase phase = f.fresh ? TouchPhase.Began : f.lifted ? TouchPhase.Ended : f.moved ? TouchPhase.Moved : TouchPhase.Stationary;
                f.ended = phase == TouchPhase.Ended;
                f.fresh = f.moved = false;
                touches.Add(new Touch { fingerId = f.id, position = f.position, phase = phase });
            }
        }

        internal static void EndFrame()
        {
            fingers.RemoveAll(f => f.ended);
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// Only logs the address in this stub; Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log("[Application] OpenURL " + url); }

        public static void LoadLevel(int index) { Engine.RequestScene(index); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        // The maximum is excluded; an empty range gives the minimum.
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        /// <summary>
        /// Max is never returned here because NextDouble stays below 1, while Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>The file that Save writes and that is read back when it is named.</summary>
        public static string FilePath
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (file == null || !File.Exists(file)) return;
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split(new[] { '\t' }, 3);
                    if (parts.Length < 3) continue;
                    if (parts[0] == "i") values[parts[1]] = int.Parse(parts[2]);
                    else values[parts[1]] = JsonSerializer.Deserialize<string>(parts[2]);
                }
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void Save()
        {
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add(kv.Value is int ? "i\t" + kv.Key + "\t" + kv.Value : "s\t" + kv.Key + "\t" + JsonSerializer.Serialize((string)kv.Value));
            File.WriteAllLines(file, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.EventSystems
{
}
