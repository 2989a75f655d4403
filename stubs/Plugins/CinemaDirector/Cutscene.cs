// Stand-in for the Cinema Director plug-in's Cutscene: plays the items under it over the frames (Time.deltaTime), pauses, stops, and raises its paused and finished events.
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    public class Cutscene : MonoBehaviour
    {
        enum CutsceneState
        {
            Inactive,
            Playing,
            Paused,
        }

        public float Duration = 30f;
        public bool CanOptimize = true;

        public event CutsceneHandler CutsceneFinished;
        public event CutsceneHandler CutscenePaused;

        float mRunningTime;
        CutsceneState mState = CutsceneState.Inactive;
        CutsceneItem[] mItems;
        readonly HashSet<CutsceneItem> mFired = new HashSet<CutsceneItem>();
        readonly HashSet<CutsceneItem> mEnded = new HashSet<CutsceneItem>();

        // Collects the items once, so later plays need not search the hierarchy again.
        public void Optimize()
        {
            if (CanOptimize) mItems = GetComponentsInChildren<CutsceneItem>();
        }

        public void Play()
        {
            if (mState == CutsceneState.Playing) return;
            if (mState == CutsceneState.Inactive)
            {
                if (mItems == null || !CanOptimize) mItems = GetComponentsInChildren<CutsceneItem>();
                mRunningTime = 0f;
                mFired.Clear();
                mEnded.Clear();
                Advance(0f);
            }
            mState = CutsceneState.Playing;
        }

        /// <summary>
        /// Here only the state changes and the event fires; Cinema Director's Cutscene.Pause also
        /// pauses each of its track groups, so running items such as audio stop as well.
        /// </summary>
        public void Pause()
        {
            if (mState != CutsceneState.Playing) return;
            mState = CutsceneState.Paused;
            if (CutscenePaused != null) CutscenePaused(this, new CutsceneEventArgs());
        }

        // Ends the running actions and raises CutsceneFinished.
        public void Stop()
        {
            if (mState == CutsceneState.Inactive) return;
            if (mItems != null)
            {
                foreach (CutsceneItem item in mItems)
                {
                    CinemaActorAction action = item as CinemaActorAction;
                    if (action != null && mFired.Contains(action) && !mEnded.Contains(action))
                    {
                        mEnded.Add(action);
                        foreach (GameObject actor in ActorsOf(action)) action.End(actor);
                    }
                }
            }
            mState = CutsceneState.Inactive;
            mRunningTime = 0f;
            if (CutsceneFinished != null) CutsceneFinished(this, new CutsceneEventArgs());
        }

        void Update()
        {
            if (mState != CutsceneState.Playing) return;
            float delta = Time.deltaTime;
            mRunningTime += delta;
            Advance(delta);
            if (mState == CutsceneState.Playing && mRunningTime >= Duration) Stop();
        }

        // Fires the events reached, and starts, updates and ends the actions.
        void Advance(float delta)
        {
            if (mItems == null) return;
            foreach (CutsceneItem item in mItems)
            {
                if (item == null || !item.gameObject.activeInHierarchy) continue;
                CinemaActorAction action = item as CinemaActorAction;
                if (!mFired.Contains(item))
                {
                    if (item.Firetime > mRunningTime) continue;
                    mFired.Add(item);
                    CinemaActorEvent ev = item as CinemaActorEvent;
                    CinemaAudio audio = item as CinemaAudio;
                    if (ev != null) foreach (GameObject actor in ActorsOf(item)) ev.Trigger(actor);
                    else if (action != null) foreach (GameObject actor in ActorsOf(item)) action.Trigger(actor);
                    else if (audio != null) audio.Trigger();
                }
                if (action == null || mEnded.Contains(action)) continue;
                if (mRunningTime < action.EndTime)
                {
                    foreach (GameObject actor in ActorsOf(action)) action.UpdateTime(actor, mRunningTime - action.Firetime, delta);
                }
                else
                {
                    mEnded.Add(action);
                    foreach (GameObject actor in ActorsOf(action)) action.End(actor);
                }
            }
        }

        // Items outside any track group act on no actor, and are fired once with none.
        static List<GameObject> ActorsOf(CutsceneItem item)
        {
            List<GameObject> actors = item.GetActors();
            if (actors.Count == 0) actors.Add(null);
            return actors;
        }
    }
}
