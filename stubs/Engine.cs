// Stand-in for Unity's player: the frame loop, time, the console log, and typed input in place of a keyboard and mouse
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public static class Engine
    {
        const int framesPerLine = 60;

        // Unloads the previous scene's objects and input
        public static void NewScene ()
        {
            GameObject.all.Clear();
            InputAction.enabled.Clear();
        }

        // Calls Start once before a behaviour's first Update, then Update, on every active object
        public static void Frame ()
        {
            Time.frameCount++;
            // A fixed sixtieth of a second per frame, unlike Unity, where it follows the real
            // frame time.
            Time.time += 1f / framesPerLine;
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    // Only the object's own flag counts, so children of inactive parents still
                    // update, unlike Unity.
                    if (gameObject.activeSelf && !gameObject.destroyed)
                    {
                        if (!behaviour.started)
                        {
                            behaviour.started = true;
                            behaviour.Call("Start");
                        }
                        behaviour.Call("Update");
                    }
                }
            }
        }

        // One typed line: an action's name with or without a value, Mouse x y, or nothing; then a second passes
        public static bool Type (string line)
        {
            if (line == null || line.Trim() == "quit")
            {
                return false;
            }
            Transform camera = Camera.main.transform;
            Vector3 position = camera.position;
            float size = Camera.main.orthographicSize;

            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Guard(() =>
            {
                float[] values = words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                if (words.Length == 3 && words[0] == "Mouse")
                {
                    Mouse.current.position.value = new Vector2(values[0], values[1]);
                }
                else if (words.Length > 0)
                {
                    InputAction.Type(words[0], values);
                }
            });
            for (int i = 0; i < framesPerLine; i++)
            {
                Frame();
            }

            // No screen: where the camera moved or zoomed, say where it looks
            if (!camera.position.Equals(position) || Camera.main.orthographicSize != size)
            {
                Console.WriteLine(FormattableString.Invariant($"Camera at ({camera.position.x:0.##}, {camera.position.y:0.##}, {camera.position.z:0.##}), size {Camera.main.orthographicSize:0.##}"));
            }
            return true;
        }

        // The first frame runs before any input, as in Unity
        public static void Run (TextReader input)
        {
            Frame();
            while (Type(input.ReadLine()))
            {
            }
        }

        // An exception in a script is written to the console and the game goes on, as in Unity
        internal static void Guard (Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log (object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool runInBackground;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here; in Unity these follow the window.
        /// </summary>
        public const int width = 1280;
        public const int height = 720;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range (int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Clamp (float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Ceil (float value) => MathF.Ceiling(value);
        public static float Abs (float value) => Math.Abs(value);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2 (float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        /// <summary>
        /// Exact comparison here; Unity's == treats nearly equal vectors as equal.
        /// </summary>
        public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}
