// Stand-in for the Unity engine: animator and audio (they keep their state; nothing is drawn or heard).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Avatar : Object { }

    // What a controller the data describes holds: states that play for their length (a "loop" state starts
    // again), raise their events at their times and go to the state of the first parameter in "on" that is
    // set (true or not zero; a trigger is used up). The first state is the entry.
    public class RuntimeAnimatorController : Object
    {
        public List<State> states = new List<State>();

        public class State
        {
            public string name;
            public float length = 1f;
            public bool loop;
            public List<Event> events = new List<Event>();
            public Dictionary<string, string> on = new Dictionary<string, string>();
        }

        public class Event
        {
            public float time;
            public string functionName, stringParameter;
        }
    }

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
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public float time { get; set; }
    }

    // With no controller nothing plays, so an animation ends as it starts: the animator stays in its
    // resting state, tagged "idle" as the code's idle states are; parameters are kept. A controller's
    // states play after Update, each frame, and their events call the named method of the object's scripts.
    public class Animator : Behaviour
    {
        private static readonly AnimatorStateInfo Resting = new AnimatorStateInfo { tagHash = StringToHash("idle") };
        private static readonly List<Animator> all = new List<Animator>();
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private readonly HashSet<int> _triggers = new HashSet<int>();
        private AnimatorStateInfo _state = Resting;
        private RuntimeAnimatorController.State _playing;
        private float _time;

        public Animator() { lock (all) all.Add(this); }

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
        public void SetTrigger(string name) { _parameters[StringToHash(name)] = true; _triggers.Add(StringToHash(name)); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => _state;
        public bool IsInTransition(int layerIndex) => false;
        public void ForceStateNormalizedTime(float normalizedTime) => _state.normalizedTime = normalizedTime;

        // forgets parameter values, as rebinding does
        public void Rebind()
        {
            _parameters.Clear();
            _triggers.Clear();
            _state = Resting;
            _playing = null;
        }

        internal static void Animate(float deltaTime)
        {
            Animator[] animators;
            lock (all)
            {
                all.RemoveAll(a => a.destroyed);
                animators = all.ToArray();
            }
            foreach (var a in animators)
                if (a.enabled && a.gameObject.activeInHierarchy && a.runtimeAnimatorController != null && a.runtimeAnimatorController.states.Count > 0)
                    a.Play(deltaTime);
        }

        private void Play(float deltaTime)
        {
            if (_playing == null)
                Enter(runtimeAnimatorController.states[0].name);
            foreach (var to in _playing.on)
            {
                var hash = StringToHash(to.Key);
                if (!_parameters.TryGetValue(hash, out var v) || !(v is bool on ? on : v is int i && i != 0)) continue;
                if (_triggers.Remove(hash)) _parameters[hash] = false;
                Enter(to.Value);
                return;
            }
            var from = _time;
            _time += deltaTime;
            foreach (var e in _playing.events)
                if (e.time > from && e.time <= _time) Raise(e);
            if (_time >= _playing.length)
                _time = _playing.loop ? 0f : _playing.length;
            _state.normalizedTime = _playing.length > 0f ? _time / _playing.length : 1f;
        }

        private void Enter(string name)
        {
            _playing = runtimeAnimatorController.states.Find(x => x.name == name) ?? throw new System.ArgumentException("no state " + name + " in " + runtimeAnimatorController.name);
            _time = 0f;
            _state = new AnimatorStateInfo { nameHash = StringToHash(name) };
        }

        private void Raise(RuntimeAnimatorController.Event e)
        {
            var animationEvent = new AnimationEvent { functionName = e.functionName, stringParameter = e.stringParameter, time = e.time };
            foreach (var c in gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.Send(mb, e.functionName, animationEvent);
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
