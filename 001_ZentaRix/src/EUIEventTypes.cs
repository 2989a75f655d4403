/// <summary>
/// UI events an activity's join parameter names in its event field. The number is the feature
/// number that GEUIOPENByID opens (OpenUIManager.OpenFuncById), which is the Common.Window id.
/// </summary>
public enum EUIEventTypes
{
    UI_OpenDungeonManorPanel = Common.Window.Dungeon,
}
