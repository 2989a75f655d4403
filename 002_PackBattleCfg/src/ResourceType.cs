/// <summary>
/// 资源类型 of a ResourceData; ResourceData.Create leaves it at its default value.
/// </summary>
public enum ResourceType
{
}
