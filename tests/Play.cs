// Plays the game as the example does: Host builds the scenes and runs each typed line as a frame.
using System.IO;
using FalcoEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly string prefs = Path.GetTempFileName();

    // Starts on scene with these prefs saved by an earlier run.
    protected void Start(string scene, params (string key, int value)[] saved)
    {
        PlayerPrefs.Load(prefs);
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        PlayerPrefs.Save();
        Host.Start(prefs, scene);
    }

    protected static bool Run(string line, int frames = 1)
    {
        bool going = true;
        for (int i = 0; i < frames && going; i++)
        {
            going = Host.Step(line);
        }
        return going;
    }

    // A click: held for one frame, let go in the next.
    protected static void Click(string button = "MOUSE0")
    {
        Run(button);
        Run("");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    // Reads the prefs back from the file, as the next start would.
    protected int Saved(string key)
    {
        PlayerPrefs.Load(prefs);
        return PlayerPrefs.GetInt(key);
    }
}
