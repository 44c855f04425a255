// Stand-in for the Unity engine: camera, animations, GUI textures and texts, audio sources and
// the asset types scripts refer to. Nothing is drawn or heard; each keeps the state scripts read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first active camera of the scene.</summary>
        public static Camera main
        {
            get
            {
                return Engine.allObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        /// <summary>One world unit is one screen width or height, the camera at the screen's centre.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3((d.x + 0.5f) * Screen.width, (d.y + 0.5f) * Screen.height, d.z);
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public int layer;
        public float time;
        internal bool playing;
    }

    /// <summary>
    /// Clips are blank placeholders: a clip asked for by name exists with the default length, and a
    /// played clip stops once that much scaled time has passed.
    /// </summary>
    public class Animation : Behaviour
    {
        public static float defaultLength = 0.5f;

        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationClip defaultClip;

        public AnimationClip clip
        {
            get
            {
                if (defaultClip == null) defaultClip = new AnimationClip { name = gameObject.name, length = this[gameObject.name].length };
                return defaultClip;
            }
            set { defaultClip = value; }
        }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                {
                    state = new AnimationState { name = name, length = defaultLength };
                    states[name] = state;
                }
                return state;
            }
        }

        public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

        public bool Play() { return Play(clip.name); }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            state.time = 0;
            state.playing = true;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; }
        }

        public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing; }

        internal void advance(float deltaTime)
        {
            foreach (AnimationState s in states.Values.Where(s => s.playing))
            {
                s.time += deltaTime;
                if (s.time >= s.length) s.playing = false;
            }
        }

        internal override void onCloned()
        {
            states = states.Values.ToDictionary(s => s.name, s => new AnimationState { name = s.name, length = s.length, layer = s.layer });
            defaultClip = null;
        }
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Straight lines between keys, held flat before the first key and after the last.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    /// <summary>A screen-space image: its transform gives the viewport position, pixelInset the pixels.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    /// <summary>A sound source; a sound that does not loop stops after its clip length.</summary>
    public class AudioSource : Behaviour
    {
        public string clipName;
        public float length = 1;
        public bool loop;
        public float volume = 1;
        public bool mute;
        float time;

        public bool isPlaying { get; private set; }

        public void Play() { time = 0; isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal void advance(float deltaTime)
        {
            time += deltaTime;
            if (isPlaying && !loop && time >= length) isPlaying = false;
        }
    }
}
