// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// call, written from those calls, so that they build and run outside the editor. The host (example/
// or a test) builds objects, plays frames with Host.Frame and sets the pointer and the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // An engine object tests true while it exists.
        public static implicit operator bool(Object o) => o != null;
    }

    public class ExecuteInEditMode : Attribute { }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        List<Component> components = new List<Component>();
        public Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs at once on an active object, else at its first SetActive(true).
            if (activeSelf) { (component as MonoBehaviour)?.Awaken(); }
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var b in Behaviours)
            {
                if (value) { b.Awaken(); }
                else { b.StopAllCoroutines(); }
            }
        }

        internal List<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>().ToList();

        public void SendMessage(string methodName)
        {
            foreach (var b in Behaviours) { b.Send(methodName); }
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public IEnumerator body;
            public double due;
        }

        List<Routine> routines = new List<Routine>();
        bool awoken;
        internal bool started;

        internal void Awaken()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
        }

        // Calls a message by name, private ones included, when this script has it.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { body = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        // Runs a routine up to its next yield; a WaitForSeconds holds it back that long.
        void Step(Routine r)
        {
            if (r.body.MoveNext()) { r.due = Host.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0); }
            else { routines.Remove(r); }
        }

        internal void RunDue()
        {
            foreach (var r in routines.ToList())
            {
                if (routines.Contains(r) && r.due <= Host.time) { Step(r); }
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // t is clamped to 0..1; a + (b - a) * t, so at 1 this can round one step short of b.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.GetValueOrDefault(property);
    }

    // Holds no pixels: a blit records the material that it was drawn with.
    public class RenderTexture : Object
    {
        public Material material;
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => dest.material = mat ?? throw new ArgumentNullException(nameof(mat));
    }

    public static class Screen
    {
        public static int width = 1920;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit()
        {
            foreach (var b in Host.Active()) { b.Send("OnApplicationQuit"); }
        }
    }

    // The engine's loop, run by the host one frame at a time.
    public static class Host
    {
        internal static double time;
        // The destination of the last frame's OnRenderImage.
        public static RenderTexture screen;

        internal static List<MonoBehaviour> Active() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.Behaviours).ToList();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var b in Active().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
            foreach (var b in Active()) { b.Send("Update"); }
            foreach (var b in Active()) { b.RunDue(); }
            screen = new RenderTexture();
            foreach (var b in Active()) { b.Send("OnRenderImage", new RenderTexture(), screen); }
        }

        // Forgets every object and setting, for a new scene.
        public static void Clear()
        {
            GameObject.all.Clear();
            time = 0;
            screen = null;
            SceneManagement.SceneManager.LoadScene(0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // Loads no content: it records the build index.
    public static class SceneManager
    {
        static int index;

        public static void LoadScene(int sceneBuildIndex) => index = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = index };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    class EventSystem { }
}
