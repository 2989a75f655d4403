using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// One shared instance of T for each client slot, created on first use (or by CreateInstance).
    /// The slot is Global.g_index, which the main loop sets while it ticks each client (robot
    /// clients have their own slots); with a single client there is one instance per type.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static Dictionary<int, T> mInstances = new Dictionary<int, T>();

        public static T GetInstance()
        {
            return GetInstance(Global.g_index);
        }

        public static T GetInstance(int index)
        {
            T instance;
            if (!mInstances.TryGetValue(index, out instance))
            {
                instance = new T();
                mInstances[index] = instance;
            }
            return instance;
        }

        public static void CreateInstance()
        {
            GetInstance();
        }

        public static T Instance
        {
            get { return GetInstance(); }
        }

        public static T instance
        {
            get { return GetInstance(); }
        }

        public static T singleton
        {
            get { return GetInstance(); }
        }
    }
}
