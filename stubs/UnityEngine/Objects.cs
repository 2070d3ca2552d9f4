// Stand-in for the Unity engine's objects, components and scene, with no rendering and no physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Copies a GameObject with copies of its components into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.components.Clear();
            // Each component is a field-for-field copy, private and reference fields included, and
            // no children are copied, unlike Unity, which copies the whole hierarchy and only
            // serialized values; an original that is not a GameObject throws at the cast above.
            foreach (var c in source.components)
                copy.Add((Component)c.MemberwiseClone());
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
                b.started = false;
            // No Awake is ever called, unlike Unity, whose AddComponent runs Awake before
            // OnEnable.
            if (activeSelf && c is MonoBehaviour)
                Engine.Call(c, "OnEnable");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            // Deactivating calls no OnDisable, unlike Unity.
            if (value)
                foreach (var c in components.OfType<MonoBehaviour>().ToList())
                    Engine.Call(c, "OnEnable");
        }

        /// <summary>Calls the method on each component of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (activeSelf)
                foreach (var c in components.ToList())
                    received |= Engine.Call(c, methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.activeSelf && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public static class Application
    {
        public static string loadedLevelName;

        /// <summary>Unloads every object of the scene with its invokes and coroutines; the host builds the next one.</summary>
        public static void LoadLevel(string name)
        {
            Engine.scene.ForEach(g => g.inScene = false);
            Engine.scene.Clear();
            Engine.invokes.Clear();
            Engine.routines.Clear();
            loadedLevelName = name;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
