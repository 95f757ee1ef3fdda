// Stand-in for the Unity engine: coroutines and the yield instructions, stepped by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object wait;
        internal int frame;
        internal float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    // completes when the work behind it is done (a download, an asset load...)
    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> doneWhen;
        internal volatile bool doneFlag;

        public bool isDone => doneFlag || (doneFlag = doneWhen != null && doneWhen());
        /// <summary>
        /// Progress is only ever 0 or 1 in this stub. Unity reports values in between, and a scene
        /// load with allowSceneActivation off holds at 0.9.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    internal static class Coroutines
    {
        internal enum Phase { Now, Fixed, Update, EndOfFrame }

        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner == null ? "null" : owner.name) + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            running.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(Coroutine co) { if (co != null) co.done = true; }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in running) if (co.owner == owner && co.routine == routine) co.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in running) if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        internal static void Clear() => running.Clear();

        private static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.frame = Time.frameCount;
                co.until = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
                if (!Ready(co, Phase.Now)) return;
            }
        }

        private static bool Ready(Coroutine co, Phase phase)
        {
            bool later = phase == Phase.Update && Time.frameCount > co.frame;
            switch (co.wait)
            {
                case null: return later;
                case WaitForSeconds _: return phase == Phase.Update && Time.time >= co.until;
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == Phase.Fixed;
                case Coroutine c: return c.done && phase != Phase.Fixed && phase != Phase.EndOfFrame;
                case AsyncOperation op: return op.isDone && (phase == Phase.Update || phase == Phase.Now);
                case WWW www: return www.isDone && (phase == Phase.Update || phase == Phase.Now);
                case CustomYieldInstruction cy: return (phase == Phase.Update || phase == Phase.Now) && !cy.keepWaiting;
                default: return later;
            }
        }

        internal static void Resume(Phase phase)
        {
            foreach (var co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co, phase)) Step(co);
            }
            running.RemoveAll(c => c.done);
        }
    }
}
