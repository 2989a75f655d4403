/*
 * Shows a short-lived text, and optional icon, above a character's head for the entity in mSlotID.
 * Setting infoData to a new HeadBarInfoData runs Init, which places the object either in screen
 * space or under a shared world-space panel and starts the configured clip on a
 * FloatTextAnimController. The owner calls OnUpdate each frame to follow the entity and turn
 * toward the camera, and once the entity is gone or the clip has finished, EndCheck calls
 * DelegateDestoryHandler instead. Release resets state and parks the object at mUnValidPos so it
 * can be given new data later.
 */
using System;
using UnityEngine;
using T3GameClient;

/// <summary>
/// 头顶动态信息
/// </summary>
public class UIHeadDynamicInfo : MonoBehaviour 
{
    protected HeadBarInfoData mInfoData = null;
    public UILabel mLabel = null;
    protected byte mSlotID = 255;
    protected string mText = string.Empty;
    protected Vector3 mOriginalPos = Vector3.zero;
    public DelegateDestory DelegateDestoryHandler = null;
    public int mFontSize = 0;
    public int mTitleImageW = 0;
    public int mTitleImageH = 0;
    public int mTitleImageOffsetX = 0;
    public int mTitleImageOffsetY = 0;
    private int mCurLabelWidth = 0;

    public GameObject m_TitleObject = null;
    public UISprite m_Sprite = null;
    public GameObject mMidGameObj = null;

    /// <summary>
    /// Init runs only when a different object is assigned, so slotID, text and the size fields
    /// should be set before this.
    /// </summary>
    public HeadBarInfoData infoData { set { if (mInfoData != value) { mInfoData = value; Init(); } } }

    protected FloatTextAnimController mFloatTextAnimController = null;
    private Camera _mainCamera = null;

    void OnDestroy()
    {
        Release();

        mLabel = null;
        mFloatTextAnimController = null;
        mMidGameObj = null;
    }

    /// <summary>
    /// Clears per-use state and moves the object to mUnValidPos, well away from the visible area,
    /// without destroying it.
    /// </summary>
    public void Release()
    {
        mInfoData = null;
        mSlotID = 255;
        mText = string.Empty;
        mOriginalPos = Vector3.zero;
        DelegateDestoryHandler = null;
        if (null != mLabel)
        {
            mLabel.text = string.Empty;
        }
        _mainCamera = null;
        mCurLabelWidth = 0;
        if (transform != null)
        {
            transform.localPosition = mUnValidPos;
        }
    }

    public byte slotID { get { return mSlotID; } set { mSlotID = value; } }
    public string text { set { if (mText != value) { mText = value; if (null != mLabel) { mLabel.text = mText; } } } }

    /// <summary>
    /// Order matters: the HeadIcon child is found under Mid, so Mid is resolved first, and
    /// InitAddTo3DParent reparents and records the camera before UpdatePosition sets the world
    /// position and InitDirection rotates toward that camera.
    /// </summary>
    protected void Init()
    {
        // 根节点
        if (mMidGameObj == null)
        {
            mMidGameObj = ObjectCommon.GetChild(gameObject, "Mid", false);
        }

        if (mLabel != null)
        {
            mLabel.text = mText;
            mLabel.fontSize = mFontSize > 0 ? mFontSize : mLabel.defaultFontSize;
        }

        if (m_TitleObject == null)
        {
            m_TitleObject = ObjectCommon.GetChild(mMidGameObj, "HeadIcon", false);
        }
        
        if (m_TitleObject != null)
        {
            m_TitleObject.SetActive(false);
        }

        UpdateHeadIcon();
        InitAddTo3DParent();
        UpdatePosition();
        InitDirection();
        InitFloatTextAnimController();
    }

    private void InitDirection()
    {
        if (mInfoData.mIsUse2DCamera)
        {
            transform.rotation = Quaternion.identity;
        }
        else
        {
            Update3DDirection();
        }
    }

    /// <summary>
    /// In 2D mode the head position from Camera.main has Screen.height subtracted from y, is scaled
    /// by UIRoot.mScale and truncated to whole units; for example (400, 600) with a 720-high screen
    /// and scale 1.5 gives (600, -180).
    /// </summary>
    private void UpdatePosition()
    {
        //位置
        CharacterEntity entity = EntityManager.Instance.GetEntity(mSlotID) as CharacterEntity;
        if (entity != null)
        {
            if (!mInfoData.mIsUse2DCamera)
            {
                mOriginalPos = entity.GetHeadInfoPos();
                transform.position = mOriginalPos;
            }
            else
            {
                mOriginalPos = entity.GetHeadBarPosNow(Camera.main);
                mOriginalPos.y -= Screen.height;
                Vector3 pos = mOriginalPos * UIRoot.mScale;
                pos.x = (int)pos.x;
                pos.y = (int)pos.y;
                transform.localPosition = pos;
            }
        }
    }

    private static UnityEngine.GameObject Use3DCameraParent = null;
    private static Vector3 mUnValidPos = new Vector3(1000, 1000, 1000);  // 非法位置
    /// <summary>
    /// Every 3D-mode instance shares this one parent on the UI layer, with a UIPanel at depth 1; it
    /// is kept across scene loads.
    /// </summary>
    private UnityEngine.GameObject Get3DCameraParent()
    {
        if (Use3DCameraParent == null)
        {
            Use3DCameraParent = new UnityEngine.GameObject("3DCameraParent");
            Use3DCameraParent.layer = LayerMask.NameToLayer("UI");
            UIPanel panel = Use3DCameraParent.AddComponent<UIPanel>();
            panel.depth = 1;
            UnityEngine.Object.DontDestroyOnLoad(Use3DCameraParent);
        }
        return Use3DCameraParent;
    }

    private void InitAddTo3DParent()
    {
        if (mInfoData.mIsUse2DCamera)
        {
            return;
        }

        // 3D mode scales the object by four times UIRoot.mRootScale in x and y under the shared
        // parent.
        transform.parent = Get3DCameraParent().transform;
        Vector3 size = Vector3.zero;
        size.Set(UIRoot.mRootScale * 4, UIRoot.mRootScale * 4, 1);
        transform.localScale = size;

        _mainCamera = Camera.main;
    }

    private void Update3DDirection()
    {
        if (_mainCamera != null)
        {
            transform.rotation = _mainCamera.transform.rotation;
        }
    }

    /// <summary>
    /// No controller is created when the data has no clip name, and EndCheck then ends this info on
    /// the first OnUpdate.
    /// </summary>
    private void InitFloatTextAnimController()
    {
        if (mInfoData == null || String.IsNullOrEmpty(mInfoData.mAnimClipName))
        {
            return;
        }
        if (mFloatTextAnimController == null)
        {
            mFloatTextAnimController = mMidGameObj.AddComponent<FloatTextAnimController>();
            mMidGameObj.transform.localScale = Vector3.one;
        }
        // Stop before Play restarts the clip from the beginning when this object is reused with
        // the same clip.
        mFloatTextAnimController.SetAnimClip(mInfoData.mAnimClipName);
        mFloatTextAnimController.Stop();
        mFloatTextAnimController.Play();
    }

    public void OnUpdate()
    {
        if (EndCheck())
        {
            return;
        }

        UpdateHeadIcon();

        if (mInfoData.mFollowUser)
        {
            UpdatePosition();
        }

        Update3DDirection();
    }

    /// <summary>
    /// Returns true, after calling the handler if set, when the entity is gone, no controller
    /// exists or the clip has stopped playing.
    /// </summary>
    private bool EndCheck()
    {
        CharacterEntity entity = EntityManager.Instance.GetEntity(mSlotID) as CharacterEntity;
        if (entity == null || 
            mFloatTextAnimController == null || mFloatTextAnimController.IsAnimEnd())
        {
            if (DelegateDestoryHandler != null)
            {
                DelegateDestoryHandler(this);
            }
            return true;
        }
        return false;
    }

    public delegate void DelegateDestory(UIHeadDynamicInfo headDynamicInfo);

    /// <summary>
    /// Repositions the icon only when the label width differs from the width used last time;
    /// Release resets that to 0 so the next use lays it out again. A label with text but no font is
    /// skipped.
    /// </summary>
    private void UpdateHeadIcon()
    {
        if (m_TitleObject == null || 0 == mTitleImageW || mCurLabelWidth == mLabel.width)
        {
            return;
        }
        if (!System.String.IsNullOrEmpty(mLabel.text) && mLabel.bitmapFont == null && mLabel.trueTypeFont == null)
        {
            return;
        }
        m_TitleObject.SetActive(true);
        
        mCurLabelWidth = mLabel.width;
        
        Vector3 pos = Vector3.zero;
        //NGUI中label是通过中心点来定位的 所以label两侧+span=w/2 所以+span=w/2-label/2+offset
        pos.x = -(mCurLabelWidth + mTitleImageW) * 0.5f + mTitleImageOffsetX;
        // A 40-high icon beside a 24-high label gives y = -8 plus the offset, aligning their
        // centres.
        pos.y = -(mTitleImageH - mLabel.height) * 0.5f + mTitleImageOffsetY;
        m_TitleObject.transform.localPosition = pos;
    }
}
