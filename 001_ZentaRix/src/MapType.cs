/// <summary>
/// Map view of the area map panel; the number is also the panel's show parameter.
/// </summary>
public enum MapType
{
    MapType_Unknown = 0,
    MapType_Area,
    MapType_Country,
    MapType_World,
}
