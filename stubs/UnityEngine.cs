// A stand-in for the Unity engine: what the scripts call, and the frame that the host runs.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, which applies the rotation argument to the copy, this stub ignores it and
        /// copies only the position and shallow clones of the components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new(original.name + "(Clone)");
            copy.transform.position = position;
            original.components.ForEach(component => copy.Add((Component)component.MemberwiseClone()));
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        bool started;
        List<IEnumerator> coroutines = [];

        /// <summary>
        /// Unlike Unity, which runs a coroutine up to its first yield at once, this stub only
        /// queues it for the next Frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => coroutines.Add(routine);

        internal void Call(string method, params object[] arguments) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);

        public static void Frame(float seconds)
        {
            foreach (MonoBehaviour behaviour in GameObject.sceneObjects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList())
            {
                if (!behaviour.started)
                    behaviour.Call("Start");
                behaviour.started = true;
                behaviour.Call("Update");
                behaviour.coroutines.RemoveAll(routine => !((routine.Current as WaitForSeconds)?.until > Time.time) && !routine.MoveNext());
            }
            Time.time += seconds;
            Input.pressed.Clear();
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> sceneObjects = [];
        public string tag;
        public Transform transform = new();
        internal List<Component> components = [];

        public GameObject(string name)
        {
            this.name = name;
            sceneObjects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => sceneObjects.Find(gameObject => gameObject.name == name);

        /// <summary>
        /// Unlike Unity, which by default logs an error when no method receives the message, this
        /// stub skips objects without the method silently.
        /// </summary>
        public void SendMessage(string method, object value) => Array.ForEach(GetComponents<MonoBehaviour>(), behaviour => behaviour.Call(method, value));
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 forward = Vector3.UnitZ;
        public Transform parent;
    }

    public class Camera : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass;
        public bool isKinematic;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Unlike Unity, this Play shows no particles.
        /// </summary>
        public void Play()
        {
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float until;
        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Time
    {
        public static float time;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static List<object> pressed = [];
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Vector3Extensions
    {
        extension(Vector3 vector)
        {
            public float magnitude => vector.Length();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;

        /// <summary>
        /// Unlike Unity, which finishes loading after the current frame, this stub swaps the scene
        /// at once.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.sceneObjects.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UI
{
}
