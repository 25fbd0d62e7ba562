// A stand-in for the Unity engine, which can't be had here: not the engine, only the types and
// members that the scripts under src/ call, and the little that example/ needs to play the
// engine's part (creating objects, calling their messages, setting the mouse and the screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>The engine's log.</summary>
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component { public Vector3 position; }

    public class Rigidbody : Component { public bool useGravity = true; }

    public class SpriteRenderer : Component { public Sprite sprite; }

    /// <summary>A blank placeholder for the art.</summary>
    public class Sprite { public string name; }

    public class Animator : Component
    {
        /// <summary>The state that it was last told to play.</summary>
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Collision
    {
        public Collision(Transform transform) { this.transform = transform; }
        public Transform transform { get; }
    }

    public struct Vector2 { public float x, y; }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public class Camera : Component
    {
        /// <summary>
        /// A perspective camera at its own position looking along +z with a field of view of 60
        /// degrees: the point's z is the distance in front of it, x and y map across the view there.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * MathF.Tan(MathF.PI / 6);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var eye = transform.position;
            return new Vector3(eye.x + (2 * position.x / Screen.width - 1) * halfWidth,
                eye.y + (2 * position.y / Screen.height - 1) * halfHeight, eye.z + position.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtons = new bool[3];
        public static bool GetMouseButton(int button) => mouseButtons[button];
    }

    public static class Screen { public static int width, height; }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = string.Empty; }
}
