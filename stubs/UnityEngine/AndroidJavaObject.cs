// Stand-in for the Unity engine's UnityEngine.AndroidJavaObject (with AndroidJavaException): the bridge to the device's Java plug-ins, which are not here; an object is made for any class name and its calls do nothing.
using System;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }
}
