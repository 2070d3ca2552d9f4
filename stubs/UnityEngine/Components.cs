// Stand-in for the Unity engine's built-in components and saved preferences: they keep state, and render, sound and simulate nothing.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer, StopAll }
    public enum WrapMode { Default, Once, Loop }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public AnimationState this[string name] => states.GetValueOrDefault(name);
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation))
                return false;
            playing = animation;
            return true;
        }

        /// <summary>
        /// Switches to the clip at once and ignores fadeLength and mode, unlike Unity, which blends
        /// the clips over fadeLength.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public void Stop() => playing = null;
        public bool IsPlaying(string name) => playing == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The flag then stays true for good, unlike Unity, where isPlaying turns false once a
        /// non-looping clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Collider : Component { }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    /// <summary>Moves its object straight toward its destination at its speed each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool autoBraking = true;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        /// <summary>Its paths are straight lines, ready as soon as the destination is set.</summary>
        public bool pathPending => false;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            float step = speed * Time.deltaTime, left = remainingDistance;
            // Moves all the way to the destination in a straight line, ignoring stoppingDistance
            // and autoBraking, unlike Unity's agent, which stops within stoppingDistance and
            // follows the navmesh.
            transform.position = left <= step ? destination : transform.position + (destination - transform.position) * (step / left);
        }
    }

    /// <summary>Kept in a file in the working directory, so saved values outlast a run.</summary>
    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, string> saved;

        static Dictionary<string, string> Saved => saved ??= File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Set(string key, string value)
        {
            Saved[key] = value;
            File.WriteAllLines(Path, Saved.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => int.TryParse(Saved.GetValueOrDefault(key), out var v) ? v : 0;
        public static float GetFloat(string key) => float.TryParse(Saved.GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => Saved.ContainsKey(key);

        public static void DeleteAll()
        {
            Saved.Clear();
            File.Delete(Path);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { }
}
