// Stands in for the Unity engine: the player loop. The host (the start program or a test) drives it:
//   EngineLoop.RunFrame()            one frame, its delta being the real time since the last frame (at most maximumDeltaTime)
//   EngineLoop.RunFrame(float delta) one frame of that many seconds
//   EngineLoop.RunFrames(int count, float delta)
//   EngineLoop.Reset()               destroys every object and clears the scenes, time and queues
//   EngineLoop.Pause(bool paused)    sends OnApplicationPause(paused)
//   EngineLoop.DataFolder            where persistentDataPath, temporaryCachePath and the PlayerPrefs file live
//   EngineLoop.quitRequested         set once the game calls Application.Quit (the host then stops)
// A frame: pending scene loads, time, FixedUpdate steps, Start for new behaviours, Update, coroutines,
// Invoke timers, LateUpdate, the objects Destroy marked go (before rendering, as in Unity), end-of-frame coroutines,
// then the host's input of the frame (EngineInput) is cleared. Coroutines and Invoke timers go on in Unity's delayed-call
// pass, which leaves the calls made during it (a Destroy among them) for its next pass: what they mark goes in the next
// frame, after the scene load that frame starts with.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour Target;
            internal readonly string MethodName;
            internal float Due;
            internal readonly float Rate;

            internal Invocation(MonoBehaviour target, string methodName, float delay, float rate)
            {
                Target = target;
                MethodName = methodName;
                Due = Time.time + delay;
                Rate = rate;
            }
        }

        public static float maximumDeltaTime = 1f / 3f;
        public static string DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "player-data");
        public static bool quitRequested;

        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        // Callbacks run at the start of the next frame (scene loads, finished async operations).
        internal static readonly List<Action> NextFrame = new List<Action>();
        static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        // What Destroy marked: the object, when it is due, and the first frame that may destroy it.
        static readonly List<(Object Obj, float Due, int Frame)> Doomed = new List<(Object Obj, float Due, int Frame)>();
        static float _fixedTime, _lastRealtime = -1f;
        static bool _delayedCallPass;

        internal static void Track(MonoBehaviour b) { if (!Behaviours.Contains(b)) Behaviours.Add(b); }

        internal static void Forget(MonoBehaviour b)
        {
            Behaviours.Remove(b);
            Invokes.RemoveAll(i => i.Target == b);
        }

        internal static void ScheduleDestroy(Object obj, float delay) { Doomed.Add((obj, Time.time + delay, _delayedCallPass ? Time.frameCount + 1 : Time.frameCount)); }

        public static void RunFrame()
        {
            float now = Time.realtimeSinceStartup;
            float delta = _lastRealtime < 0f ? 0f : Math.Min(now - _lastRealtime, maximumDeltaTime);
            RunFrame(delta);
        }

        public static void RunFrames(int count, float delta)
        {
            for (int i = 0; i < count; i++) RunFrame(delta);
        }

        public static void RunFrame(float delta)
        {
            _lastRealtime = Time.realtimeSinceStartup;
            foreach (Action a in Drain(NextFrame)) a();
            Time.frameCount++;
            Time.unscaledDeltaTime = delta;
            Time.unscaledTime += delta;
            Time.deltaTime = delta * Time.timeScale;
            Time.time += Time.deltaTime;

            while (_fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                _fixedTime += Time.fixedDeltaTime;
                Call("FixedUpdate");
                Resume(Phase.Fixed);
            }
            foreach (MonoBehaviour b in Running())
                if (!b._started && b._live)
                {
                    b._started = true;
                    b.Message("Start");
                }
            Call("Update");
            _delayedCallPass = true;
            Resume(Phase.Update);
            foreach (Invocation i in Invokes.Where(i => i.Due <= Time.time).ToList())
            {
                if (i.Rate >= 0f) i.Due += Math.Max(i.Rate, 0.001f);
                else Invokes.Remove(i);
                if (i.Target) i.Target.Message(i.MethodName);
            }
            _delayedCallPass = false;
            Call("LateUpdate");
            foreach (var d in Doomed.Where(d => d.Due <= Time.time && d.Frame <= Time.frameCount).ToList())
            {
                Doomed.Remove(d);
                if (d.Obj) d.Obj.DestroyNow();
            }
            Resume(Phase.EndOfFrame);
            EngineInput.EndFrame();
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) b.Message("OnApplicationPause", paused);
        }

        // Destroys every object and starts the clock and the scenes afresh.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All().Where(g => g.transform.parent == null)) go.DestroyNow();
            foreach (Object o in Object.Live.ToList()) o.DestroyNow();
            Coroutines.Clear();
            Invokes.Clear();
            NextFrame.Clear();
            Behaviours.Clear();
            Doomed.Clear();
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = _fixedTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.Restart();
            _lastRealtime = -1f;
            quitRequested = false;
            EngineInput.Reset();
            SceneManager.Reset();
            Caching.Clear();
        }

        static List<T> Drain<T>(List<T> list)
        {
            var items = list.ToList();
            list.Clear();
            return items;
        }

        // Behaviours enabled on active objects, not destroyed.
        static List<MonoBehaviour> Running()
        {
            Behaviours.RemoveAll(b => b._destroyed);
            return Behaviours.Where(b => b._live).ToList();
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Running())
                if (b._live && b._started) b.Message(message);
        }

        static void Resume(Phase phase)
        {
            foreach (Coroutine c in Coroutines.ToList())
                if (c.Ready(phase)) c.Step();
        }
    }
}
