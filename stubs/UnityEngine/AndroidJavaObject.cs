// Stand-in for the Unity engine's UnityEngine.AndroidJavaObject (with AndroidJavaException): the bridge to Java objects, which only an Android player has; here, as on any desktop player, making one fails with AndroidJavaException.
using System;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new AndroidJavaException("JNI: no Java VM on this player, cannot create " + className);
        }

        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }
}
