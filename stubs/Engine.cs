// Stand-in for the Unity player's loop and scene loading: the engine's calls into the scripts
// (Awake, OnEnable, Start, Update, coroutines, Invoke, LateUpdate), keys, and the build's scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly string[] buildScenes = { "MainMenu", "GP" };
        /// <summary>What makes each scene's objects, as its scene file would.</summary>
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysPending = new HashSet<KeyCode>();
        internal static string activeScene, pendingScene;
        internal static bool quit;
        static bool loading;
        static int frame;
        static double time;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal string invoke;
            internal bool endOfFrame;
            internal int frame;
            internal double at;
        }

        /// <summary>Replaces every object by those the scene's builder makes, then wakes them.</summary>
        internal static void Load(string scene)
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            activeScene = scene;
            pendingScene = null;
            loading = true;
            builders[scene]();
            loading = false;
            Refresh();
        }

        /// <summary>Awake (once) then OnEnable on each behaviour that has become active.</summary>
        internal static void Refresh()
        {
            if (loading)
                return;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                bool active = b.gameObject.activeInHierarchy;
                if (b.enabledNow == active)
                    continue;
                b.enabledNow = active;
                // A behaviour that becomes inactive only has its flag cleared, so this stub never
                // calls OnDisable, unlike Unity, which calls OnDisable when an object is
                // deactivated.
                if (!active)
                    continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                Call(b, "OnEnable");
            }
        }

        /// <summary>
        /// This stub removes the object and its descendants from the scene at once, unlike Unity's
        /// Object.Destroy, which delays the actual destruction until after the current Update loop.
        /// </summary>
        internal static void Destroy(GameObject go)
        {
            foreach (GameObject o in objects.Where(o => o == go || IsChildOf(o, go)).ToArray())
            {
                o.destroyed = true;
                objects.Remove(o);
                behaviours.RemoveAll(b => b.gameObject == o);
            }
        }

        static bool IsChildOf(GameObject o, GameObject ancestor)
        {
            for (Transform t = o.transform.parent; t != null; t = t.parent)
                if (t.gameObject == ancestor)
                    return true;
            return false;
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>One frame: Start where due, Update, due coroutines and Invokes, LateUpdate, end of frame.</summary>
        internal static void Frame(float seconds)
        {
            frame++;
            keysDown = keysPending;
            keysPending = new HashSet<KeyCode>();
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Each("Start");
            Each("Update");
            Resume(false);
            Each("LateUpdate");
            Resume(true);
            keysDown.Clear();
            if (pendingScene != null)
                Load(pendingScene);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.gameObject.activeInHierarchy)
                    continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                if (message != "Start")
                    Call(b, message);
            }
        }

        internal static void Schedule(Routine r, float seconds)
        {
            r.frame = frame;
            r.at = time + seconds;
            routines.Add(r);
        }

        internal static void Step(Routine r)
        {
            if (r.invoke != null)
            {
                Call(r.owner, r.invoke);
                return;
            }
            try
            {
                if (!r.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            r.endOfFrame = r.routine.Current is WaitForEndOfFrame;
            Schedule(r, r.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>Resumes what is due; a routine whose object is no longer active is dropped.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.endOfFrame != endOfFrame || (!endOfFrame && (r.frame >= frame || time < r.at)) || !routines.Remove(r))
                    continue;
                if (r.owner.gameObject.activeInHierarchy)
                    Step(r);
            }
        }
    }
}
