/// <summary>
/// Kind of a file in the resource file list, as the list and the zip settings number it (a zip
/// file defaults to 9).
/// </summary>
public enum DataListType
{
}
