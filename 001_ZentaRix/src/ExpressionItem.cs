/*
 * A face-picker list cell. Init attaches a SimpleIcon to the cell's sliced sprite and routes
 * clicks to OnClickFace. SetFaceIcon copies a FaceIcon's atlas, icon and phrase and draws the
 * icon. A click then raises a GEGetFaceIcon client event that carries the stored phrase.
 */
using UnityEngine;
using T3GameClient;
using Common;


class ExpressionItem : EXUIListItemTest
{
    private string mAtlas;
    private string mIcon;
    private string mPhrases;
    private SimpleIcon mFaceIcon;

    #region IDisposable
    public override void Release()
    {
        base.Release();
    }
    #endregion

    public override void Init(GameObject obj)
    {
        base.Init(obj);

        // 表情图标
        mFaceIcon = obj.AddComponent<SimpleIcon>();
        mFaceIcon.mSprite = obj.GetComponent<UISlicedSprite>();

        // 表情点击
        UIEventListener mlistener = UIEventListener.Get(obj);
        if (mlistener != null)
        {
            mlistener.onClick = OnClickFace;
        }
    }

    // 根据表情配置信息设置图标
    public void SetFaceIcon(FaceIcon faceIcon)
    {
        // A null entry leaves the previous atlas, icon and phrase in place, so the cell keeps its
        // old picture and its old click payload.
        if (faceIcon == null)
        {
            return;
        }

        mAtlas = faceIcon.mAtlas;
        mIcon = faceIcon.mIcon;
        mPhrases = faceIcon.mPhrases;

        if (mFaceIcon != null)
        {
            mFaceIcon.SetIcon(mAtlas, mIcon, false);
        }
    }

    /// <summary>
    /// 选择了表情图标之后让当前的对话框显示为相应的表情图标
    /// </summary>
    /// <param name="go"></param>
    void OnClickFace(GameObject go)
    {
        ClientEvent faceEvent = Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGetFaceIcon);
        if (faceEvent == null)
        {
            return;
        }

        // 传表情的id
        faceEvent.AddParameter(mPhrases);
    }
}
