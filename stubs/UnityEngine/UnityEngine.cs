// A stand-in of the Unity engine, the host of the game's scripts; it is not the engine. It holds only
// the members that src/, the example and the tests call, and Engine, which does the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Marks the object dead at once, so it tests false later in the same frame. Unity
            // delays the actual destruction until after the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject) gameObject.components.ForEach(c => c.destroyed = true);
        }

        // False for null and for a destroyed object.
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;

        // In the object's own space.
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    /// <summary>
    /// Unity's Collider base class has no radius. Here every collider is a sphere, like Unity's
    /// SphereCollider.
    /// </summary>
    public class Collider : Component
    {
        // A sphere of this radius round the object.
        public float radius = 0.5f;
    }

    public class Animation : Component
    {
        public string playing { get; private set; }
        public void Play(string animation) => playing = animation;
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

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).n.Length();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal N.Vector3 n => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    // Left-handed, +Z forward, +Y up, as the engine.
    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.n == N.Vector3.Zero) return identity;
            var z = N.Vector3.Normalize(forward.n);
            var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            var y = N.Vector3.Cross(z, x);
            var axes = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(axes) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.n, rotation.q));
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, where deltaTime is a read-only value measured each frame, this is a plain
        /// field that keeps whatever the caller sets.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity reads these from the display as read-only properties. Here they are fixed fields
        /// the caller can set.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public record struct Rect(float x, float y, float width, float height);

    public static class GUI
    {
        // The renderer's stand-in: the boxes drawn this frame.
        public static readonly List<(Rect rect, string text)> boxes = new List<(Rect rect, string text)>();
        public static void Box(Rect position, string text) => boxes.Add((position, text));
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest collider the ray enters; one that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            var along = N.Vector3.Normalize(direction.n);
            foreach (var collider in Engine.Live().OfType<Collider>())
            {
                var toCentre = collider.transform.position.n - origin.n;
                float ahead = N.Vector3.Dot(toCentre, along), r2 = collider.radius * collider.radius;
                float aside2 = toCentre.LengthSquared() - ahead * ahead;
                if (toCentre.LengthSquared() <= r2 || ahead < 0 || aside2 > r2) continue;
                float enter = ahead - MathF.Sqrt(r2 - aside2);
                if (enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    // The host's part: the scene's objects and the frame loop.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        internal static List<Component> Live() => objects.Where(o => o).SelectMany(o => o.components).Where(c => c).ToList();

        public static void Clear()
        {
            objects.Clear();
            GUI.boxes.Clear();
        }

        // Start once before a behaviour's first Update, then Update, then OnGUI, each found by name.
        public static void RunFrame()
        {
            GUI.boxes.Clear();
            var behaviours = Live().OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // OnGUI is called once per frame here. Unity calls it once per GUI event, so at least
            // twice a frame for layout and repaint.
            foreach (var message in new[] { "Update", "OnGUI" })
                behaviours.ForEach(b => Send(b, message));
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            if (behaviour)
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
