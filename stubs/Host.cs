// HOST SIDE of the engine stand-in (not Unity): the engine's own part that the example and the tests
// play by hand. It opens a scene, adds components with their Inspector values, feeds input and
// steps frames; the objects found in a scene are kept here. Triggers are sent with
// GameObject.SendMessage, as in Unity; no physics computes overlaps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float DeltaTime = 0.02f;

        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly HashSet<string> Buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static readonly HashSet<int> MouseButtons = new HashSet<int>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static HashSet<string> buttonsDown = new HashSet<string>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<string> lastButtons = new HashSet<string>();
        static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        internal static double time;

        public static string OpenScene => SceneManager.active;
        public static bool HasQuit { get; internal set; }

        // An empty scene, opened from the game's scenes in build order; input and time start anew.
        public static void NewScene(string open, params string[] buildOrder)
        {
            foreach (GameObject obj in objects.ToList()) obj.Remove();
            destroyQueue.Clear();
            Keys.Clear(); Buttons.Clear(); Axes.Clear(); MouseButtons.Clear();
            buttonsDown.Clear(); keysDown.Clear(); lastButtons.Clear(); lastKeys.Clear();
            time = 0; HasQuit = false;
            SceneManager.buildOrder = buildOrder;
            SceneManager.active = open;
        }

        // Adds a component with its Inspector values (field name, value, ...), then wakes it.
        public static T Add<T>(GameObject obj, params object[] inspector) where T : Component, new()
        {
            var component = new T { gameObject = obj };
            obj.components.Add(component);
            for (int i = 0; i < inspector.Length; i += 2)
                Set(component, (string)inspector[i], inspector[i + 1]);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        // Sets a public or [SerializeField] private field; an enum may be given by its name.
        public static void Set(object target, string field, object value)
        {
            FieldInfo info = Field(target, field);
            info.SetValue(target, info.FieldType.IsEnum && value is string name ? Enum.Parse(info.FieldType, name) : value);
        }

        public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);

        static FieldInfo Field(object target, string field) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?? throw new ArgumentException("no field " + field + " on " + target.GetType().Name);

        public static void Run(float seconds) => Step((int)Math.Round(seconds / DeltaTime));

        // Each frame: Start for new scripts, FixedUpdate, Update, due invokes, coroutines, OnGUI.
        public static void Step(int frames = 1)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                Time.deltaTime = DeltaTime;
                time += DeltaTime;
                buttonsDown = new HashSet<string>(Buttons.Except(lastButtons));
                keysDown = new HashSet<KeyCode>(Keys.Except(lastKeys));
                bool keyWentDown = keysDown.Any(k => k < KeyCode.JoystickButton0);

                foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
                {
                    script.started = true;
                    script.Call("Start");
                }
                foreach (MonoBehaviour script in Scripts()) script.Call("FixedUpdate");
                foreach (MonoBehaviour script in Scripts()) script.Call("Update");
                foreach (MonoBehaviour script in Scripts()) script.RunInvokes();
                foreach (MonoBehaviour script in Scripts()) script.ResumeCoroutines();
                Event.current = new Event { type = keyWentDown ? EventType.KeyDown : EventType.Repaint };
                foreach (MonoBehaviour script in Scripts()) script.Call("OnGUI");

                foreach (var due in destroyQueue.Where(d => d.due <= time + 1e-6).ToList())
                {
                    destroyQueue.Remove(due);
                    ((GameObject)due.obj).Remove();
                }
                lastButtons = new HashSet<string>(Buttons);
                lastKeys = new HashSet<KeyCode>(Keys);
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    public partial class Rigidbody
    {
        // All the force and torque that the scripts have added, in the body's own axes.
        public Vector3 addedForce, addedTorque;
    }
}
