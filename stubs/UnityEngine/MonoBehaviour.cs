// Stand-in for the Unity engine's UnityEngine.MonoBehaviour: a script whose message methods the engine calls by name.
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        bool started;
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }

        internal void RunStart()
        {
            if (started) return;
            started = true;
            Invoke("Start");
        }

        // Calls a message method (Awake, Start, Update, ...) declared on the script, whatever its visibility.
        internal void Invoke(string message)
        {
            for (System.Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (m != null) { m.Invoke(this, null); return; }
            }
        }
    }
}
