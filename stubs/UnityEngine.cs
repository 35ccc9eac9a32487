// A plain stand-in of Unity and of the gamepad, to run the game's scripts outside Unity: not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Destroying a Component throws an InvalidCastException in this stub, unlike Unity, which
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;

        /// <summary>
        /// Only the root's components are copied, member by member, with no children, and the copy
        /// always starts active; Unity clones the whole hierarchy and keeps the original's active
        /// state.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.components.ForEach(Engine.Enable);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        internal bool destroyed;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent?.gameObject.activeInHierarchy ?? true);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when the active
        /// state changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Enable(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Coroutines go to a global list and keep running after their object is destroyed or
        /// deactivated, unlike Unity, which stops them.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        Vector3 localAngles;

        /// <summary>
        /// World angles are the plain sum of the local and parent Euler angles, not wrapped; Unity
        /// composes rotations and wraps into 0–360, so a tilt that reads -20 here reads 340 there.
        /// </summary>
        public Vector3 eulerAngles => localAngles + (parent?.eulerAngles ?? default);
        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => localAngles = value.eulerAngles - (parent?.eulerAngles ?? default);
        }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles);
            set => localPosition = parent == null ? value : Turn(value - parent.position, parent.eulerAngles, true);
        }
        public Vector3 forward => Turn(new Vector3(0, 0, 1), eulerAngles);

        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? Turn(translation, eulerAngles) : translation;

        /// <summary>
        /// relativeTo is ignored and angles always add in local space; Unity's Space.World turns
        /// about world axes.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => localAngles += eulers;

        // Unity's order: z, then x, then y.
        static Vector3 Turn(Vector3 v, Vector3 angles, bool back = false)
        {
            const float rad = System.MathF.PI / 180;
            N.Quaternion q = N.Quaternion.CreateFromYawPitchRoll(angles.y * rad, angles.x * rad, angles.z * rad);
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), back ? N.Quaternion.Inverse(q) : q);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => default;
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

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static float Distance(Vector3 a, Vector3 b) => new N.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public enum Space { World, Self }

    public enum ForceMode { Impulse }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitCalled;

        public static void Quit() => quitCalled = true;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2) => Engine.ignored.Add((collider1, collider2));
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // An impulse on a mass of 1.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    // Unity's player loop, a frame a Step.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<IEnumerator> routines = new();
        internal static readonly HashSet<(Collider, Collider)> ignored = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (Component component in Live().Where(c => !c.started))
            {
                component.started = true;
                Send(component, "Start");
            }
            foreach (Component component in Live())
                Send(component, "Update");
            foreach (IEnumerator routine in routines.ToArray())
                if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= deltaTime) > 0) && !routine.MoveNext())
                    routines.Remove(routine);
            // Bodies move by velocity alone, with no gravity, unlike Unity's default Rigidbody.
            foreach (Rigidbody body in Live().OfType<Rigidbody>())
                body.transform.position += body.velocity * deltaTime;
            Collider[] colliders = Live().OfType<Collider>().ToArray();
            HashSet<(Collider, Collider)> now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Select(b => (a, b))).Where(Overlap).ToHashSet();
            // Any two overlapping spheres send OnTriggerEnter, with no isTrigger flag or Rigidbody
            // needed as in Unity, and nothing is sent on exit.
            foreach ((Collider a, Collider b) in now.Except(touching))
            {
                a.gameObject.components.ForEach(c => Send(c, "OnTriggerEnter", b));
                b.gameObject.components.ForEach(c => Send(c, "OnTriggerEnter", a));
            }
            touching = now;
            foreach (GameObject gone in objects.Where(Gone).ToArray())
            {
                objects.Remove(gone);
                gone.components.ForEach(c => Send(c, "OnDisable"));
            }
        }

        static bool Overlap((Collider a, Collider b) pair) => !ignored.Contains(pair) && !ignored.Contains((pair.b, pair.a))
            && Vector3.Distance(pair.a.transform.position, pair.b.transform.position) < pair.a.radius + pair.b.radius;

        static bool Gone(GameObject o) => o.destroyed || (o.transform.parent != null && Gone(o.transform.parent.gameObject));

        static List<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

        internal static void Enable(Component component)
        {
            Send(component, "Awake");
            Send(component, "OnEnable");
        }

        static void Send(Component component, string message, params object[] args) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}

namespace UnityEngine.AI
{
    // Walks straight to its destination: no navmesh.
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination is Vector3 end)
            {
                float left = Vector3.Distance(transform.position, end);
                transform.position = Vector3.Lerp(transform.position, end, left == 0 ? 1 : speed * Time.deltaTime / left);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        static readonly List<InputAction> actions = new();
        public readonly string name, binding;
        bool enabled;
        public event System.Action<CallbackContext> performed, canceled;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            this.binding = binding;
            actions.Add(this);
        }

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        internal static void Trigger(string path, object value, bool pressed)
        {
            foreach (InputAction action in actions.Where(a => a.enabled && a.binding == path).ToArray())
                (pressed ? action.performed : action.canceled)?.Invoke(new CallbackContext { value = value });
        }

        public struct CallbackContext
        {
            internal object value;

            public T ReadValue<T>() => (T)value;
        }
    }

    // The gamepad: a control set performs the enabled actions bound to it; 0 cancels them.
    public static class Gamepad
    {
        public static void Set(string control, float x, float y = 0) =>
            InputAction.Trigger("<Gamepad>/" + control, control.EndsWith("Stick") ? new Vector2 { x = x, y = y } : x, x != 0 || y != 0);
    }
}
