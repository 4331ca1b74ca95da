/*
 * Stand-in for Unity's sound, animation and drawing components, written from what the game's
 * scripts call; not Unity's code. AudioSource plays clips for their length; Animation plays named
 * clips; Animator plays states whose animation events (method name, optional argument, time) are
 * sent with SendMessage as the state plays. Renderer, GUITexture, TextMesh, TrailRenderer and
 * Camera hold state only: nothing is drawn.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        bool playing, paused, oneShot;
        float position;

        public bool isPlaying { get { return playing && !paused; } }

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            playing = true;
            paused = false;
            position = 0f;
        }

        public void Stop() { playing = paused = false; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }

        // Plays the clip once on a temporary object that is destroyed when the clip ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 point, float volume)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = point;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.oneShot = true;
            source.Play();
        }

        internal void Advance(float dt)
        {
            if (!isPlaying || !enabled) return;
            position += dt * pitch;
            if (position < clip.length) return;
            if (loop) { position -= clip.length; return; }
            playing = false;
            if (oneShot) Destroy(gameObject);
        }

        internal override void EngineDisable() { Stop(); }
    }

    public class Animation : Behaviour
    {
        class Clip { public string name; public float length; public bool loop; }

        readonly List<Clip> clips = new List<Clip>();
        Clip current;
        float time;
        bool playing;

        /// <summary>Adds a clip; the first one added is the default that Play() plays.</summary>
        public void AddClip(string clipName, float length, bool loop)
        {
            clips.Add(new Clip { name = clipName, length = length, loop = loop });
        }

        public bool isPlaying { get { return playing; } }

        public bool IsPlaying(string clipName) { return playing && current.name == clipName; }

        public bool Play() { return clips.Count > 0 && Play(clips[0].name); }

        public bool Play(string clipName)
        {
            Clip clip = clips.Find(c => c.name == clipName);
            if (clip == null)
            {
                Engine.Log("[Animation] " + name + " has no clip " + clipName);
                return false;
            }
            current = clip;
            time = 0f;
            playing = true;
            return true;
        }

        // Starts the clip unless it is already playing, which then goes on without a restart.
        public void CrossFade(string clipName, float fadeLength)
        {
            if (!IsPlaying(clipName)) Play(clipName);
        }

        public void Stop() { playing = false; }

        public void Stop(string clipName) { if (IsPlaying(clipName)) playing = false; }

        internal void Advance(float dt)
        {
            if (!playing) return;
            time += dt;
            if (time < current.length) return;
            if (current.loop) time %= current.length; else playing = false;
        }
    }

    public class Animator : Behaviour
    {
        class AnimationEvent { public float time; public string method; public object argument; }
        class State { public string name; public float length; public List<AnimationEvent> events = new List<AnimationEvent>(); }

        readonly List<State> states = new List<State>();
        readonly Dictionary<string, string> triggers = new Dictionary<string, string>();
        State current;
        float time;
        bool fresh;

        /// <summary>Adds a state; the first one added is the state the Animator starts in.</summary>
        public void AddState(string stateName, float length)
        {
            states.Add(new State { name = stateName, length = length });
        }

        public void AddEvent(string stateName, float eventTime, string method, object argument = null)
        {
            states.Find(s => s.name == stateName).events.Add(new AnimationEvent { time = eventTime, method = method, argument = argument });
        }

        /// <summary>A trigger that moves the Animator to the named state.</summary>
        public void AddTrigger(string trigger, string stateName) { triggers[trigger] = stateName; }

        public string CurrentState { get { return current == null ? null : current.name; } }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            State state = states.Find(s => s.name == stateName);
            if (state == null)
            {
                Engine.Log("[Animator] " + name + " has no state " + stateName);
                return;
            }
            current = state;
            time = normalizedTime * state.length;
            fresh = true;
            Engine.Log("[Animator] " + name + " plays " + stateName);
        }

        public void SetTrigger(string trigger)
        {
            string target;
            if (triggers.TryGetValue(trigger, out target)) Play(target, -1, 0f);
        }

        internal override void EngineEnable()
        {
            if (states.Count > 0) Play(states[0].name, -1, 0f);
        }

        // Sends the events that the step passes; an event that starts another state ends the step.
        internal void Advance(float dt)
        {
            if (current == null) return;
            State state = current;
            float start = time;
            bool first = fresh;
            time += dt;
            fresh = false;
            foreach (AnimationEvent e in state.events.ToArray())
            {
                if ((first ? e.time >= start : e.time > start) && e.time <= time)
                {
                    gameObject.SendMessage(e.method, e.argument);
                    if (current != state) return;
                }
            }
        }
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }
}
