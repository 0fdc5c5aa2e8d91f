// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside
// Unity. It holds only the members that the scripts call, plus the few that the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public class Object
    {
        public virtual string name { get; set; }

        // The only originals are blank placeholders, so a clone is a new blank object.
        public static Object Instantiate(Object original)
        {
            return new GameObject(original.name + "(Clone)");
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is accepted here, and a component throws on the cast, unlike
            // Unity, which also takes a component and removes just that component.
            Engine.destroys[(GameObject)obj] = t;
        }

        /// <summary>
        /// Only a GameObject is accepted here, unlike Unity, which also takes a component and keeps
        /// its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                Engine.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, unlike Unity, which sends them when
            // activation changes.
            activeSelf = value;
            Engine.Wake();
        }

        // Calls the method on every MonoBehaviour here that has it, with value where it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no behaviour has is ignored here, while Unity by default logs an
            // error for a message with no receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // Only an exact name is matched here; Unity also reads a name with slashes as a path
            // through the hierarchy.
            return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>()
        {
            T found = default;
            for (Transform t = transform; t != null && found == null; t = t.parent)
            {
                found = t.gameObject.GetComponent<T>();
            }
            return found;
        }
    }

    // Translation only: world position = parent's world position + local position.
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class AnimationEvent
    {
        public float time;
        public string stringParameter;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class Animation : Component
    {
        public AnimationClip clip;
        float time;
        bool playing;

        public void Play()
        {
            time = 0;
            playing = clip != null;
        }

        // Plays in scaled time; each event fires once when play passes its time.
        internal void Advance(float deltaTime)
        {
            if (!playing)
            {
                return;
            }
            AnimationClip played = clip;
            float from = time;
            time += deltaTime;
            float to = time;
            playing = to < played.length;
            foreach (AnimationEvent evt in played.events)
            {
                if (evt.time > from && evt.time <= to)
                {
                    gameObject.SendMessage(evt.functionName, evt.stringParameter);
                }
            }
        }
    }

    // There is no sound device: each call writes one log line that names the clip.
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Debug.Log("AudioSource.Play " + clip.name);
        public void Stop() => Debug.Log("AudioSource.Stop " + clip.name);
        public void PlayOneShot(AudioClip oneShot) => Debug.Log("AudioSource.PlayOneShot " + oneShot.name);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first active camera, with no tag check, unlike Unity, which gives the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.scene.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // One screen pixel is one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        /// <summary>
        /// A plain field the host sets, unlike Unity, where it is read-only.
        /// </summary>
        public static Vector3 mousePosition;
        internal static int pressed = -1, down = -1;

        public static bool GetMouseButtonDown(int button) => down == button;

        // The host's press; GetMouseButtonDown is true in the one frame after it.
        public static void Press(int button) => pressed = button;
    }

    // A box around its transform's position, set by the host.
    public class Collider2D : Component
    {
        public Vector3 size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction)
        {
            // The direction is ignored: this gives the first active box that contains the origin,
            // while Unity casts along the direction.
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject go in GameObject.scene.Where(go => go.activeInHierarchy))
            {
                Vector3 p = go.transform.position;
                Collider2D box = go.GetComponent<Collider2D>();
                if (box != null && Math.Abs(origin.x - p.x) <= box.size.x / 2 && Math.Abs(origin.y - p.y) <= box.size.y / 2)
                {
                    hit.collider = box;
                    break;
                }
            }
            return hit;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path) as T;

        // A text file under the program's Resources/ folder; else the prefab or art that the scripts
        // name, which is not part of them: a blank placeholder outside the scene.
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null)
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            // Unity returns null for a path with no asset; here a placeholder object comes back.
            GameObject placeholder = new GameObject(Path.GetFileName(path));
            GameObject.scene.Remove(placeholder);
            return placeholder;
        }
    }
}
