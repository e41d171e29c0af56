// Stand-in for the Unity engine, with no physics, rendering or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<MonoBehaviour> behaviours = new();
        internal static Dictionary<IEnumerator, float> coroutines = new();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in behaviours.ToArray())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.SendMessage("Start");
                }
                // Update is sent whether or not the behaviour is enabled or its GameObject is
                // active, unlike Unity, which skips disabled ones.
                b.SendMessage("Update");
            }
            foreach (var c in coroutines.Where(c => c.Value <= Time.time).ToArray())
            {
                coroutines.Remove(c.Key);
                Resume(c.Key);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            }
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new();
        public bool activeSelf = true;

        public GameObject(string name) => this.name = name;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
            }
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public void SendMessage(string methodName, object value = null)
        {
            // Only this component's own method is called, and a missing one is ignored, unlike
            // Unity, which calls it on every MonoBehaviour of the GameObject and reports an error
            // when none has it.
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y);
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 right => new(1, 0);
        public Vector2 normalized => this * (1 / MathF.Sqrt(x * x + y * y));

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
        public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);
    }

    public struct Vector3
    {
        public float x, y;
        public static Vector3 up => new(0, 1);

        public Vector3(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();

        /// <summary>
        /// Returns the stored value at once, unlike Unity, which eases keyboard axes toward their
        /// target.
        /// </summary>
        public static float GetAxis(string axisName) => axes[axisName];
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Collider2D : Behaviour
    {
        public Bounds bounds;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static List<(string name, Action create)> buildList = new();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(buildList.FindIndex(s => s.name == sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.behaviours.Clear();
            Engine.coroutines.Clear();
            active.name = buildList[sceneBuildIndex].name;
            // The scene is built immediately, unlike Unity, where LoadScene completes on the next
            // frame.
            buildList[sceneBuildIndex].create();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
