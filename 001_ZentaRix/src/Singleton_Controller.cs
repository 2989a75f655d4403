/// <summary>
/// 单例的类
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton_Controller<T> where T : new()
{
    /// <summary>
    /// Created eagerly with new T() when the class is first used, which is why T needs a public
    /// parameterless constructor.
    /// </summary>
    protected static T instance = new T();
    protected Singleton_Controller()
    { }

    public static T Instance
    {
        get { return instance; }
    }


}
