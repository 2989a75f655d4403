// Stand-in for the Unity engine's UnityEngine player loop: the host calls Run/Step to tick behaviours, coroutines, Invoke and Destroy frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float rate;
        }

        sealed class PendingDestroy
        {
            public Object target;
            public float time;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static float fixedAccumulator;
        static bool quit;

        internal static void Register(MonoBehaviour b) { behaviours.Add(b); }
        internal static void Unregister(MonoBehaviour b) { behaviours.Remove(b); }
        internal static void RequestQuit() { quit = true; }

        // Runs frames until the game quits or the frame count is reached; returns the exit code.
        // Frames are paced to the wall clock (1/30 s each) so that the game's clock keeps step with
        // real sockets and files; UNITY_FRAME_PACING=0 runs them back to back.
        public static int Run(int frames)
        {
            return Run(frames, null);
        }

        // The same, with the host's input applied before each frame (as the engine reads its input
        // devices between frames).
        public static int Run(int frames, Action beforeFrame)
        {
            quit = false;
            bool paced = Environment.GetEnvironmentVariable("UNITY_FRAME_PACING") != "0";
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < frames && !quit; i++)
            {
                if (beforeFrame != null) beforeFrame();
                Step();
                if (!paced) continue;
                double ahead = (i + 1) * Time.FrameStep * 1000.0 - clock.Elapsed.TotalMilliseconds;
                if (ahead > 1) System.Threading.Thread.Sleep((int)ahead);
            }
            // OnApplicationQuit goes out only when the game has asked to quit; when the frame
            // count runs out first, no behaviour gets it, unlike Unity, which sends it to the
            // scripts whenever the player exits.
            if (quit)
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (Object.IsAlive(b)) b.CallMessage("OnApplicationQuit", null, false);
            // The result is always 0 whatever the game did, while Unity's Application.Quit(int)
            // lets the game choose the code the player exits with.
            return 0;
        }

        // One frame: Start before a behaviour's first Update, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame.
        public static void Step()
        {
            Time.BeginFrame();
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                FlushDestroys();
            }
            RunStarts();
            CallAll("Update");
            RunInvokes();
            ResumeCoroutines(null);
            Animation.AdvanceAll(Time.deltaTime);
            FlushDestroys();
            RunStarts();
            CallAll("LateUpdate");
            FlushDestroys();
            ResumeCoroutines(typeof(WaitForEndOfFrame));
            FlushDestroys();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && b.isActiveAndEnabled) b.RunStart();
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled && MonoBehaviour.FindMessage(b.GetType(), message, null) != null)
                    b.CallMessage(message, null, false);
        }

        // ---- Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine(owner, routine, methodName);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner != owner) continue;
                if (which == null || ReferenceEquals(which, co.root) || (which is string && (string)which == co.methodName))
                {
                    co.Stop();
                    coroutines.Remove(co);
                }
            }
        }

        // Runs the coroutine until it yields something to wait on, or ends.
        static void Advance(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.Stop();
                    break;
                }
                if (co.done) break;
                if (!more) { co.stack.Pop(); continue; }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                // A WWW is the engine's own wait object, not a nested routine: its download is seen
                // done at the earliest in the next frame, even where it finished at once.
                if (nested != null && !(yielded is WWW)) { co.stack.Push(nested); continue; }
                co.waitingOn = yielded;
                co.yieldedFrame = Time.frameCount;
                WaitForSeconds wait = yielded as WaitForSeconds;
                if (wait != null) co.resumeTime = Time.time + wait.seconds;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, Type phase)
        {
            object w = co.waitingOn;
            if (phase == typeof(WaitForEndOfFrame)) return w is WaitForEndOfFrame;
            if (w is WaitForEndOfFrame) return false;
            if (Time.frameCount <= co.yieldedFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeTime;
            Coroutine other = w as Coroutine;
            if (other != null) return other.done;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            WWW www = w as WWW;
            if (www != null) return www.isDone;
            return true;
        }

        static void ResumeCoroutines(Type phase)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !Object.IsAlive(co.owner)) continue;
                if (Ready(co, phase)) Advance(co);
            }
        }

        // ---- Invoke / InvokeRepeating
        internal static void ScheduleInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new PendingInvoke { owner = owner, method = method, time = Time.time + delay, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(p => p.owner == owner && (method == null || p.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(p => p.owner == owner && (method == null || p.method == method));
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke p in invokes.ToArray())
            {
                if (!invokes.Contains(p) || Time.time < p.time) continue;
                if (!Object.IsAlive(p.owner)) { invokes.Remove(p); continue; }
                if (p.rate < 0f) invokes.Remove(p);
                else p.time += Math.Max(p.rate, Time.deltaTime);
                p.owner.CallMessage(p.method, null, false);
            }
        }

        // ---- Destroy
        internal static void QueueDestroy(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { target = target, time = Time.time + delay });
        }

        static void FlushDestroys()
        {
            foreach (PendingDestroy d in destroys.ToArray())
            {
                if (d.time > Time.time) continue;
                destroys.Remove(d);
                if (Object.IsAlive(d.target)) d.target.DestroyNow();
            }
        }

        // A new level: every root object not kept by DontDestroyOnLoad is destroyed.
        internal static void UnloadScene()
        {
            foreach (GameObject go in GameObject.allObjects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) go.DestroyNow();
        }
    }
}
