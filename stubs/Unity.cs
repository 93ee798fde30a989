// Stands in for the Unity engine: only the members that the game's scripts and the example call.
// No renderer: objects hold their data, and Engine.Run plays the frame loop for a number of seconds.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destroys at once, where Unity waits until the end of the frame. It also takes only a
        /// GameObject: a component passed here throws InvalidCastException, while Unity would
        /// remove just that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            GameObject.scene.Remove(go);
            foreach (Object o in go.components.Append<Object>(go))
                o.destroyed = true;
        }

        // Active objects only.
        public static T[] FindObjectsOfType<T>() where T : Component =>
            GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<T>()).ToArray();
        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Same as activeSelf, since the stub has no parents; Unity also needs every parent to be
        /// active.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public Transform transform;

        public GameObject()
        {
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds the components that [RequireComponent] names, gives each UnityEvent field an object as the serializer does, then calls Awake.
        Component AddComponent(System.Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Exists(required.type.IsInstanceOfType))
                    AddComponent(required.type);

            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(UnityEvent)))
                field.SetValue(component, new UnityEvent());
            // Awake runs here even on an inactive object, where Unity would wait until the object
            // is first activated.
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<IEnumerator> coroutines = new List<IEnumerator>();

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?
                .Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        // Runs the first step at once; the loop runs the rest. As in Unity, none starts on an inactive object.
        public void StartCoroutine(IEnumerator routine)
        {
            if (gameObject.activeInHierarchy && routine.MoveNext())
                coroutines.Add(routine);
        }

        internal void StepCoroutines()
        {
            foreach (var routine in coroutines.ToArray())
                if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 1e-5f) && !routine.MoveNext())
                    coroutines.Remove(routine);
        }
    }

    // The frame loop: Start once, FixedUpdate and physics every 0.02 s of scaled time, then Update, coroutines, LateUpdate.
    public static class Engine
    {
        public const float frameLength = 0.02f;
        const float fixedStep = 0.02f;
        static float fixedTime;

        public static void Run(float seconds)
        {
            for (int frame = Mathf.RoundToInt(seconds / frameLength); frame > 0; frame--)
                Frame();
        }

        static void Frame()
        {
            Time.unscaledDeltaTime = frameLength;
            Time.deltaTime = frameLength * Time.timeScale;

            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }

            for (fixedTime += Time.deltaTime; fixedTime > fixedStep - 1e-5f; fixedTime -= fixedStep)
            {
                foreach (var behaviour in Behaviours())
                    behaviour.Send("FixedUpdate");
                // Bodies move by velocity alone; unlike Unity's physics there is no gravity, drag
                // or collision.
                foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                    body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * fixedStep;
            }

            foreach (var behaviour in Behaviours())
                behaviour.Send("Update");
            foreach (var behaviour in Behaviours())
                behaviour.StepCoroutines();
            foreach (var behaviour in Behaviours())
                behaviour.Send("LateUpdate");
            Input.pressed.Clear();
        }

        static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode { W, A, S, D, E }

    // Fed by the host: keys held down, and keys pressed in this frame.
    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>
        /// Only W, A, S and D feed the axes, and any name but Horizontal reads the vertical axis,
        /// while Unity also uses the arrow keys and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);
        static float Axis(KeyCode plus, KeyCode minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
    }

    /// <summary>
    /// Equality here is exact, field by field, while Unity's Vector3 == allows a tiny difference.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static float Distance(Vector3 a, Vector3 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }

    public record struct Color(float r, float g, float b, float a);

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)System.MathF.Floor(f);
        public static int RoundToInt(float f) => (int)System.MathF.Round(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RequireComponent : System.Attribute
    {
        public System.Type type;
        public RequireComponent(System.Type type) => this.type = type;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void RemoveAllListeners() => calls = null;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    // The host registers a builder for each scene by name.
    public static class SceneManager
    {
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

        /// <summary>
        /// Swaps scenes immediately, while Unity's LoadScene completes on the next frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (var go in GameObject.scene.ToArray())
                Object.Destroy(go);
            scenes[name]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
