namespace T3GameClient
{
    /// <summary>
    /// One shared instance per type T, created on first use (or by CreateInstance).
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T mInstance = null;

        public static T GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new T();
            }
            return mInstance;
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
    }
}
