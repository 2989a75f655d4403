/// <summary>
/// 资源等级: which quality level a scene resource belongs to; eResource_Unknown lets
/// AddSceneData/AddPreloadResource take it from the path.
/// </summary>
public enum ResourceLevel
{
    eResource_Unknown,
    eResource_low,
    eResource_main,
    eResource_medium,
    eResource_height,
    High = eResource_height,
    Middle = eResource_medium,
    Low = eResource_main,
}
