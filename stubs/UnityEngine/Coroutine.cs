// Stands in for the Unity engine: coroutines and the things they can wait for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    // Waits while keepWaiting is true; the engine runs it as a nested routine.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return !_predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return _predicate(); } }
    }

    // A running routine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal readonly string MethodName;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        object _waitFor;
        int _frame;
        float _resumeAt;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Owner = owner;
            Routine = routine;
            MethodName = methodName;
            _stack.Push(routine);
        }

        // Whether the routine may go on in this phase of the frame.
        internal bool Ready(EngineLoop.Phase phase)
        {
            if (Done) return false;
            if (_waitFor is WaitForEndOfFrame) return phase == EngineLoop.Phase.EndOfFrame;
            if (_waitFor is WaitForFixedUpdate) return phase == EngineLoop.Phase.Fixed;
            if (phase != EngineLoop.Phase.Update) return false;
            if (_waitFor is WaitForSeconds) return Time.time >= _resumeAt;
            var c = _waitFor as Coroutine;
            if (c != null) return c.Done;
            var op = _waitFor as AsyncOperation;
            if (op != null) return op.isDone;
            return Time.frameCount > _frame;
        }

        // A yielded IEnumerator (a CustomYieldInstruction such as WWW, a request, a nested routine) runs at once up to its
        // first yield; one already done there lets the routine that yielded it go on in the coroutine pass of a later
        // frame (Unity queries keepWaiting after Update), never inside StartCoroutine.
        internal void Step()
        {
            IEnumerator yielded = null;
            while (_stack.Count > 0 && !Done)
            {
                IEnumerator top = _stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more)
                {
                    _stack.Pop();
                    if (top != yielded) continue;
                    _waitFor = null;
                    _frame = Time.frameCount;
                    return;
                }
                object y = top.Current;
                var nested = y as IEnumerator;
                if (nested != null) { _stack.Push(yielded = nested); continue; }
                _waitFor = y;
                _frame = Time.frameCount;
                var seconds = y as WaitForSeconds;
                if (seconds != null) _resumeAt = Time.time + seconds.Seconds;
                return;
            }
            Stop();
            // Routines waiting for this one go on at once.
            foreach (Coroutine c in EngineLoop.Coroutines.Where(c => c._waitFor == this).ToList())
                if (!c.Done) c.Step();
        }

        internal void Stop()
        {
            Done = true;
            EngineLoop.Coroutines.Remove(this);
        }
    }
}
