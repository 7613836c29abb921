// A plain stand-in for the Unity engine, which is not rebuilt: only the members that src/ and the
// start (example/Host.cs) use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class Collision { public Collider collider; }

    public class GameObject
    {
        public static List<GameObject> all = new List<GameObject>();
        public string name, tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            transform = new Transform { gameObject = this, parent = parent?.transform };
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        /// <summary>
        /// A message that no component handles is skipped silently, whereas Unity's default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => Call(c, methodName, value));

        private static void Call(Component c, string methodName, object value) =>
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Transform parent;
        public Transform GetChild(int index) => GameObject.all.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index);
        /// <summary>
        /// Angles add up without wrapping, so a quarter turn one way from zero reads -90. Unity
        /// reports eulerAngles within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator -(Vector3 a) => a * -1;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
        public Vector3 velocity;

        public void AddRelativeForce(Vector3 force)
        {
            double angle = transform.eulerAngles.z * Math.PI / 180;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            velocity += new Vector3(force.x * cos - force.y * sin, force.x * sin + force.y * cos, force.z) * Time.deltaTime;
        }

        private void FixedUpdate() => transform.position += velocity * Time.deltaTime;
    }

    public enum KeyCode { Space, A, D, Escape }

    public static class Input
    {
        public static KeyCode[] held = { }, down = { };
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame lasts a fixed 0.02 seconds scaled by timeScale. Unity measures deltaTime from
        /// real frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quit = true;
    }

    public struct Color
    {
        public float r, g, b;
        public static Color red => new Color { r = 1 };
        public static Color green => new Color { g = 1 };

        public static Color HSVToRGB(float H, float S, float V)
        {
            Func<float, float> channel = n => V - V * S * Math.Max(0, Math.Min(Math.Min((n + H * 6) % 6, 4 - (n + H * 6) % 6), 1));
            return new Color { r = channel(5), g = channel(3), b = channel(1) };
        }

        public override string ToString() => $"RGB({r}, {g}, {b})";
    }

    public struct ColorBlock { public Color pressedColor; }

}

namespace UnityEngine.UI
{
    public class Button : Component { public ColorBlock colors; }
    public class InputField : Component { public string text = ""; }
    public class Text : Component { public string text = ""; }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        private static HashSet<GameObject> started = new HashSet<GameObject>();

        /// <summary>
        /// Empties the scene, builds it again and runs one frame, so that Start runs.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // The new scene is built at once inside the call, whereas Unity finishes a LoadScene
            // on the next frame.
            GameObject.all.Clear();
            builders[sceneBuildIndex]();
            Frame();
        }

        /// <summary>
        /// One frame: Start once, then FixedUpdate and Update, on each active object.
        /// </summary>
        public static void Frame()
        {
            foreach (string methodName in new[] { "Start", "FixedUpdate", "Update" })
            {
                foreach (GameObject o in GameObject.all.Where(o => o.activeInHierarchy).ToList())
                {
                    if (methodName != "Start" || started.Add(o))
                    {
                        o.SendMessage(methodName, null);
                    }
                }
            }
        }
    }
}
