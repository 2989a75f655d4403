/// <summary>
/// ClientEvent's GetParameter with an out argument (the class has the ref one; C# allows no
/// ref/out overload pair).
/// </summary>
public static class ClientEventExtensions
{
    /// <summary>
    /// Sets value to the parameter at index when it is a T, else default(T).
    /// </summary>
    public static void GetParameter<T>(this ClientEvent eve, out T value, int index)
    {
        value = eve.GetParameter<T>(index);
    }
}
