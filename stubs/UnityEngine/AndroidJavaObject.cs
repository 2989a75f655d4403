// Stand-in for the Unity engine's UnityEngine.AndroidJavaObject: the bridge to Java objects, which only an Android player has; here, as on any desktop player, making one fails.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new Exception("JNI: no Java VM on this player, cannot create " + className);
        }

        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }
}
