// Stand-in for the Unity engine: objects and components, the scene graph, scene data and the frame loop.
// Only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        public string name;

        public static implicit operator bool(Object exists) => exists != null;

        // The stand-in's prefabs are objects of the scene, so the original itself is placed under parent.
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
            (original as Component).transform.parent = parent;
            return original;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        // Runs the routine to its first yield; it goes on at the end of each frame until it ends.
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) {
                SceneManager.GetActiveScene().coroutines.Add(routine);
            }
        }
    }

    public class WaitForEndOfFrame { }

    public class GameObject : Object {
        private const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly List<Component> components = new();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name) {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            SceneManager.GetActiveScene().roots.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Scene data: each serialized reference that is still null gets a new child object named after
        // the field, holding that component. Then Awake runs.
        public Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            for (var t = type; t != null; t = t.BaseType) {
                foreach (var field in t.GetFields(MEMBERS)) {
                    if (field.IsDefined(typeof(SerializeField)) && typeof(Object).IsAssignableFrom(field.FieldType) && field.GetValue(component) == null) {
                        var child = new GameObject(field.Name);
                        child.transform.parent = transform;
                        field.SetValue(component, field.FieldType == typeof(GameObject) ? child : child.AddComponent(field.FieldType));
                    }
                }
            }
            Call(component, "Awake");
            return component;
        }

        // The first active object whose path ("a/b" for a child) ends with the given one.
        public static GameObject Find(string path) {
            return SceneManager.GetActiveScene().GetActiveObjects()
                .FirstOrDefault(o => o.path == path || o.path.EndsWith("/" + path)).gameObject;
        }

        internal static void Call(Component component, string method) {
            for (var t = component.GetType(); t != null; t = t.BaseType) {
                var info = t.GetMethod(method, MEMBERS, Type.EmptyTypes);
                if (info != null) {
                    info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component {
        private Transform parentTransform;
        internal readonly List<Transform> children = new();
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent {
            get => parentTransform;
            set {
                if (parentTransform == null) {
                    SceneManager.GetActiveScene().roots.Remove(gameObject);
                } else {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                value.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    public static class Application {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();

        // The device's browser: prints what it would open.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        // Stand-in call: one frame. Start once for each active behaviour, Update, then the coroutines
        // waiting for the end of the frame. A scene loaded meanwhile ends the old scene's frame.
        public static void RunFrame() {
            var scene = SceneManager.GetActiveScene();
            var behaviours = scene.GetActiveObjects().SelectMany(o => o.gameObject.GetComponents<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started)) {
                behaviour.started = true;
                GameObject.Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours) {
                if (SceneManager.GetActiveScene() != scene) {
                    return;
                }
                GameObject.Call(behaviour, "Update");
            }
            var routines = scene.coroutines.ToList();
            scene.coroutines.Clear();
            routines.Where(routine => routine.MoveNext()).ToList().ForEach(scene.coroutines.Add);
        }
    }

    public static class Input {
        private static readonly HashSet<KeyCode> held = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // Stand-in call: holds or releases a key.
        public static void SetKey(KeyCode key, bool down) => _ = down ? held.Add(key) : held.Remove(key);
    }
}

namespace UnityEngine.SceneManagement {
    public class Scene {
        public string name { get; }
        internal readonly List<GameObject> roots = new();
        internal readonly List<IEnumerator> coroutines = new();

        internal Scene(string name) {
            this.name = name;
        }

        // Stand-in call: the active objects, depth first, each with its path ("a/b" for a child).
        public IEnumerable<(GameObject gameObject, string path)> GetActiveObjects() {
            return roots.SelectMany(root => Walk(root, null));
        }

        private static IEnumerable<(GameObject, string)> Walk(GameObject gameObject, string parentPath) {
            if (!gameObject.activeSelf) {
                return Enumerable.Empty<(GameObject, string)>();
            }
            var path = parentPath == null ? gameObject.name : parentPath + "/" + gameObject.name;
            return gameObject.transform.children.SelectMany(child => Walk(child.gameObject, path)).Prepend((gameObject, path));
        }
    }

    public static class SceneManager {
        private static Scene activeScene = new Scene("");

        public static event UnityAction<Scene> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        // Drops the old scene's objects, sets the new scene active and raises sceneLoaded.
        public static void LoadScene(string sceneName) {
            activeScene = new Scene(sceneName);
            sceneLoaded?.Invoke(activeScene);
        }
    }
}
