// Stand-in for the Unity engine's UnityEngine namespace: only the members that src/ calls, kept in
// memory and driven by Engine (Engine.cs), which makes the engine's calls into the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed in this stub, and passing a component does nothing,
            // whereas Unity's Destroy removes that component from its object.
            if (obj is GameObject go)
                Engine.Destroy(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        /// <summary>Components of active objects only, in an array of the element type asked for.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Engine.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            Engine.Refresh();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method of that name, private ones too, on each behaviour of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// In this stub the position is a plain stored value that setting parent never moves, while
        /// in Unity it is the world position worked out through the parent chain.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        /// <summary>Runs the routine to its first yield at once; Engine resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, routine = routine });
        }

        /// <summary>Calls the method after that many scaled seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(new Engine.Routine { owner = this, invoke = methodName }, time);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }

        /// <summary>
        /// This stub compares the three components exactly, unlike Unity, where == treats vectors
        /// closer than a tiny tolerance as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public class Collider : Component { }

    public class AudioSource : Component
    {
        public bool mute;

        /// <summary>
        /// The body is empty, so this stub plays nothing, while Unity plays the clip once on this
        /// source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's seconds times timeScale, set by Engine.Frame.</summary>
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static int loadedLevel { get { return Array.IndexOf(Engine.buildScenes, Engine.activeScene); } }

        public static void LoadLevel(int index) { Engine.pendingScene = Engine.buildScenes[index]; }

        /// <summary>
        /// This stub only prints the address, and the tests read it back from that line, where
        /// Unity hands the address to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>A Java object reached through Android's JNI; here each call is printed.</summary>
    public class AndroidJavaObject
    {
        internal string name;

        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            name = className;
            Console.WriteLine("AndroidJavaObject: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("AndroidJavaObject: " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
            return Result<T>(name + "." + methodName);
        }

        /// <summary>A string answers with the qualified name; an object result is a new stand-in.</summary>
        internal static T Result<T>(string qualifiedName)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)qualifiedName;
            return (T)(object)new AndroidJavaObject { name = qualifiedName };
        }

        public override string ToString() { return name; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { name = className; }

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("AndroidJavaClass: " + name + "." + fieldName);
            return Result<T>(name + "." + fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Call<T>(methodName, args);
        }
    }
}
