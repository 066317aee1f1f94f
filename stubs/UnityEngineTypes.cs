// Stand-in for the rest of the Unity engine that the game's scripts call: values, time, input, the
// camera, scenes, prefs, and sound, particles and renderers as plain state (nothing is played or drawn).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return a + b * -1;
        }

        public static Vector3 operator *(Vector3 a, float k)
        {
            return new Vector3(a.x * k, a.y * k, a.z * k);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// In this stub identity is the default all-zero quaternion, while Unity's identity is (0,
        /// 0, 0, 1).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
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
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length)
        {
            return t - (float)Math.Floor(t / length) * length;
        }
    }

    // A fixed step a frame.
    public static class Time
    {
        public static float time { get { return Engine.frame * Engine.step; } }
        public static float deltaTime { get { return Engine.step; } }
    }

    public enum KeyCode { None, Escape }

    // Set by the host.
    public static class Input
    {
        public static Vector3 mousePosition;
        private static KeyCode held;
        private static int pressedAt;

        // A key set here counts as pressed in the next frame, and held until it is set back.
        public static KeyCode heldKey
        {
            get { return held; }
            set
            {
                if (value != held)
                    pressedAt = Engine.frame + 1;
                held = value;
            }
        }

        public static bool GetKey(KeyCode key)
        {
            return key == heldKey;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == heldKey && Engine.frame == pressedAt;
        }
    }

    // Orthographic, on a screen of 1280 x 720 pixels that shows 6.4 world units from top to bottom.
    public class Camera : Component
    {
        private const float Width = 1280, Height = 720, UnitsPerPixel = 6.4f / Height;

        public static Camera main
        {
            get
            {
                // The camera is looked up by the object name Main Camera, while Unity's
                // Camera.main finds the first enabled camera tagged MainCamera.
                GameObject g = GameObject.Find("Main Camera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + new Vector3((p.x - Width / 2) * UnitsPerPixel, (p.y - Height / 2) * UnitsPerPixel, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x / UnitsPerPixel + Width / 2, d.y / UnitsPerPixel + Height / 2, d.z);
        }
    }

    public static class Application
    {
        /// <summary>
        /// This stub only prints the URL, while Unity opens it in the browser or store.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Opening " + url);
        }

        public static void Quit()
        {
            // Here quitting only prints and sets Engine.quit, while Unity closes the player.
            Console.WriteLine("The game quits");
            Engine.quit = true;
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }
    }

    // Kept for the run; an unknown key reads 0.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// The delay is ignored and isPlaying turns true at once, while Unity starts the sound
        /// after that many seconds.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class BoxCollider : Component
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // A load happens at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(int index)
        {
            Engine.loading = index;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene };
        }
    }
}
