// STAND-IN for the Unity engine (not Unity): the value types and static services that the scripts
// in src/ call, with only the members they use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    // Kept as Euler angles: the scripts turn about the up axis only.
    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion identity => default;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };

        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);

        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Physics
    {
        // The only thing to hit is the ground plane y = 0.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            float distance = origin.y / -direction.y;
            return direction.y < 0 && distance >= 0 && distance <= maxDistance;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, which reports the current window size.
        /// </summary>
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>
        /// Never an editor value, and any system other than Windows or macOS counts as Linux; Unity
        /// reports the editor platforms when run in the editor.
        /// </summary>
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Only sets Host.HasQuit; Unity closes the player.
        /// </summary>
        public static void Quit() => Host.HasQuit = true;
    }

    public enum EventType { Repaint, KeyDown }

    public class Event
    {
        public EventType type;

        public static Event current { get; internal set; } = new Event();
    }

    // Keyboard keys before JoystickButton0; the joystick buttons raise no GUI key event.
    public enum KeyCode
    {
        None, A, D, E, I, J, K, L, O, Q, S, U, W, Return, Delete, PageDown,
        UpArrow, DownArrow, RightArrow, LeftArrow, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
        JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
    }

    // Reads what the host feeds through Host.Keys, Host.Buttons, Host.Axes and Host.MouseButtons.
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.Keys.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);

        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out float value) ? value : 0f;

        /// <summary>
        /// Same as GetAxis: neither smooths, unlike Unity, where GetAxis smooths keyboard input and
        /// GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static bool GetButton(string buttonName) => Host.Buttons.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => Host.buttonsDown.Contains(buttonName);

        public static bool GetMouseButton(int button) => Host.MouseButtons.Contains(button);
    }

    // Kept for the run only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;

        public static void SetFloat(string key, float value) => prefs[key] = value;

        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;

        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void DeleteAll() => prefs.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // No scene files exist: loading a scene only makes it the active one.
    public static class SceneManager
    {
        internal static string[] buildOrder = new string[0];
        internal static string active;

        /// <summary>
        /// Takes effect at once and accepts any name, which then has buildIndex -1; Unity loads the
        /// scene in the next frame and logs an error for a name not in the build.
        /// </summary>
        public static void LoadScene(string sceneName) => active = sceneName;

        public static Scene GetActiveScene() => new Scene { buildIndex = Array.IndexOf(buildOrder, active) };
    }
}

// Two scripts name this namespace and use none of its types.
namespace UnityEngine.UI
{
    internal static class Nothing { }
}
