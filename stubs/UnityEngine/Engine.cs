// Stands in for the Unity engine: the frame loop, input, scenes and resources. Engine is the host's side:
// it registers the code that builds each scene and runs one frame with the keys held during it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static string activeScene;
        internal static string loading;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The live objects without a parent, in creation order
        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(obj => obj.transform.parent is null); }
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Pending Starts, then Updates in creation order, then the frame's Destroys and scene load
        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            MonoBehaviour[] present = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in present.Where(b => !b.started && Running(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in present.Where(b => b.started && Running(b)))
            {
                behaviour.Call("Update");
            }
            if (loading != null)
            {
                destroying.AddRange(Roots.Where(root => !root.kept));
                DestroyPending();
                activeScene = loading;
                loading = null;
                scenes[activeScene]();
            }
            DestroyPending();
        }

        // Empties the world
        public static void Reset()
        {
            destroying.AddRange(objects);
            DestroyPending();
            held.Clear();
            heldBefore.Clear();
            activeScene = null;
            loading = null;
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            // Checks only destruction and active state, since this stub has no enabled flag; Unity
            // also skips disabled scripts.
            return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        private static void DestroyPending()
        {
            foreach (GameObject obj in destroying)
            {
                obj.transform.parent?.children.Remove(obj.transform);
                MarkDestroyed(obj);
            }
            destroying.Clear();
            objects.RemoveAll(obj => obj.destroyed);
            behaviours.RemoveAll(behaviour => behaviour.destroyed);
        }

        private static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = true;
            obj.components.ForEach(component => component.destroyed = true);
            obj.transform.children.ForEach(child => MarkDestroyed(child.gameObject));
        }
    }

    /// <summary>
    /// Only seven keys, numbered from 0, whereas Unity's KeyCode has many more with other values,
    /// such as 13 for Return.
    /// </summary>
    public enum KeyCode
    {
        Return,
        Escape,
        H,
        UpArrow,
        DownArrow,
        W,
        S
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.held.Contains(key) && !Engine.heldBefore.Contains(key);
        }
    }

    public static class Resources
    {
        // A T named path where Assets/Resources holds a file of that name, any extension
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
            // Returns a new empty object that carries only the name, unlike Unity, which loads the
            // asset's contents.
            return found ? new T { name = path } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
