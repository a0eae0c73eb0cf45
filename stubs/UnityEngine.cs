// Stand-in for the Unity engine, which is not here and is not rebuilt: only the members that the
// scripts call, plus a frame step and settable input for the console host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: the loaded scene's objects and the frame step that runs their scripts.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Builds a scene asked for by SceneManager.LoadScene, then gives every behaviour of an active
        /// GameObject Awake, then Start, once, and Update on every step.
        /// </summary>
        public static void Step()
        {
            string scene = SceneManagement.SceneManager.pending;
            if (scene != null)
            {
                SceneManagement.SceneManager.pending = null;
                objects.Clear();
                SceneManagement.SceneManager.loader(scene);
            }
            string[] messages = { "Awake", "Start", "Update" };
            for (int pass = 0; pass < messages.Length; pass++)
            {
                foreach (MonoBehaviour script in objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
                {
                    if (Math.Min(script.stage, 2) == pass)
                    {
                        script.stage = pass + 1;
                        script.GetType().GetMethod(messages[pass], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
                    }
                }
            }
            Input.EndFrame();
        }
    }

    public class Object
    {
        /// <summary>
        /// Stand-in only: set by Destroy, where the engine would free the object.
        /// </summary>
        public bool destroyed { get; private set; }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            // Only component types are copied, with default field values, and the copy is active
            // even if the original is not; Unity's Instantiate copies field values and the active
            // state.
            foreach (Component component in original.components.Skip(1))
            {
                copy.AddComponent(component.GetType());
            }
            foreach (Transform child in original.transform)
            {
                Instantiate(child.gameObject, copy.transform);
            }
            copy.transform.parent = parent;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // The object and its children leave Engine.objects at once, where Unity waits for the
            // end of the frame; a destroyed component stays on its object here.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
                Remove(gameObject);
            }
        }

        private static void Remove(GameObject gameObject)
        {
            Engine.objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Remove(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Like the engine's serializer, gives each null public List field an empty list.
        /// </summary>
        public Component AddComponent(Type type)
        {
            // Awake runs on the next Engine.Step, not here, while Unity calls it inside
            // AddComponent on an active object.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (FieldInfo field in type.GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
            {
                if (field.GetValue(component) == null)
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects are searched too; Unity's version without includeInactive skips them.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? transform.Cast<Transform>().Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(f => f != null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal int stage;

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// foreach goes over a copy of the children, so a child can be destroyed inside the loop.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                // position is left as it is and never made relative to the parent, while in Unity
                // moving a parent moves its children.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public struct Vector2
    {
        /// <summary>
        /// Vector2 and Rect below keep none of their arguments, unlike Unity's, which store them.
        /// </summary>
        public Vector2(float x, float y)
        {
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 one => new Vector3(1, 1, 1);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public enum KeyCode
    {
        Return,
        Escape,
        Minus,
        Equals
    }

    /// <summary>
    /// The host sets what is pressed or held; a key or an axis lasts one frame, and a button's Down
    /// is only true on the first frame it is held.
    /// </summary>
    public static class Input
    {
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<int> buttons = new HashSet<int>();
        private static HashSet<int> heldBefore = new HashSet<int>();
        public static Vector3 mousePosition;

        /// <summary>
        /// An axis not set gives 0 here; Unity throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button) && !heldBefore.Contains(button);

        internal static void EndFrame()
        {
            keys.Clear();
            axes.Clear();
            heldBefore = new HashSet<int>(buttons);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public class Camera : MonoBehaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Gives the first Camera in any object, ignoring tag and active state; Unity looks for an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Texture2D : Object
    {
        private int width;
        private Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    /// <summary>
    /// The host ends once quitRequested is set. A test may set platform and persistentDataPath.
    /// </summary>
    public static class Application
    {
        public static bool quitRequested;
        public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

        public static string persistentDataPath
        {
            // Creates the folder on each read and can be set; Unity's is read-only.
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Public properties are written too, which Unity's JsonUtility leaves out.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// LoadScene names the active scene at once; the next Engine.Step hands the name to loader, which
    /// builds it in place of the current scene.
    /// </summary>
    public static class SceneManager
    {
        public static Action<string> loader;
        internal static string pending;
        private static string active;

        public static void LoadScene(string sceneName)
        {
            // Unity keeps the old scene active until the load ends on a later frame; here
            // GetActiveScene names the new scene at once.
            active = sceneName;
            pending = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}

namespace TMPro
{
    public class TMP_InputField : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
