// Stand-in for the Unity engine: animator and audio (they keep their state; nothing plays).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Avatar : Object { }

    public class RuntimeAnimatorController : Object { }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    public struct AnimatorStateInfo
    {
        internal int nameHash;

        public int tagHash { get; internal set; }
        public float normalizedTime { get; internal set; }

        public bool IsName(string name) => nameHash != 0 && Animator.StringToHash(name) == nameHash;
    }

    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; }
    }

    // Nothing plays, so an animation ends as it starts: the animator stays in its resting state,
    // tagged "idle" as the code's idle states are; parameters are kept.
    public class Animator : Behaviour
    {
        private static readonly AnimatorStateInfo Resting = new AnimatorStateInfo { tagHash = StringToHash("idle") };
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private AnimatorStateInfo _state = Resting;

        public Avatar avatar { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }

        public bool isInitialized => runtimeAnimatorController != null && gameObject.activeInHierarchy;

        // Unity's hash is a CRC-32 of the name
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (var k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        private readonly Dictionary<int, string> _names = new Dictionary<int, string>();

        public void SetBool(string name, bool value) => _parameters[Named(name)] = value;

        private int Named(string name) { var h = StringToHash(name); _names[h] = name; return h; }

        // the driver's show lists the bools set by name, e.g. " anim=True"
        internal string Described()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var p in _parameters)
                if (p.Value is bool && _names.TryGetValue(p.Key, out var n)) sb.Append(' ').Append(n).Append('=').Append(p.Value);
            return sb.ToString();
        }
        public void SetInteger(string name, int value) => _parameters[StringToHash(name)] = value;
        public void SetTrigger(string name) => _parameters[StringToHash(name)] = true;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => _state;
        public bool IsInTransition(int layerIndex) => false;
        public void ForceStateNormalizedTime(float normalizedTime) => _state.normalizedTime = normalizedTime;

        // forgets parameter values, as rebinding does
        public void Rebind()
        {
            _parameters.Clear();
            _state = Resting;
        }
    }

    public class AudioListener : Behaviour { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        private bool _playing;
        private float _startTime, _pausedAt = -1;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;

        public bool isPlaying =>
            _playing && clip != null && (loop || Time.time - _startTime < clip.length);

        public void Play()
        {
            _startTime = _pausedAt >= 0 ? Time.time - _pausedAt : Time.time;
            _pausedAt = -1;
            _playing = true;
        }

        public void Stop()
        {
            _playing = false;
            _pausedAt = -1;
        }

        // a one-shot is heard over the source's own clip; nothing is heard here
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public void Pause()
        {
            if (!_playing) return;
            _pausedAt = Time.time - _startTime;
            _playing = false;
        }
    }
}
