using UnityEngine;

/// <summary>
/// One row of the area map's mark list (NPCs, monsters, teleports of the current map): shows the
/// mark's text, and a click walks to the mark and shows its name on the map.
/// </summary>
public class UIAreaMarkListItem : EXUIListItemTest
{
    private UIButton mButton;
    private ExUIRichLabel mNameLabel;

    private CMarkInfo mMarkInfo;
    private CMapMarkInfo mMapInfo;
    private UIAreaMapPath mAreaPath;
    private CUIAreaMapPanel mAreaPanel;

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mNameLabel = ObjectCommon.GetChildRichLabel(obj, "rl");
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }
        mButton = obj.GetComponent<UIButton>();
        if (mButton != null)
        {
            // Set replaces the handler, so a reused row never runs an older one.
            EventDelegate.Set(mButton.onClick, OnClick);
        }
    }

    public void SetMarkInfo(CMarkInfo markInfo, CMapMarkInfo mapInfo, UIAreaMapPath areaPath, CUIAreaMapPanel areaPanel)
    {
        mMarkInfo = markInfo;
        mMapInfo = mapInfo;
        mAreaPath = areaPath;
        mAreaPanel = areaPanel;

        if (mNameLabel != null)
        {
            mNameLabel.text = markInfo != null ? markInfo.text : string.Empty;
        }
    }

    private void OnClick()
    {
        if (mMarkInfo == null || mMapInfo == null)
        {
            return;
        }
        if (mAreaPath != null)
        {
            mAreaPath.Move2Target(mMarkInfo, mMapInfo);
        }
        if (mAreaPanel != null)
        {
            mAreaPanel.Move2Target(mMarkInfo);
        }
    }
}
