// A stand-in for Falco Engine's scripting API: sound, text, materials and video. Nothing is heard
// or drawn; each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace FalcoEngine
{
    public class AudioClip
    {
        public string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip audioClip;
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class TextInput : Component
    {
        public string text = "";
    }

    public class Texture
    {
    }

    public class Material
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }
    }

    // Plays for length seconds, then raises onEnded, and starts again when it loops.
    public class VideoPlayer : Component
    {
        public Texture texture = new Texture();
        public bool loop;
        public float length = 1;
        public event Action<VideoPlayer> onEnded;
        bool playing = true;
        float time;

        internal void Advance(float seconds)
        {
            if (!playing)
            {
                return;
            }
            time += seconds;
            if (time >= length)
            {
                time = 0;
                playing = loop;
                onEnded?.Invoke(this);
            }
        }
    }
}
