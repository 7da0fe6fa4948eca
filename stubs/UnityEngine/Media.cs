// A stand-in for Unity's engine (UnityEngine): camera, sound, animation and UI text, keeping
// state only (nothing is drawn or heard).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps camera, sound and animation state with no output: a playing sound advances by
    /// Engine.FrameTime and stops at its clip length unless looping, and an animation advances by
    /// Time.deltaTime and sends each event's message once its time is passed.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && !go.destroyed && go.activeInHierarchy) return go.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Channels and stream are ignored, so the clip holds only a name and a length in
            // seconds.
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays in real time: the time scale does not hold a sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [SerializeField] bool playing;
        [SerializeField] float position;
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = clip != null;
            position = 0;
        }

        public void Pause() { playing = false; }

        public void Stop()
        {
            playing = false;
            position = 0;
        }

        internal override void Tick()
        {
            if (!playing) return;
            position += Engine.FrameTime;
            if (position >= clip.length && !loop) Stop();
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        /// <summary>Grows to the last event's time.</summary>
        public float length;

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
            if (evt.time > length) length = evt.time;
        }
    }

    /// <summary>Plays in scaled time; events call SendMessage on this object when their time comes.</summary>
    public class Animation : Behaviour
    {
        [SerializeField] Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip current;
        float played;
        public bool isPlaying { get { return current != null; } }
        public string playingClip { get { return current?.name; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips[newName] = clip;
        }

        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out AnimationClip clip)) return false;
            current = clip;
            played = -1;
            return true;
        }

        internal override void Tick()
        {
            if (current == null) return;
            AnimationClip clip = current;
            float from = played;
            played = played < 0 ? Time.deltaTime : played + Time.deltaTime;
            foreach (AnimationEvent e in clip.events)
                if (e.time > from && e.time <= played && current == clip) SendMessage(e.functionName);
            if (played >= clip.length && current == clip) current = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
