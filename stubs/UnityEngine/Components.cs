// Stand-in for the Unity engine (not the engine itself): the built-in components the scripts use.
// Nothing is drawn or heard here; each keeps the state the scripts read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Triggers set so far, in order.</summary>
        public List<string> Triggers { get; } = new List<string>();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically = true;

        public bool isPlaying { get; private set; }

        private void OnEnable()
        {
            isPlaying |= playAutomatically;
        }

        /// <summary>Plays the clip from its start.</summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object.</summary>
        public static Camera main
        {
            get
            {
                return GameObject.all.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public class MeshRenderer : Component
    {
        public int sortingOrder { get; set; }
    }

    /// <summary>Alive for duration seconds after its object is activated.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        private float startTime;

        private void OnEnable()
        {
            startTime = Time.time;
        }

        public bool IsAlive()
        {
            return Time.time < startTime + duration;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no audio device: the clip is only logged.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("AudioSource: playing " + clip.name);
        }
    }
}
