// STAND-IN for the Unity engine (not Unity): the objects and components that the scripts in src/
// call, with only the members they use. The frame loop and the rest of the host's part are in
// Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a script adds no required component, unlike Unity, which
        /// adds it at once.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object compares equal to null.
        internal virtual bool alive => !destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a whole GameObject can be copied here; passing a component throws
            // InvalidCastException, while Unity copies the component's object.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The scripts destroy whole objects only.
        public static void Destroy(Object obj, float t) => Host.destroyQueue.Add((obj, Host.time + t));

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => Host.Add<T>(this);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        // Calls the named method on every script of this object, as Unity's SendMessage does.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                // A memberwise copy, so fields that point at the original's objects still point
                // there, unlike Unity, which points references within the copied object at the
                // copy.
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                (clone as MonoBehaviour)?.Call("Awake");
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            // No OnDestroy is called on the scripts, unlike Unity.
            destroyed = true;
            Host.objects.Remove(this);
            foreach (Transform child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Invocation> invokes = new List<Invocation>();
        internal List<IEnumerator> coroutines = new List<IEnumerator>();

        internal class Invocation
        {
            public string methodName;
            public double due;
            public float rate;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add(new Invocation { methodName = methodName, due = Host.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.methodName == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        // Messages are found by name, private or public, as the engine finds them.
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(this, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal void RunInvokes()
        {
            foreach (Invocation invocation in invokes.Where(i => i.due <= Host.time + 1e-6).ToList())
            {
                if (!invokes.Contains(invocation)) continue;
                if (invocation.rate < 0) invokes.Remove(invocation);
                else invocation.due += invocation.rate;
                Call(invocation.methodName);
            }
        }

        internal void ResumeCoroutines()
        {
            // What a coroutine yields is ignored and it resumes every frame, so a yielded wait
            // lasts one frame, unlike Unity.
            foreach (IEnumerator routine in coroutines.ToList())
                if (!routine.MoveNext()) coroutines.Remove(routine);
        }

        internal override Component Clone()
        {
            var clone = (MonoBehaviour)base.Clone();
            clone.started = false;
            clone.invokes = new List<Invocation>();
            clone.coroutines = new List<IEnumerator>();
            return clone;
        }
    }

    // Turning is about the up axis only, so a rotation is kept as Euler angles; a child's position
    // follows its parent's.
    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Only the parent's position is added; its rotation and scale are not applied, unlike
            // Unity.
            get => parent == null ? localPosition : Offset(parent.position, localPosition, 1);
            set => localPosition = parent == null ? value : Offset(value, parent.position, -1);
        }

        public Vector3 eulerAngles =>
            new Vector3(Repeat360(rotation.euler.x), Repeat360(rotation.euler.y), Repeat360(rotation.euler.z));

        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(
            rotation.euler.x + eulers.x, rotation.euler.y + eulers.y, rotation.euler.z + eulers.z);

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            Vector3 kept = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = kept;
        }

        static Vector3 Offset(Vector3 a, Vector3 b, float sign) => new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);

        static float Repeat360(float angle) => ((angle % 360f) + 360f) % 360f;
    }

    // No simulation: what the scripts add shows in the body's state (Host.cs).
    public partial class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddRelativeForce(Vector3 force) => addedForce = new Vector3(addedForce.x + force.x, addedForce.y + force.y, addedForce.z + force.z);

        public void AddRelativeTorque(float x, float y, float z) => addedTorque = new Vector3(addedTorque.x + x, addedTorque.y + y, addedTorque.z + z);
    }

    public class Collider : Component { }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class AudioClip : Object { }

    // No device: nothing is heard; Play and Stop only set isPlaying.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>
        /// The body is empty: nothing plays, unlike Unity, which plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
