// A plain stand-in for the Unity engine: only the members that the scripts in src/ and the example
// call, doing the plain work that lets the scripts run outside the engine. It is not the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        internal Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
        internal static string F(float v) => (MathF.Round(v, 2) + 0f).ToString(CultureInfo.InvariantCulture);
        public override string ToString() => $"({F(x)}, {F(y)}, {F(z)})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static explicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    /// <summary>A rotation kept as the three axes it turns x, y and z into.</summary>
    public struct Quaternion
    {
        internal Vector3 right, up, forward;
        public static Quaternion identity => new Quaternion { right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = Vector3.forward };
        public static Vector3 operator *(Quaternion q, Vector3 v) => q.right * v.x + q.up * v.y + q.forward * v.z;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = (worldPosition - position).normalized;
            Vector3 right = Vector3.Cross(new Vector3(0, 1, 0), forward).normalized;
            rotation = new Quaternion { right = right, up = Vector3.Cross(forward, right), forward = forward };
        }

        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class GameObject
    {
        public static List<GameObject> all = new List<GameObject>();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Any tag with no active match gives null in this stub, while Unity throws for a tag that
        /// is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.activeSelf && o.tag == tag);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        /// <summary>Calls the method of that name, private or public, on each component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Perspective through the camera, 60° vertical field of view, pixels from the bottom left.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 d = position - transform.position;
            float depth = Vector3.Dot(d, r.forward);
            float scale = Screen.height / 2f / MathF.Tan(MathF.PI / 6) / depth;
            return new Vector3(Screen.width / 2f + Vector3.Dot(d, r.right) * scale, Screen.height / 2f + Vector3.Dot(d, r.up) * scale, depth);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Collider : Component
    {
        /// <summary>
        /// Bounds here is only the transform's scale, with no centre, whereas Unity gives the
        /// world-space box of the collider's shape.
        /// </summary>
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    public class Animation : Component
    {
        public string clip;
        public string playing;
        public void Play() => Play(clip);
        public void Play(string animation) => playing = animation;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>Every state lasts one second.</summary>
    public class Animator : Component
    {
        public string playing;
        float started;

        public void Play(string stateName)
        {
            if (stateName != playing)
            {
                playing = stateName;
                started = Time.time;
            }
        }

        /// <summary>
        /// The layerIndex argument is ignored.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = Time.time - started };
    }

    public class Texture2D
    {
        public string name;
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"({Vector3.F(x)}, {Vector3.F(y)}, {Vector3.F(width)}, {Vector3.F(height)})";
    }

    public struct Color
    {
        public float r, g, b, a;
        /// <summary>
        /// Unity's yellow is (1, 0.92, 0.016, 1), not pure (1, 1, 0, 1).
        /// </summary>
        public static Color yellow => new Color { r = 1, g = 1, a = 1 };
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class GUIContent
    {
        public string text;
        public Texture2D image;
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture2D image) { this.image = image; }
    }

    public class GUIStyle
    {
        /// <summary>An image's own size, or 8 × 16 pixels a character and line of text.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            if (content.image != null)
            {
                return new Vector2(content.image.width, content.image.height);
            }
            string[] lines = content.text.Split('\n');
            return new Vector2(8 * lines.Max(line => line.Length), 16 * lines.Length);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color;
        public static void DrawTexture(Rect position, Texture2D image) => Debug.Log($"GUI.DrawTexture {position} {image.name}");
        public static void Label(Rect position, GUIContent content) => Debug.Log($"GUI.Label {position} {color} {content.text.Replace("\n", " / ")}");
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class Input
    {
        /// <summary>The keys held this frame, and those held the frame before.</summary>
        public static HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();
        /// <summary>
        /// An unknown key name simply gives false here, while Unity throws.
        /// </summary>
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKeyDown(string name) => keys.Contains(name) && !lastKeys.Contains(name);
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed step per frame, unlike Unity, where it varies from frame to frame.
        /// </summary>
        public static float deltaTime = 0.1f;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min is greater than max, whereas Unity's Clamp returns a value
        /// without throwing.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }
}
