// A plain stand-in for the Unity engine, which can't run here: only the members that src/ and the
// example call. It keeps the state the scripts set and does the plain math they call; it renders,
// plays sound, animates, simulates physics and finds paths not at all. The host fills Input, Screen
// and Time each frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        public string tag;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);

        // Calls the method on each script of this object, as Unity calls Start, Update and OnGUI.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // There are no parents, so the local position is the position.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Collider : Component { }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        /// <summary>
        /// Stores the target and returns true for any point, unlike Unity, which can return false
        /// when the request fails.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float time, speed = 1, length;
    }

    public class Animation : Behaviour
    {
        public string playing;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// A name that was never added throws KeyNotFoundException here, unlike Unity, which
        /// returns null.
        /// </summary>
        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip played;
        public void PlayOneShot(AudioClip clip) => played = clip;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) =>
            screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width &&
            screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public enum KeyCode { F, Escape }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static List<Touch> touches = new List<Touch>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        public static float timeScale = 1, unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Screen
    {
        public static int width, height;
    }

    // Keeps what each OnGUI draws; a button returns true once, for the label the host clicks.
    public static class GUI
    {
        public static List<string> drawn = new List<string>();
        public static string clicked;

        public static void Label(Rect position, string text) => drawn.Add(text);

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            if (text != clicked)
                return false;
            clicked = null;
            return true;
        }
    }

    public static class QualitySettings
    {
        public static int level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public static class Application
    {
        public static string loadedLevelName;
        /// <summary>
        /// Only records the name, so every object stays in place, unlike Unity, which replaces the
        /// loaded scene with that level.
        /// </summary>
        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    /// <summary>
    /// Ignores its type, unlike Unity, which adds the required component when a script carrying
    /// this attribute is added; here every such component must be added by hand.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : System.Attribute
    {
        public RequireComponentAttribute(System.Type type) { }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
