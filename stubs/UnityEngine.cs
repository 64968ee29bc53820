// A stand-in for the Unity engine's API, not the engine: it holds only the members that the scripts
// of src/ and the start (example/) call, each doing its plain work so that the scripts can run here.
// Nothing is drawn and no sound is made.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>A disabled script gets no Start, FixedUpdate or Update from the start.</summary>
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class GameObject
    {
        /// <summary>The objects of the scene that is loaded; the start empties it for each new scene.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform;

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

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag);
    }

    public class Animator : Component
    {
        /// <summary>The state that the animator controller (played by the start) has put it in.</summary>
        public string state = "Idle";
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public AnimatorStateInfo(string state) => this.state = state;
        public bool IsName(string name) => name == state;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();

        /// <summary>Holds these keys down for the next frame, and no others.</summary>
        public static void Hold(params string[] keys)
        {
            heldBefore = held;
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKeyDown(KeyCode key)
        {
            var name = key.ToString().ToLowerInvariant();
            return held.Contains(name) && !heldBefore.Contains(name);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>One step of Time.deltaTime of a critically damped spring that reaches the target
        /// in about smoothTime.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime),
                Damp(current.y, target.y, ref currentVelocity.y, smoothTime),
                Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
        }

        static float Damp(float current, float target, ref float velocity, float smoothTime)
        {
            // x(t) = (c + (v + w c) t) e^(-w t), with c the offset from the target and w = 2 / smoothTime.
            float omega = 2f / smoothTime, offset = current - target;
            float change = (velocity + omega * offset) * Time.deltaTime, decay = MathF.Exp(-omega * Time.deltaTime);
            velocity = (velocity - omega * change) * decay;
            return target + (offset + change) * decay;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public const float deltaTime = 0.02f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene asked for, which the start loads at the end of the frame.</summary>
        public static string requested;
        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}
