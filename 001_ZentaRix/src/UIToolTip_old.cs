/*
 * Shows a tooltip panel with up to three text boards and a scrolling list of action buttons, all
 * filled from a show parameter fetched from the tooltip manager singleton when the panel opens.
 * OnShow copies that parameter into fields, fills the board text and buttons, then places the
 * boards; only the first board is visible until the appended Compare button expands every tip side
 * by side with a move animation. Other button clicks go back through the manager with the stored
 * handle parameter, and then the panel closes. A touch-up outside the panel, or a board's own
 * button, also closes it. CTipButton and CTipBoard each wrap one widget and detach their click
 * handlers in Clear and Rmove.
 */
using Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Binds one list button to a slot index and a callback, so a click reports which configured entry
/// was pressed.
/// </summary>
public class CTipButton
{
    public CTipButton()
    {
        // -1 means no slot is bound; Clear returns to this same state.
        mSlot = -1;
        mHandle = null;
        mBtn = null;
    }

    public void Clear()
    {
        if(mBtn != null)
        {
            // The handler is detached before the reference is dropped, so a reused button stops
            // calling into this object.
            mBtn.OnButtonClick = null;
        }
        mBtn = null;
        mHandle = null;
        mSlot = -1;
    }
    /// <summary>
    /// name serves both as the string key for the label text and as the identity compared with the
    /// equip-guide button. A null btn still stores the slot and handle but wires nothing.
    /// </summary>
    public void Init(string name, ExUIButton btn, int slot, HandleOnClicked handle)
    {
        this.mHandle = handle;
        mSlot = slot;
        this.mBtn = btn;
        if (btn != null)
        {
            btn.OnButtonClick = Clicked;
            btn.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(name);
            // Only the equip-guide button is emphasised, and only while the guide manager asks for
            // the effect. Every other button, including one reused from an earlier show, has its
            // emphasis cancelled.
            if (name == UIToolTipManagerEx.CTipBtnCSS.ToString(UIToolTipManagerEx.TTipButtonType.enEquipGuide)
                && Singleton<EquipeGuideManager>.GetInstance().GetIsShowEffect())
            {
                btn.EnableEmphasize();
            }
            else
            {
                btn.CancelEmphasize();
            }
        }
    }

    void Clicked()
    {
        if(mHandle != null)
        {
            mHandle(mSlot);
        }
    }

    
    public int mSlot;
    public HandleOnClicked mHandle;
    public ExUIButton mBtn;
    
    public delegate void HandleOnClicked(int nSlot);
};

/// <summary>
/// Wraps one tip board GameObject with its rich label "rl1" and button "b1". Each setter does
/// nothing when its target was not found.
/// </summary>
public class CTipBoard
{
    private GameObject mGoRoot;
    private ExUIRichLabel mRLabText;
    private ExUIButton mBtn;
    private VoidDelegate mHandleBtnClicked;

    public CTipBoard()
    {
    }

    /// <summary>
    /// A null root leaves the board uninitialised, so later setters no-op and GetLocalPos returns
    /// zero.
    /// </summary>
    public void Init(GameObject goRoot, VoidDelegate handleClicked)
    {
        if(goRoot == null)
        {
            return;
        }
        mGoRoot = goRoot;
        mRLabText = ObjectCommon.GetChildRichLabel(goRoot, "rl1");
        mBtn = ObjectCommon.GetChildExUIButton(mGoRoot, "b1");
        mHandleBtnClicked = handleClicked;
        if(mBtn != null)
        {
            mBtn.OnButtonClick = OnBtnClicked;
        }
    }

    public GameObject GetRootGameObject()
    {
        return mGoRoot;
    }

    public Vector3 GetLocalPos()
    {
        if(mGoRoot == null)
        {
            return Vector3.zero;
        }
        return mGoRoot.transform.localPosition;
    }

    public void SetPosition(Vector3 pos)
    {
        if(mGoRoot == null)
        {
            return;
        }
        mGoRoot.transform.localPosition = pos;
    }

    public void SetActive(bool act)
    {
        if(mGoRoot == null)
        {
            return;
        }
        mGoRoot.SetActive(act);
    }

    public void SetBtnActive(bool act)
    {
        if(mBtn == null)
        {
            return;
        }
        mBtn.gameObject.SetActive(act);
    }

    public void SetText(string text)
    {
        if(mRLabText == null)
        {
            return;
        }
        // Null and empty text both end as an empty label.
        if (string.IsNullOrEmpty (text))
        {
            mRLabText.text = string.Empty;
            return;
        }
        mRLabText.text = text;
    }

    /// <summary>
    /// Only the label is emptied; the GameObject and click handler stay bound for the next show,
    /// unlike Rmove.
    /// </summary>
    public void Clear()
    {
        if(mRLabText != null)
        {
            mRLabText.Clear();
        }
    }

    /// <summary>
    /// Drops every reference and unhooks the button handler; the board cannot be shown again
    /// without a new Init.
    /// </summary>
    public void Rmove()
    {
        mGoRoot = null;
        mRLabText = null;
        if (mBtn != null)
        {
            mBtn.OnButtonClick = null ;
        }
        mBtn = null;
    }

    void OnBtnClicked()
    {
        if(mHandleBtnClicked == null)
        {
            return;
        }
        mHandleBtnClicked();
    }
};

/// <summary>
/// Tooltip panel that lays out the tip boards and routes the button clicks described above.
/// </summary>
public class UIToolTipEx : GameUIPanelBase
{
    /// <summary>
    /// Number of boards built in Awake; it is also the most tips AutoTipPos can lay out when
    /// expanded.
    /// </summary>
    const int nMaxTipCount = 3;
    /// <summary>
    /// Realtime until which CloseWindow is ignored. The Compare button sets it so that the expand
    /// animation is not cut short by a close.
    /// </summary>
    private float mCloseProtect = 0.0f;
    private ExUIListViewTest mBtnListRoot;
    private CTipBoard[] mBorderList;
    private CTipButton[] mBtnList;
    private GameObject mGoBtnRoot;

    private string[] mTipButtons;
    private List<string> mTipString;
    private object mHandleParam;
    private UIToolTipManagerEx.TTipPlaceType mTipSource;
    private Vector3 mTouchPos;

    /// <summary>
    /// Horizontal slots that GetScreenPos turns into local x offsets. The two Sc entries sit a
    /// quarter screen width from centre; the others are multiples of the board width.
    /// </summary>
    public enum TToolTipPos
    {
        enLeft = 1,
        enScLM,
        enLeftMiddle,
        enMiddle,
        enRightMiddle,
        enScRM,
        enRight,
        enDefault,
    };

    static TToolTipPos[] mPosCSSRm = new TToolTipPos[]
    {
        TToolTipPos.enScRM,
    };

    static TToolTipPos[] mPosCSSLm = new TToolTipPos[]
    {
        TToolTipPos.enScLM,
    };

    /// <summary>
    /// Two-tip layout: the first tip goes right of centre, the second to the left.
    /// </summary>
    static TToolTipPos[] mPosCSSLmRm = new TToolTipPos[]
    {
        TToolTipPos.enRightMiddle,
        TToolTipPos.enLeftMiddle,
    };

	/// <summary>
	/// Three-tip layout: the first tip goes right, the second centre, the third left.
	/// </summary>
	static TToolTipPos[] mPosCSSLMR = new TToolTipPos[]
	{
		TToolTipPos.enRight,
		TToolTipPos.enMiddle,
		TToolTipPos.enLeft,
	};

    /// <summary>
    /// The Compare button is identified by its enum name string, both when it is appended and when
    /// a click is checked.
    /// </summary>
    enum TConsumeBtn
    {
        Compare = 1,
    };

    static float mExpandDuration = 0.2f;
    /// <summary>
    /// True while all tips are shown side by side. OnShow resets it to false and OnClose sets it to
    /// true.
    /// </summary>
    bool mExpaned;
	float mBordWidth;
	float mBordY;
	float mShowTime;
    
    /// <summary>
    /// Board 0 wraps the template itself; the others are clones under the same parent with the same
    /// position and scale, named "it1" and "it2". A failed clone leaves its slot holding an
    /// uninitialised board. Every board starts hidden and closes the window when its button is
    /// pressed.
    /// </summary>
    bool InitBorderList(GameObject goTemplate)
    {
        if(goTemplate == null)
        {
            return false;
        }
        if(mBorderList == null)
        {
            return false;
        }

        for(int nIdx = 0; nIdx < mBorderList.Length; ++nIdx)
        {
            CTipBoard tBoard = new CTipBoard();
            mBorderList[nIdx] = tBoard;
            if(nIdx == 0)
            {
                tBoard.Init(goTemplate, CloseWindow);
                tBoard.SetActive(false);
            }
            else
            {
                GameObject goSub = GameObject.Instantiate(goTemplate) as GameObject;
                if(goSub == null)
                {
                    continue;
                }
                goSub.transform.parent = goTemplate.transform.parent;
                goSub.transform.localPosition = goTemplate.transform.localPosition;
                goSub.transform.localScale = goTemplate.transform.localScale;
                string strGoName = string.Format("it{0}",nIdx);
                goSub.name = strGoName;
                tBoard.Init(goSub, CloseWindow);
                tBoard.SetActive(false);
            }
        }
        return true;
    }

    void OnClickMask(GameObject go)
    {
        CloseWindow();
    }

    void Awake()
    {
        // Without the window node nothing is built, and the later methods return early because
        // mBorderList stays null.
        GameObject goWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if(goWindow == null)
        {
            return;
        }
        mExpaned = false;
        mGoBtnRoot = ObjectCommon.GetChild(goWindow, "button");
        mBtnListRoot = ObjectCommon.GetChildComponent<ExUIListViewTest>(goWindow, "button/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        GameObject goMask = ObjectCommon.GetChild(goWindow, "mask");
        if (goMask != null)
        {
            // With the mask collider off, the raycast in OnScreenTouch cannot hit the mask itself.
            BoxCollider collider = goMask.GetComponent<BoxCollider>();
            if(collider != null)
            {
                collider.enabled = false;
            }
        }

        mBorderList = new CTipBoard[nMaxTipCount];
        GameObject goTemplet = ObjectCommon.GetChild(goWindow, "it0");

        InitBorderList(goTemplet);
        mBordWidth = 0.0f;
        if (goTemplet != null)
        {
            // The template's sliced sprite gives the width and y used by every layout offset. If
            // it is missing, the width stays 0 and the width-based slots all land at x 0.
            UISlicedSprite spBor = ObjectCommon.GetChildUISlicedSprite(goTemplet, "ss1");
            if (spBor != null)
            {
                mBordWidth = spBor.localSize.x;
                mBordY = goTemplet.transform.localPosition.y;
            }            
        }
        if(goTemplet != null && mGoBtnRoot != null)
        {
            // Reparenting the button root under the template makes the buttons follow the first
            // board.
            mGoBtnRoot.transform.parent = goTemplet.transform;
        }
    }

    /// <summary>
    /// InitShowParam must run before the flush and positioning calls, because they read the fields
    /// it copies. A null parameter closes the panel at once. The touch subscription here is paired
    /// with the unsubscription in OnClose.
    /// </summary>
    public override void OnShow(System.Object showParam)
    {
        mExpaned = false;

        UIToolTipManagerEx.CTipShowParam param = Singleton<UIToolTipManagerEx>.GetInstance().FetchTipShowParam();
        if(param == null)
        {
            GameUIManager.instance.CloseWindowToRollback("tips_panel");
            return;
        }
        InitShowParam(param);
        FlushTipUI();
        InitSize();
        InitPosition();
        mShowTime = Time.realtimeSinceStartup;
        EasyTouch.On_TouchUp += OnScreenTouch;
    }

    void OnScreenTouch(Gesture gesture)
    {
        if (gesture == null)
        {
            return;
        }
        
		// Touch-ups within 0.5 s of showing are ignored, so the touch that opened the tip does not
		// close it.
		if (Time.realtimeSinceStartup - mShowTime < 0.5f)
		{
			return;
		}
		
        UnityEngine.Camera kCamera = UICamera.currentCamera;
        if (kCamera == null)
        {
            return;
        }

        Vector2 pos = gesture.position;
        Ray ray = kCamera.ScreenPointToRay(pos);
        
        RaycastHit hitInfo;
        // The raycast is limited to the camera's culling layers and its clip range; a miss closes
        // the panel.
        int nLayer = kCamera.cullingMask;
        float fDis = kCamera.farClipPlane - kCamera.nearClipPlane;
        Physics.Raycast(ray, out hitInfo, fDis, nLayer);
        
        if (hitInfo.transform == null)
        {
            CloseWindow();
            return;
        }
        string strPath = GetFullElePath(hitInfo.transform.gameObject);
        // A hit counts as inside when the hit object's path contains this panel's name; any other
        // hit closes the panel.
        if (strPath != null && strPath.Contains(this.gameObject.name))
        {
            return;
        }
        CloseWindow();
    }

    void InitShowParam(UIToolTipManagerEx.CTipShowParam param)
    {
        if(param == null)
        {
            return;
        }
        mExpaned = false;
        mHandleParam = param.mHandleParam;
        // Buttons come from the nested config's list; a null config means no buttons.
        mTipButtons = param.mTipButtons == null ? null : param.mTipButtons.mBtnList;
        mTipString = param.mTipString;
        mTipSource = param.mTipSource;
        mTouchPos = param.mPos;
        // Compare is appended only after mTipString is set, because that count decides whether it
        // is added.
        ProbeAppendBtn(ref mTipButtons);
    }

    /// <summary>
    /// Returns true for Compare, which expands the tips instead of going to the manager. For
    /// example, a click at time 10.0 blocks closing until 10.2, the length of the move.
    /// </summary>
    bool ProbeConsumeHandle(string btn)
    {
        if(string.IsNullOrEmpty(btn))
        {
            return false;
        }
        if(btn == TConsumeBtn.Compare.ToString())
        {
            mCloseProtect = Time.realtimeSinceStartup + mExpandDuration;
            ExpandTips(true);
            return true;
        }
        return false;
    }

    public override void OnRemove()
    {
        ClearButton();
        RemoveBoard();
    }

    public override void OnClose()
    {
        // Per-show state is reset here; OnShow sets mExpaned back to false.
        mExpaned = true;
        mHandleParam = null;
        mTipButtons = null;
        mTipString = null;
        mTipSource = UIToolTipManagerEx.TTipPlaceType.enOther;
        ClearBoard();
        EasyTouch.On_TouchUp -= OnScreenTouch;
    }

    void FlushTipUI()
    {
        FlushTips();
        FlushButtons();
    }

    void ClearButton()
    {
        if(mBtnList == null)
        {
            return;
        }
        for(int nIdx = 0; nIdx < mBtnList.Length; ++nIdx)
        {
            if(mBtnList[nIdx] != null)
            {	mBtnList[nIdx].Clear();}
        }
    }

    void ClearBoard()
    {
        if(mBorderList == null)
        {
            return;
        }
        for(int nIdx = 0; nIdx < mBorderList.Length; ++nIdx)
        {
            CTipBoard tBoard = mBorderList[nIdx];
            if(tBoard == null)
            {
                continue;
            }
            tBoard.Clear();
        }
    }

    void RemoveBoard()
    {
        if (mBorderList == null)
        {
            return;
        }
        for (int nIdx = 0; nIdx < mBorderList.Length; ++nIdx)
        {
            CTipBoard tBoard = mBorderList[nIdx];
            if (tBoard == null)
            {
                continue;
            }
            tBoard.Rmove();
        }
    }

    /// <summary>
    /// The list view is resized only when its count differs from the config. A slot whose item,
    /// object or ExUIButton is missing stays null in mBtnList, and ClearButton skips it.
    /// </summary>
    void ReloadButton(string[] buttonConf)
    {
        if(mBtnListRoot == null)
        {
            return;
        }
        ClearButton();
        int nTotalCount = buttonConf == null ? 0 : buttonConf.Length;
        if(mBtnListRoot.GetCount() != nTotalCount)
        {
            mBtnListRoot.Tota = (byte)nTotalCount;
            mBtnListRoot.UpdateItem();
        }
        mBtnList = new CTipButton[nTotalCount];
        for(int nIdx = 0; nIdx < nTotalCount; ++nIdx)
        {
            EXUIListItemTest tItem = mBtnListRoot.GetElmBySlot(nIdx);
            if(tItem == null )
            {
                continue;
            }
            GameObject goSub = tItem.GetMObj();
            if(goSub == null)
            {
                continue;
            }
            ExUIButton tBtn = goSub.GetComponent<ExUIButton>();
            if(tBtn == null)
            {
                continue;
            }
            CTipButton tTipBtn = new CTipButton();
            tTipBtn.Init(buttonConf[nIdx], tBtn, nIdx, OnBtnClicked);
            mBtnList[nIdx] = tTipBtn;
        }
    }

    /// <summary>
    /// With two tips and buttons {"A","B"} the result is {"A","B","Compare"}; with two tips and
    /// null buttons it is {"Compare"}. Zero or one tip leaves the list unchanged.
    /// </summary>
    void ProbeAppendBtn(ref string[] btnList)
    {
        int nTipCount = mTipString == null ? 0 : mTipString.Count;
        int nBtnCount = btnList == null ? 0 : btnList.Length;
        if(nTipCount <= 1)
        {
            return;
        }
        string[] btnSubList = new string[nBtnCount + 1];
        if(btnList == null)
        {
            btnSubList[0] = TConsumeBtn.Compare.ToString();
            btnList = btnSubList;
            return;
        }
        btnList.CopyTo(btnSubList, 0);        
        btnSubList[nBtnCount] = TConsumeBtn.Compare.ToString();
        btnList = btnSubList;
    }

    void FlushButtons()
    {
        if (mBtnListRoot == null)
        {
            return;
        }
        ReloadButton(mTipButtons);
    }

    /// <summary>
    /// Tips beyond the board count are not shown, and boards beyond the tip count get empty text.
    /// Only board 0 is made visible here.
    /// </summary>
    void ReloadTip(List<string> tipList)
    {
        if(mBorderList == null)
        {
            return;
        }
        int nBoarderCount = mBorderList.Length;
        int nTipCount = tipList == null ? 0 : tipList.Count;

        for(int nIdx = 0; nIdx < nBoarderCount; ++nIdx)
        {
            CTipBoard tBoard = mBorderList[nIdx];
            if(tBoard == null)
            {
                continue;
            }
            string strText = nIdx < nTipCount ? tipList[nIdx] : String.Empty;
            tBoard.SetText(strText);
            if(nIdx == 0)
            {
                tBoard.SetActive(true);
            }
            else
            {
                tBoard.SetActive(false);
            }
        }
    }

    void FlushTips()
    {
        if(mBorderList == null)
        {
            return;
        }
        ReloadTip(mTipString);
    }

    void InitSize()
    {
    }

    /// <summary>
    /// Returns local positions, one per tip. When collapsed, every tip shares one slot chosen by
    /// source: bag and mount rune go left, equip goes right, anything else depends on the touch.
    /// When expanded, the two- or three-tip table gives one slot per index. Zero tips, or more than
    /// three expanded tips, give null.
    /// </summary>
    Vector3[] AutoTipPos(UIToolTipManagerEx.TTipPlaceType tipSource, int nCount, bool bExpand)
    {
        if(nCount <= 0)
        {
            return null;
        }
        Vector3[] posList = new Vector3[nCount];

        int nExpandTips = nCount;
        if(!bExpand)
        {
            nExpandTips = 1;
        }
        TToolTipPos[] posStaticList = null;
        if(nExpandTips == 1)
        {
            switch(tipSource)
            {
                case UIToolTipManagerEx.TTipPlaceType.enBag:
                    posStaticList = mPosCSSLm;
                    break;
                case UIToolTipManagerEx.TTipPlaceType.enEquip:
                    posStaticList = mPosCSSRm;
                    break;
                case UIToolTipManagerEx.TTipPlaceType.enMountRune:
                    posStaticList = mPosCSSLm;
                    break;
                default:
                    // A zero touch position defaults to left; otherwise the tip goes on the half
                    // opposite the touch. For example, on a 1080-wide screen a touch at x 700 is
                    // past 540, so the tip goes to enScLM.
                    if (mTouchPos == Vector3.zero)
                    {
                        posStaticList  = mPosCSSLm;
                    }
                    else
                    {
                        if (mTouchPos.x > Screen.width / 2)
                        {
                            posStaticList = mPosCSSLm;
                        }
                        else
                        {
                            posStaticList = mPosCSSRm;
                        }
                    }
                    break;
            }
        }
        else if(nExpandTips == 2)
        {
            posStaticList = mPosCSSLmRm;
        }
        else if (nExpandTips == 3)
        {
            posStaticList = mPosCSSLMR;
        }
        else
        {
            return null;
        }

        if(posStaticList == null)
        {
            return null;
        }
        int nPosLength = posStaticList.Length;
        if (nPosLength < 1)
        {
            return null;
        }

        TToolTipPos tPos = posStaticList[0];
        for(int nIdx = 0; nIdx < nCount; ++nIdx)
        {
            if (!bExpand)
            {
                posList[nIdx]  = GetPosition(tPos);
            }
            else
            {
                if (nPosLength <= nIdx)
                {
                    return null;
                }
                posList[nIdx] = GetPosition(posStaticList[nIdx]);
            }

        }
        return posList;
    }

    void InitPosition()
    {
        if(mBorderList == null)
        {
            return;
        }
        int nTipCount = mTipString == null ? 0 : mTipString.Count;
        int nBorderCount = mBorderList.Length;
        Vector3[] posList = AutoTipPos(mTipSource, nTipCount, mExpaned);
        int nPosCount = posList == null ? 0 : posList.Length;

        for(int nIdx = 0; nIdx < nBorderCount; ++nIdx)
        {
            CTipBoard tBoard = mBorderList[nIdx];
            if(tBoard == null)
            {
                continue;
            }
            // A board with no computed position, which is every board when there are no tips,
            // keeps the visibility ReloadTip gave it.
            if(nPosCount <= nIdx)
            {
                continue;
            }
            tBoard.SetActive(false);
            // Boards past the tip count are not moved.
            if(nIdx < nTipCount)
            {
                tBoard.SetPosition(posList[nIdx]);
            }
            if(mExpaned)
            {
                tBoard.SetActive(true);
            }
            else
            {
                if(nIdx == 0)
                {
                    tBoard.SetActive(true);
                }
            }
        }
    }

    void ExpandTips(bool bExpand)
    {
        if(mBorderList == null)
        {
            return;
        }
        if(mExpaned == bExpand)
        {
            return;
        }
        if(!bExpand)// we cann't reset tip again.
        {
            return;
        }
        int nTipCount = mTipString == null ? 0 : mTipString.Count;
        Vector3[] posList = AutoTipPos(mTipSource, nTipCount, bExpand);

        // Expansion happens only if every tip got a position; four tips give null and the boards
        // stay collapsed.
        if(posList == null || posList.Length != nTipCount)
        {
            return;
        }
        mExpaned = bExpand;
        for(int nIdx = 0; nIdx < mBorderList.Length; ++nIdx)
        {
            CTipBoard tBoard = mBorderList[nIdx];
            if(tBoard == null)
            {
                continue;
            }
            if(nIdx >= nTipCount)
            {
                tBoard.SetActive(false);
            }
            else
            {
                tBoard.SetActive(true);
                // Each visible board is animated by its element path from where it stands to its
                // new slot over mExpandDuration.
                string elePath = GetElePath(tBoard.GetRootGameObject());
                MoveEleTo(elePath, posList[nIdx], mExpandDuration,0);
            }
        }
    }

    /// <summary>
    /// A missing button list or an out-of-range slot just closes the panel.
    /// </summary>
    void OnBtnClicked(int nSlot)
    {
        if(mTipButtons == null)
        {
            CloseWindow();
            return;
        }
        if(nSlot < 0 || nSlot >= mTipButtons.Length)
        {
            CloseWindow();
            return;
        }
        string tBtnName = mTipButtons[nSlot];
        if(ProbeConsumeHandle(tBtnName))
        {
            return;
        }
        Singleton<UIToolTipManagerEx>.GetInstance().OnTipButtonClicked(tBtnName, mHandleParam);
        CloseWindow();
    }

    void CloseWindow()
    {
        if(Time.realtimeSinceStartup < mCloseProtect)
        {
            return;
        }
        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    /// <summary>
    /// Offsets are local to the boards' parent, with y fixed at the template's y. With mBordWidth
    /// 400, enLeft gives x -400, enLeftMiddle -200 and enRight 400. With Screen.width 1080 and
    /// UIRoot.mScale 1, enScRM gives 270 - 25 = 245. enDefault falls through to the zero vector.
    /// </summary>
    Vector3 GetScreenPos(TToolTipPos tipPosType)
    {
        Vector3 pos;
        pos = new Vector3();
        
        switch(tipPosType)
        {
            case TToolTipPos.enLeft:
                pos.Set(-mBordWidth, mBordY, 0.0f);
                break;
            case TToolTipPos.enScLM:
                pos.Set(-Screen.width * UIRoot.mScale / 4, mBordY, 0.0f);
                break;

            case TToolTipPos.enLeftMiddle:
                pos.Set(-mBordWidth / 2, mBordY, 0.0f);
                break;
            case TToolTipPos.enMiddle:
                pos.Set(0.0f, mBordY, 0.0f);
                break;
            case TToolTipPos.enRightMiddle:
                pos.Set(mBordWidth / 2, mBordY, 0.0f);
                break;
            case TToolTipPos.enScRM:
                pos.Set(Screen.width * UIRoot.mScale / 4 - 25, mBordY, 0.0f);
                break;
            case TToolTipPos.enRight:
                pos.Set(mBordWidth, mBordY, 0);
                break;
            default:
                break;
        }
        return pos;
    }


    /// <summary>
    /// Gives zero when there is no UI main camera; otherwise it gives the GetScreenPos offset.
    /// </summary>
    Vector3 GetPosition(TToolTipPos tipPosType)
    {
        UnityEngine.Camera camera = UICamera.mainCamera;
        if(camera == null)
        {
            return Vector3.zero;
        }

        Vector3 posWorld = GetScreenPos(tipPosType);

        return posWorld;
    }
}
