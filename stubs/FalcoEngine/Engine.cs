// A stand-in for Falco Engine's scripting API: the frame loop, time, input, cursor, log, prefs,
// scene loading and quitting. A host builds a scene, sets each frame's input and calls Frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace FalcoEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // The scene named by the last SceneManager.LoadScene, for the host to build after the frame.
        public static string sceneToLoad;
        public static bool quit;

        // Drops every object of the current scene.
        public static void Clear()
        {
            objects.Clear();
            sceneToLoad = null;
        }

        // Starts afresh, as a new run of the program does.
        public static void Reset()
        {
            Clear();
            quit = false;
            Time.timeScale = 1;
            Cursor.locked = false;
            Cursor.visible = true;
            // Twice: nothing is held now, nor in the frame before.
            Input.EndFrame();
            Input.EndFrame();
        }

        public static IEnumerable<T> Active<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled).ToList();
        }

        // Runs one frame of the given length: videos advance, then every enabled script on an
        // active object gets Start once, then FixedUpdate and Update, found by name.
        public static void Frame(float seconds)
        {
            Time.frameTime = seconds;
            foreach (VideoPlayer video in Active<VideoPlayer>())
            {
                video.Advance(Time.deltaTime);
            }
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (string method in new[] { "Start", "FixedUpdate", "Update" })
            {
                // Start goes to the scripts not started yet, the updates to the started ones.
                bool starting = method == "Start";
                foreach (MonoBehaviour script in scripts)
                {
                    if (!script.enabled || !script.gameObject.activeInHierarchy || script.started == starting)
                    {
                        continue;
                    }
                    script.started = true;
                    MethodInfo call = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                    try
                    {
                        call?.Invoke(script, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            Input.EndFrame();
        }
    }

    public static class Time
    {
        internal static float frameTime;
        public static float timeScale = 1;
        public static float deltaTime => frameTime * timeScale;
    }

    public enum ScanCode { ESCAPE, RETURN, W, A, S, D, SPACE, E }

    public static class Input
    {
        static HashSet<ScanCode> keys = new HashSet<ScanCode>(), lastKeys = new HashSet<ScanCode>();
        static HashSet<int> buttons = new HashSet<int>(), lastButtons = new HashSet<int>();
        public static Vector2 cursorDirection;

        // What the host holds in the coming frame: keys, mouse buttons (0 left, 1 right) and the mouse move.
        public static void SetFrame(IEnumerable<ScanCode> heldKeys, IEnumerable<int> heldButtons, Vector2 move)
        {
            keys = new HashSet<ScanCode>(heldKeys);
            buttons = new HashSet<int>(heldButtons);
            cursorDirection = move;
        }

        internal static void EndFrame()
        {
            lastKeys = keys;
            lastButtons = buttons;
            keys = new HashSet<ScanCode>();
            buttons = new HashSet<int>();
            cursorDirection = new Vector2(0, 0);
        }

        public static bool GetKey(ScanCode key) => keys.Contains(key);
        public static bool GetKeyDown(ScanCode key) => keys.Contains(key) && !lastKeys.Contains(key);
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button) && !lastButtons.Contains(button);
        public static bool GetMouseButtonUp(int button) => !buttons.Contains(button) && lastButtons.Contains(button);
    }

    public static class Cursor
    {
        public static bool locked;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Engine.sceneToLoad = name;
        }
    }

    // Values live in memory; Save writes them to the file that Load read, for the next start.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
