// Stand-in for the Unity engine and TextMeshPro, which no package registry serves; only the
// members that src/ and example/Program.cs call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        /// <summary>
        /// Color.white is left at its zero default here, unlike Unity, where it is opaque white.
        /// </summary>
        public static Color white;
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);

        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// DrawRay prints "ray", the start and the direction to the console instead of drawing in
        /// the scene view as Unity does, and the tests read that line.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Console.WriteLine("ray " + start + " " + dir);
    }

    public class GameObject
    {
        public string tag;
        public Transform transform = new Transform();
        private List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A component without the method is skipped silently here, unlike Unity, whose
                // SendMessage by default logs an error when no component receives it.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        internal Vector3 force;

        public Rigidbody() => Physics.bodies.Add(this);

        public void AddForce(Vector3 force) => this.force = this.force + force;

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public static class Physics
    {
        internal static List<Rigidbody> bodies = new List<Rigidbody>();

        // Bodies have mass 1; the ground is the plane y 0.
        public static void Simulate(float step)
        {
            foreach (Rigidbody body in bodies)
            {
                if (body.useGravity)
                {
                    body.AddForce(0, -9.81f, 0);
                }
                body.velocity = body.velocity + body.force * step;
                body.force = new Vector3(0, 0, 0);
                Vector3 from = body.transform.position;
                Vector3 to = from + body.velocity * step;
                if (to.y <= 0)
                {
                    to.y = 0;
                    body.velocity = new Vector3(0, 0, 0);
                }
                body.transform.position = to;
                if (to.y == 0 && from.y > 0)
                {
                    ContactPoint contact = new ContactPoint { point = to, normal = new Vector3(0, 1, 0) };
                    body.gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact } });
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
