// Stand-in for the Unity engine: text, sound, animation and UI components, with only the members
// that the app's scripts call. Nothing is drawn; a sound is its clip's name, printed when it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name);
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
