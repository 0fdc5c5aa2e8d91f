// Stand-in for the Unity engine: the host's side of it. The host registers a builder for each
// scene, runs the frame loop with a fixed step and hands in the user's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static bool building;
        internal static string sceneToLoad;

        // Set by Application.Quit; the host's loop ends on it.
        public static bool quit;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        // A clean scene for a new run: no objects, nothing pending, time at normal speed.
        public static void Reset()
        {
            GameObject.scene.Clear();
            behaviours.Clear();
            destroys.Clear();
            routines.Clear();
            sceneToLoad = null;
            quit = false;
            Time.timeScale = 1;
            Input.pressed = Input.down = -1;
        }

        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Input.down = Input.pressed;
            Input.pressed = -1;
            List<Routine> due = routines.ToList();
            List<MonoBehaviour> live = behaviours.ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started && IsLive(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.started && IsLive(b)))
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in due.Where(r => routines.Contains(r)))
            {
                routine.wait -= Time.deltaTime;
                if (!IsLive(routine.owner))
                {
                    routines.Remove(routine);
                }
                else if (routine.wait <= 0)
                {
                    Step(routine);
                }
            }
            foreach (GameObject go in GameObject.scene.Where(g => g.activeInHierarchy).ToList())
            {
                go.GetComponent<Animation>()?.Advance(Time.deltaTime);
            }
            foreach (GameObject go in destroys.Keys.ToList())
            {
                destroys[go] -= Time.deltaTime;
                if (destroys[go] <= 0)
                {
                    destroys.Remove(go);
                    Remove(go);
                }
            }
            if (sceneToLoad != null)
            {
                LoadPending();
            }
        }

        static void LoadPending()
        {
            string scene = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in GameObject.scene.ToList())
            {
                Transform root = go.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                if (!root.gameObject.kept)
                {
                    Remove(go);
                }
            }
            Debug.Log("LoadScene " + scene);
            building = true;
            builders[scene]();
            building = false;
            Wake();
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviours.Contains(behaviour) && behaviour.gameObject.activeInHierarchy;
        }

        // A destroyed object leaves the scene with its children.
        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            go.transform.parent?.children.Remove(go.transform);
            GameObject.scene.Remove(go);
            behaviours.RemoveAll(b => b.gameObject == go);
        }

        // Awake runs once, when a component first finds its object active; a scene's objects wake
        // after its builder has set all their fields.
        internal static void Wake()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToList())
            {
                if (!building && !behaviour.awake && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awake = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield: null waits one frame, WaitForSeconds its scaled time.
        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds seconds = routine.steps.Current as WaitForSeconds;
            routine.wait = seconds == null ? 0 : seconds.seconds;
        }

        // Finds a lifecycle or message method by name, private ones and those of base classes too.
        internal static void Call(object target, string methodName, object value = null)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, flags);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }
}
