// Stand-in for the Unity engine's UnityEngine.Behaviour and MonoBehaviour: scripts whose message methods the engine calls by name; coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb == null || destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
                if (value) mb.Activate();
                else mb.Deactivate(false);
            }
        }

        internal void SetEnabledNoNotify(bool value) { isEnabled = value; }

        public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        public static void print(object message) { Debug.Log(message); }

        // Active object: Awake once, then OnEnable if the behaviour is enabled.
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                CallMessage("Awake", null, false);
                if (destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !onEnableCalled)
            {
                onEnableCalled = true;
                CallMessage("OnEnable", null, false);
            }
        }

        // Object deactivated (its coroutines stop) or behaviour disabled.
        internal void Deactivate(bool objectDeactivated)
        {
            if (objectDeactivated) Engine.StopCoroutines(this, null);
            if (onEnableCalled)
            {
                onEnableCalled = false;
                CallMessage("OnDisable", null, false);
            }
        }

        internal void OnDestroyed()
        {
            if (destroyed) return;
            if (onEnableCalled) { onEnableCalled = false; CallMessage("OnDisable", null, false); }
            if (awoken) CallMessage("OnDestroy", null, false);
            Engine.StopCoroutines(this, null);
            Engine.CancelInvokes(this, null);
            Engine.Unregister(this);
            destroyed = true;
        }

        internal void RunStart()
        {
            if (started) return;
            started = true;
            CallMessage("Start", null, false);
        }

        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // Finds a message method declared on the script, whatever its visibility.
        internal static MethodInfo FindMessage(Type type, string message, object value)
        {
            string key = value == null ? message : message + "|" + value.GetType().FullName;
            Dictionary<string, MethodInfo> byName;
            if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                MethodInfo noArg = null, oneArg = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != message || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) noArg = m;
                    else if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) oneArg = m;
                }
                found = value != null ? (oneArg ?? noArg) : (noArg ?? oneArg);
            }
            byName[key] = found;
            return found;
        }

        // Calls a message method; one returning IEnumerator runs as a coroutine. Exceptions are logged, as the engine does.
        internal bool CallMessage(string message, object value, bool passValue)
        {
            MethodInfo m = FindMessage(GetType(), message, passValue ? value : null);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            try
            {
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // including Awake and OnEnable, whereas Unity does not run Awake as a coroutine.
                object result = m.Invoke(this, args);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return true;
        }

        // ---- Coroutines
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMessage(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        // ---- Invoke
        public void Invoke(string methodName, float time) { Engine.ScheduleInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.ScheduleInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
    }
}
