/*
 * The engine host's part: starts on the menu, turns each typed line into one frame's input, runs
 * the frame, builds the scene that the scripts load, and prints what a player would see change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FalcoEngine;

public static class Host
{
    public const float FrameTime = 1 / 60f;
    // The scene that is playing.
    public static string scene;
    static Dictionary<object, string> seen = new Dictionary<object, string>();

    // Starts afresh with the prefs saved in prefsFile, on the menu as the game does.
    public static void Start(string prefsFile, string firstScene = "Scenes/Menu.scene")
    {
        Engine.Reset();
        PlayerPrefs.Load(prefsFile);
        Load(firstScene);
    }

    static void Load(string name)
    {
        Console.WriteLine("load " + name);
        scene = name;
        Engine.Clear();
        Scenes.Build(name);
        seen.Clear();
        Report(false);
    }

    // Plays one line as a frame: key names, MOUSE0 / MOUSE1, "look DX DY", "type TEXT".
    // Returns false once the game has quit.
    public static bool Step(string line)
    {
        List<ScanCode> keys = new List<ScanCode>();
        List<int> buttons = new List<int>();
        Vector2 move = new Vector2(0, 0);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length; i++)
        {
            if (words[i] == "type")
            {
                TextInput input = GameObject.Find("Text input")?.GetComponent<TextInput>();
                if (input != null)
                {
                    input.text += string.Join(" ", words, i + 1, words.Length - i - 1);
                }
                break;
            }
            if (words[i] == "look" && i + 2 < words.Length)
            {
                move = new Vector2(float.Parse(words[i + 1], CultureInfo.InvariantCulture), float.Parse(words[i + 2], CultureInfo.InvariantCulture));
                i += 2;
            }
            else if (words[i] == "MOUSE0" || words[i] == "MOUSE1")
            {
                buttons.Add(words[i][5] - '0');
            }
            else if (Enum.TryParse(words[i], out ScanCode key) && Enum.IsDefined(key))
            {
                keys.Add(key);
            }
            else
            {
                Console.WriteLine("unknown input: " + words[i]);
            }
        }
        Input.SetFrame(keys, buttons, move);
        Engine.Frame(FrameTime);
        Report(true);
        if (Engine.quit)
        {
            Console.WriteLine("quit");
            return false;
        }
        if (Engine.sceneToLoad != null)
        {
            Load(Engine.sceneToLoad);
        }
        return true;
    }

    // Prints what changed since the last look: objects switched on or off or moved (in whole
    // units, relative to the object they hang under), texts, sounds and the cursor.
    static void Report(bool print)
    {
        Note(print, "cursor", Cursor.locked ? "cursor locked" : "cursor free");
        foreach (GameObject o in Engine.objects)
        {
            Note(print, o, o.name + (o.enabled ? " on" : " off"));
            Vector3 p = o.transform.localPosition;
            Note(print, o.transform, $"{o.name} at ({(int)MathF.Round(p.x)}, {(int)MathF.Round(p.y)}, {(int)MathF.Round(p.z)})");
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                Note(print, text, o.name + " says \"" + text.text + "\"");
            }
            AudioSource source = o.GetComponent<AudioSource>();
            if (source != null)
            {
                Note(print, source, o.name + (source.isPlaying ? " plays " + source.audioClip?.name : " is silent"));
            }
        }
    }

    static void Note(bool print, object key, string state)
    {
        state = state.TrimEnd();
        if (seen.TryGetValue(key, out string last) && last == state)
        {
            return;
        }
        seen[key] = state;
        if (print)
        {
            Console.WriteLine(state);
        }
    }
}
