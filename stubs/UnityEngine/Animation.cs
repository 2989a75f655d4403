// Stand-in for the Unity engine's UnityEngine.Animation (with AnimationState, AnimationClip, AnimationCurve, Keyframe, WrapMode): states advance with frame time and stop at the clip's end; curves evaluate for real; nothing moves on screen.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    // The engine's handle on an object it tracks; compares to null by the object's presence.
    public class TrackedReference
    {
        public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
        public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public static implicit operator bool(TrackedReference exists) { return !ReferenceEquals(exists, null); }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation owner;
        float t;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time { get { return t; } set { t = value; } }

        public float normalizedTime
        {
            get { return length > 0f ? t / length : 0f; }
            set { t = value * length; }
        }

        internal WrapMode EffectiveWrap
        {
            get
            {
                WrapMode m = wrapMode != WrapMode.Default ? wrapMode : (owner != null ? owner.wrapMode : WrapMode.Default);
                if (m == WrapMode.Default && clip != null) m = clip.wrapMode;
                return m;
            }
        }

        // One frame of play: a non-looping state stops at its end.
        internal void Advance(float dt)
        {
            if (!enabled) return;
            t += dt * speed;
            WrapMode m = EffectiveWrap;
            if (m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever) return;
            if ((speed >= 0f && t >= length) || (speed < 0f && t <= 0f)) { enabled = false; weight = 0f; t = 0f; }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        internal static readonly List<Animation> all = new List<Animation>();
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;

        public Animation() { all.Add(this); }

        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public AnimationClip clip
        {
            get { return defaultClip; }
            set { defaultClip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); }
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states) if (s.name == name) return s;
                return null;
            }
        }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { owner = this, name = newName, clip = clip });
        }

        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => s.clip == clip); }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states) if (s.enabled) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play() { return defaultClip != null && Play(defaultClip.name); }

        // Starts the state from its beginning and stops the others of its layer.
        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null) return false;
            foreach (AnimationState s in states)
                if (s != target && s.layer == target.layer) { s.enabled = false; s.weight = 0f; }
            target.enabled = true;
            target.weight = 1f;
            // This always rewinds, even a state that is already playing. Unity's Play stops the
            // others on the layer but leaves an already playing state where it is.
            target.time = target.speed < 0f ? target.length : 0f;
            return true;
        }

        /// <summary>
        /// Both overloads switch at once, like Play, and any fadeLength is ignored. Unity's
        /// CrossFade fades the new state in and the others out, over 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public void Stop()
        {
            queued.Clear();
            foreach (AnimationState s in states) { s.enabled = false; s.weight = 0f; s.time = 0f; }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) { s.enabled = false; s.weight = 0f; s.time = 0f; }
        }

        // Plays the state once the others have finished.
        public AnimationState PlayQueued(string animation)
        {
            // This stub queues and returns the named state itself. Unity's PlayQueued plays a
            // duplicate state made for the queue and returns that copy.
            AnimationState s = this[animation];
            if (s == null) return null;
            if (!isPlaying) Play(animation);
            else queued.Add(s);
            return s;
        }

        readonly List<AnimationState> queued = new List<AnimationState>();

        // Fades the state toward a weight; with no blending here it plays at once at that weight.
        public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
        public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }

        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState s = this[animation];
            if (s == null) return;
            if (!s.enabled) s.time = 0f;
            s.enabled = targetWeight > 0f;
            s.weight = targetWeight;
        }

        /// <summary>
        /// This is empty in this stub. Unity's Sample applies the pose of the current states to the
        /// object at once.
        /// </summary>
        public void Sample() { }

        internal override void DestroyNow() { all.Remove(this); base.DestroyNow(); }

        // Called once a frame by the frame loop.
        internal static void AdvanceAll(float dt)
        {
            foreach (Animation a in all.ToArray())
            {
                if (!a.isActiveAndEnabled) { if (a.destroyed) all.Remove(a); continue; }
                foreach (AnimationState s in a.states.ToArray()) s.Advance(dt);
                if (a.queued.Count > 0 && !a.isPlaying)
                {
                    AnimationState next = a.queued[0];
                    a.queued.RemoveAt(0);
                    a.Play(next.name);
                }
            }
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    // A curve through keys with Hermite interpolation between them, clamped outside.
    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return keyList.ToArray(); }
            set { keyList = new List<Keyframe>(value ?? new Keyframe[0]); keyList.Sort((a, b) => a.time.CompareTo(b.time)); }
        }

        public int length { get { return keyList.Count; } }
        public Keyframe this[int index] { get { return keyList[index]; } }

        public float Evaluate(float time)
        {
            int n = keyList.Count;
            if (n == 0) return 0f;
            if (n == 1) return keyList[0].value;
            Keyframe first = keyList[0], last = keyList[n - 1];
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            for (int i = 0; i < n - 1; i++)
            {
                Keyframe a = keyList[i], b = keyList[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
                float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
                float h00 = 2 * s3 - 3 * s2 + 1, h10 = s3 - 2 * s2 + s, h01 = -2 * s3 + 3 * s2, h11 = s3 - s2;
                return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
            }
            return last.value;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }
}
