// Stand-in for the Unity engine's UnityEngine.Coroutine and what a coroutine can wait on (YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation, CustomYieldInstruction).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    // A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits on.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeTime;
        internal int yieldedFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            root = routine;
            stack.Push(routine);
        }

        internal void Stop() { done = true; stack.Clear(); waitingOn = null; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Something loading in the background; a coroutine yielding it resumes once isDone.
    public class AsyncOperation : YieldInstruction
    {
        bool finished;
        float progressValue;

        public virtual bool isDone { get { return finished; } }
        public virtual float progress { get { return finished ? 1f : progressValue; } }
        public int priority { get; set; }

        internal void Finish() { finished = true; progressValue = 1f; }
    }

    // A yield object the game defines: waits while keepWaiting.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
}
