// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members that the
// scripts call, plus the few that a host needs to feed or read them. There is no engine loop,
// physics or rendering; the host calls Awake, OnEnable, Start, Update and FixedUpdate itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        // The objects kept across scene loads.
        public static readonly HashSet<Object> keptAcrossLoads = new HashSet<Object>();

        public static void DontDestroyOnLoad(Object target) => keptAcrossLoads.Add(target);
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = components.FindAll(type.IsInstanceOfType);
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren(type));
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponentInChildren(Type type)
        {
            Component[] found = gameObject.GetComponentsInChildren(type);
            return found.Length > 0 ? found[0] : null;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        // Fast-forwards the system, then leaves it paused.
        public void Simulate(float t, bool withChildren, bool restart) => isPlaying = false;

        // No particles are kept here, so there are none to clear.
        public void Clear() { }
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
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        // Set by the host to the key that went down this frame.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool isPlaying = true;

        public static void Quit() => isPlaying = false;
    }

    public class ExecuteInEditMode : Attribute { }
}
