/// <summary>
/// Type of a member that ReflectionScript describes.
/// </summary>
public enum MEMBERTYPE
{
}
