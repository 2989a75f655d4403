using System;
using System.Collections.Generic;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// The client's event queue. AddEvent hands out a pooled ClientEvent and queues it; OnUpdate,
    /// called once a frame, hands each queued event whose active time has come to the functions
    /// registered for its id, then returns it to the pool. At most MaxEventCount events are queued
    /// at a time: beyond that AddEvent returns null.
    /// </summary>
    public class ClientEventManager : Singleton<ClientEventManager>
    {
        public static ClientEventManager Singleton
        {
            get { return GetInstance(); }
        }

        public delegate void VoidDelegate(ClientEvent eve);

        public const int MaxEventCount = 1024;

        private Dictionary<GameEventID, VoidDelegate> mProcessFunctions = new Dictionary<GameEventID, VoidDelegate>();
        private List<ClientEvent> mEvents = new List<ClientEvent>();
        private Stack<ClientEvent> mIdleEvents = new Stack<ClientEvent>();
        // Events whose time has come in the current OnUpdate; kept to spare a list each frame.
        private List<ClientEvent> mReadyEvents = new List<ClientEvent>();

        public void AddProcessFunction(GameEventID id, VoidDelegate func)
        {
            if (func == null)
            {
                return;
            }
            VoidDelegate funcs;
            if (mProcessFunctions.TryGetValue(id, out funcs))
            {
                // A function registered twice for one id is still called once.
                mProcessFunctions[id] = (funcs - func) + func;
            }
            else
            {
                mProcessFunctions[id] = func;
            }
        }

        public void RemoveProcessFunction(GameEventID id, VoidDelegate func)
        {
            VoidDelegate funcs;
            if (func == null || !mProcessFunctions.TryGetValue(id, out funcs))
            {
                return;
            }
            funcs -= func;
            if (funcs == null)
            {
                mProcessFunctions.Remove(id);
            }
            else
            {
                mProcessFunctions[id] = funcs;
            }
        }

        /// <summary>
        /// Queues a new event with the given id and parameters; null when the queue is full.
        /// </summary>
        public ClientEvent AddEvent(GameEventID id, params object[] parameters)
        {
            if (mEvents.Count >= MaxEventCount)
            {
                UnityEngine.Debug.LogWarning("ClientEventManager: event queue full, dropped " + id);
                return null;
            }
            ClientEvent eve = mIdleEvents.Count > 0 ? mIdleEvents.Pop() : new ClientEvent();
            eve.SetID(id);
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    eve.AddParameter(parameters[i]);
                }
            }
            mEvents.Add(eve);
            return eve;
        }

        public ClientEvent AddEvent(uint id)
        {
            return AddEvent((GameEventID)id);
        }

        /// <summary>
        /// Takes a queued event out of the queue without handing it out.
        /// </summary>
        public void RemoveEvent(ClientEvent eve)
        {
            if (eve != null && mEvents.Remove(eve))
            {
                Recycle(eve);
            }
        }

        /// <summary>
        /// Hands a queued event out at once, whatever its active time, and takes it out of the queue.
        /// </summary>
        public void ImmediatelyActiveEvent(ClientEvent eve)
        {
            if (eve == null || !mEvents.Remove(eve))
            {
                return;
            }
            ProcessEvent(eve);
            Recycle(eve);
        }

        /// <summary>
        /// How many more events can be queued now.
        /// </summary>
        public int IdleEventCount()
        {
            return MaxEventCount - mEvents.Count;
        }

        /// <summary>
        /// Hands out the queued events whose active time has come, in the order they were added.
        /// Events added by the functions called here wait for the next call.
        /// </summary>
        public void OnUpdate()
        {
            if (mEvents.Count == 0)
            {
                return;
            }
            float now = UnityEngine.Time.time;
            List<ClientEvent> ready = mReadyEvents;
            ready.Clear();
            for (int i = 0; i < mEvents.Count; i++)
            {
                if (mEvents[i].GetActiveTime() <= now)
                {
                    ready.Add(mEvents[i]);
                }
            }
            for (int i = 0; i < ready.Count; i++)
            {
                // A function called before may have removed or handed out this event already.
                if (!mEvents.Remove(ready[i]))
                {
                    continue;
                }
                ProcessEvent(ready[i]);
                Recycle(ready[i]);
            }
        }

        /// <summary>
        /// Drops every queued event without handing it out.
        /// </summary>
        public void ClearProcessEvent()
        {
            for (int i = 0; i < mEvents.Count; i++)
            {
                Recycle(mEvents[i]);
            }
            mEvents.Clear();
        }

        /// <summary>
        /// Frees the pooled idle events; queued events stay.
        /// </summary>
        public void ResCache()
        {
            mIdleEvents.Clear();
        }

        private void ProcessEvent(ClientEvent eve)
        {
            VoidDelegate funcs;
            if (!mProcessFunctions.TryGetValue(eve.GetID(), out funcs))
            {
                return;
            }
            // A function that throws does not keep the others from the event.
            Delegate[] list = funcs.GetInvocationList();
            for (int i = 0; i < list.Length; i++)
            {
                try
                {
                    ((VoidDelegate)list[i])(eve);
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogError("ClientEventManager: " + eve.GetID() + " " + ex);
                }
            }
        }

        private void Recycle(ClientEvent eve)
        {
            eve.Reset();
            mIdleEvents.Push(eve);
        }
    }
}
