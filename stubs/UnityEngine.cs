// A plain stand-in for the Unity engine, which is not on these machines and is not rebuilt: only
// the members that the scripts in src/ and the console host in example/ call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    // Keeps the components of one game object together.
    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        // Calls the method of that name, public or private, on each component that has one.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    // Blank art: only its name tells one sprite from another.
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    // An orthographic camera at the origin: orthographicSize world units from the middle to the top
    // of a screen of pixelWidth by pixelHeight pixels, pixel (0, 0) at its bottom left.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 100, pixelHeight = 100;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            return new Vector3((position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }
    }

    // The host sets the button pressed in this frame (-1 for none) and where the mouse is.
    public static class Input
    {
        public static int buttonDown = -1;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == buttonDown;
    }

    public static class Application
    {
        // The scene last asked for, which the host then builds.
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // A whole number from min up to, but leaving out, max.
        public static int Range(int min, int max) => source.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public bool enabled = true;
        public string text;
    }
}
