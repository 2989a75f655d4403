/*
 * Shows floating text above heads for each GEFloatText event and keeps those text objects in a
 * pool. Each message takes a recycled object or a clone of a template built on first use, is
 * styled from its head-bar style data, and joins the active list that Update steps every frame. A
 * finished item comes back through RemoveHeadDynamic and moves to the recycle list, or is
 * destroyed once that list is full. The end of a scene load empties the recycle list and the
 * shared float-message queue. Start must find the window and its label before any handlers are
 * registered, and OnRemove unregisters the same handlers.
 */
using System.Collections.Generic;
using System;
using Common;
using UnityEngine;
using T3GameClient;

public class CUIHeadBarPanel : GameUIPanelBase
{
    /// <summary>
    /// Upper limit on the recycle list; RemoveHeadDynamic destroys any finished item that arrives
    /// once it holds this many.
    /// </summary>
    const int MAX_REMOVECOUNT = 60;
    /// <summary>
    /// Set in Awake from the hardware quality setting and checked only when a new object must be
    /// cloned, so reusing pooled objects is never blocked by it.
    /// </summary>
    int MAX_SCENECOUNT;

    /// <summary>
    /// Taken from the window label in Start and used as the fallback font when a style gives none.
    /// </summary>
    public UIFont mFont;         //存储英文
    public Color mColor;

    private GameObject mWindow;

    private GameObject mLabelObj;
    private UILabel mLabel;
    private GameObject mHeadDynTemObj;
    private FloatMsgPrompt mFloatMsgPrompt;
    UISprite m_Sprite;

    /// <summary>
    /// Items being shown and updated; an item is in this list or in the recycle list below, never
    /// both.
    /// </summary>
    protected List<UIHeadDynamicInfo> mUIHeadDynamicWindows = new List<UIHeadDynamicInfo>();
    protected List<UIHeadDynamicInfo> mRemoveUIHeadDynamics = new List<UIHeadDynamicInfo>();
    /// <summary>
    /// Scratch values reused for every message so styling a message does not allocate a new vector
    /// or string builder each time.
    /// </summary>
    private Vector3 TempVector = Vector3.zero;
    private System.Text.StringBuilderEx TempString = new System.Text.StringBuilderEx(32);

    void Start()
    {
        if (gameObject == null)
        {
            return;
        }

        mWindow = ObjectCommon.GetChild(gameObject, "Anchor_TL/Window");
        if (mWindow == null)
        {
            return;
        }

        mLabelObj = ObjectCommon.GetChild(mWindow, "l");
        if (mLabelObj != null)
        {
            mLabel = mLabelObj.GetComponent<UILabel>();
        }
		// If the window or its label is missing, Start returns before registering any event, so
		// this panel never shows float text.
		if( mLabel == null )
        {
			return;
		}

        mFont = mLabel.bitmapFont;
        mColor = mLabel.color;

        //注册事件
        Singleton<ClientEventManager>.Instance.AddProcessFunction( GameEventID.GEFloatText, AddHeadDynamicInfo );
        // The scene-end event that empties the pool depends on the split-scene flag; OnRemove
        // checks the same flag so it unregisters the handler that was added here.
        if (HardWareQuality.mSplitSceneLoaded)
        {
            Singleton<ClientEventManager>.Instance.AddProcessFunction(GameEventID.GELoadSceneEnd2, ClearRemoveList);
        }
        else
        {
            Singleton<ClientEventManager>.Instance.AddProcessFunction(GameEventID.GELoadSceneEnd, ClearRemoveList);
        }
		// This head sprite is hidden and is only read later as the atlas source for title icons in
		// TextDeal.
		GameObject headimge = ObjectCommon.GetChild(this.gameObject, "Anchor_TL/head");
		if( headimge != null)
        {
			m_Sprite = headimge.GetComponent<UISprite>();
			headimge.SetActive( false );
		}
        //获取飘窗的父节点
        GameObject promptParent = ObjectCommon.GetChild(this.gameObject, "Anchor_T/MessageParent");
        if (promptParent != null)
        {
            Singleton<MessagePromptMgr>.GetInstance().SetParent(promptParent);
        }
    }

    void Awake()
    {
        // Runs before Start, so the count limit is already set when the event handlers begin
        // calling GetHeadDynamicInfoTemplate.
        MAX_SCENECOUNT = HardWareQuality.HeadBarCount;
        Singleton<ClientEventManager>.GetInstance().AddEvent( GameEventID.GEUIHeadBarOk );
    }

    public override void OnShow( object showParam = null )
    {
    }

    public override void OnClose()
    {
    }

    /// <summary>
    /// Destroys every active and pooled object, drops both lists and unregisters the handlers Start
    /// added; after this the lists are null.
    /// </summary>
    public override void OnRemove()
    {
        mFont = null;
        if (mUIHeadDynamicWindows != null)
        {
            for (int i = 0; i < mUIHeadDynamicWindows.Count; i++)
            {
                var info = mUIHeadDynamicWindows[i];
                if ( info != null)
                {
                    UnityEngine.Object.Destroy(info.gameObject);
                }
                mUIHeadDynamicWindows[i] = null;
            }
            mUIHeadDynamicWindows.Clear();
        }
        mUIHeadDynamicWindows = null;

        if (mRemoveUIHeadDynamics != null)
        {
            for (int i = 0; i < mRemoveUIHeadDynamics.Count; i++)
            {
                var info = mRemoveUIHeadDynamics[i];
                if (info != null)
                {
                    GameObject.Destroy(info.gameObject);
                }
                mRemoveUIHeadDynamics[i] = null;
            }
            mRemoveUIHeadDynamics.Clear();
        }
        mRemoveUIHeadDynamics = null;

        mWindow = null;
        mLabelObj = null;
        mLabel = null;
        mHeadDynTemObj = null;
        mFloatMsgPrompt = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction( GameEventID.GEFloatText, AddHeadDynamicInfo );
        if (HardWareQuality.mSplitSceneLoaded)
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd2, ClearRemoveList);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, ClearRemoveList);
        }
    }
    void Update()
    {
        Singleton<MessagePromptMgr>.GetInstance().Update();

        int count = mUIHeadDynamicWindows.Count;
        // Walks from the end so that if an item leaves the list during its OnUpdate, the items not
        // yet visited keep their indices.
        for( int i = count; i>0; i-- )
        {
            UIHeadDynamicInfo info = mUIHeadDynamicWindows[i - 1];
            info.OnUpdate();
        }
    }


    /// <summary>
    /// Recycled objects are reused first, and the count limit applies only when a new clone is
    /// needed. For example, with a limit of 20, 20 active items and an empty pool, it returns null
    /// and the message is dropped.
    /// </summary>
    public GameObject GetHeadDynamicInfoTemplate()
    {
        if (mRemoveUIHeadDynamics.Count > 0)
        {
            GameObject go = mRemoveUIHeadDynamics[0].gameObject;
            go.SetActive(true);
            mRemoveUIHeadDynamics.RemoveAt(0);
            return go;
        }

        int count = mUIHeadDynamicWindows.Count + mRemoveUIHeadDynamics.Count;

        if (count >= MAX_SCENECOUNT)
        {
            return null;
        }

        if (mHeadDynTemObj == null)
        {
            // The template is built once under the window: a root holding UIHeadDynamicInfo and a
            // Mid child with a bottom-pivoted, freely resizing label, so every clone gets the same
            // structure.
            mHeadDynTemObj = NGUITools.AddChild(mWindow);
            mHeadDynTemObj.name = "DynamicTemplate";
            mHeadDynTemObj.layer = NGUIExTools.mUILayer;

            GameObject midGameObj = NGUITools.AddChild(mHeadDynTemObj);
            midGameObj.name = "Mid";
            UILabel label = midGameObj.AddComponent<UILabel>();
            label.pivot = UIWidget.Pivot.Bottom;
            label.overflowMethod = UILabel.Overflow.ResizeFreely;

            // Mid starts at zero scale, so the label is not visible when the object is created.
            TempVector.Set(0f, 0f, 0f);
            midGameObj.transform.localScale = TempVector;

            label.symbolStyle = NGUIText.SymbolStyle.Colored;
            // The outline uses the label's default effect colour at 0.3 alpha.
            Color color = label.effectColor;
            color.a = 0.3f;
            label.depth = 1;
            label.effectColor = color;
            label.effectStyle = UILabel.Effect.Outline;

            UIHeadDynamicInfo headDynamicInfo = mHeadDynTemObj.AddComponent<UIHeadDynamicInfo>();
            headDynamicInfo.mLabel = label;
            headDynamicInfo.mMidGameObj = midGameObj;
        }

        if (mHeadDynTemObj != null)
        {
            // Each call returns a new clone; the template itself stays under the window and is
            // never put in the active list.
            return (GameObject.Instantiate(mHeadDynTemObj)) as GameObject;
        }

        return null;
    }

    /// <summary>
    /// Removes from the end so RemoveAt does not shift entries not yet visited. Destroyed objects
    /// compare equal to null and are skipped, and the global float-message queue is emptied so
    /// messages queued before the scene change are not shown.
    /// </summary>
    public void ClearRemoveList( ClientEvent eve )
    {
        if (mRemoveUIHeadDynamics == null)
        {
            return;
        }

        for (int i = mRemoveUIHeadDynamics.Count; i > 0; i--)
        {
            GameObject removeGo = mRemoveUIHeadDynamics[i - 1].gameObject;
            mRemoveUIHeadDynamics.RemoveAt(i - 1);
            if (removeGo == null)
            {
                continue;
            }

            GameObject.Destroy(removeGo);
        }
        if (mFloatMsgPrompt != null)
        {
            mFloatMsgPrompt.Clear();
        }
        Singleton<FloatMsgPromptManager>.GetInstance().Clear();
    }

    /// <summary>
    /// Reads the event parameters as slot byte (index 0), message (1) and style name (2). The style
    /// name resolves to head-bar data, and that data to a rich font style; if either lookup fails,
    /// the error is logged and nothing is added.
    /// </summary>
    public void AddHeadDynamicInfo( ClientEvent eve )
    {
        if (mWindow == null)
        {
            return;
        }

        // A hidden window takes no object from the pool and creates no clone.
        if (!mWindow.activeInHierarchy)
        {
            return;
        }

        GameObject go = GetHeadDynamicInfoTemplate();
        
        if( go == null )
        {
            return;
        }
       
        UIHeadDynamicInfo newInfo = go.GetComponent<UIHeadDynamicInfo>();

        if (newInfo == null)
        {
            return;
        }

        byte slotID = 255;
        string message = string.Empty;
        string styleName = string.Empty;
        eve.GetParameterByte(ref slotID, 0 );
        eve.GetParameterString(ref message, 1 );
        eve.GetParameterString(ref styleName, 2 );

        HeadBarInfoData headBarInfo = HeadBarInfoDataManager.instance.GetHeadBarInfoData(styleName);

        ExUIRichFontStyle rfs = null;
        if (headBarInfo != null)
        {
            rfs = ExUIRichStyle.GetFontStyle(headBarInfo.mStyle);   
        }
        if( rfs == null)
        {
            if (headBarInfo == null)
            {
                Debug.LogError("No Existed: " + styleName);
            }
            else
            {
                Debug.LogError("Not Existed: " + headBarInfo.mStyle);
            }
            return;
        }

        var ffi = rfs.GetFontInfo();

        // The colour comes from the style's font info when there is one, otherwise from the
        // panel's default label colour.
        Color color = ffi != null ? ffi.mFontColor : mColor;
		UIFont font = rfs != null ? rfs.GetFont() : mFont;

        // Reparents the object under the window and names it by slot; for example, slot 3 gives
        // "HeadDynamic_3". Length is set to 0 first so the shared builder does not keep the
        // previous name.
        go.transform.parent = mWindow.transform;
        go.layer = NGUIExTools.mUILayer;
        TempString.Length = 0;
        TempString.AppendFormat("HeadDynamic_{0}", slotID);
        go.name = TempString.ToString();

        // Resets the root scale because a reused object may still carry scale values from its last
        // use.
        TempVector.Set(1.0f, 1.0f, 1.0f);
        go.transform.localScale = TempVector;
        newInfo.slotID = slotID;
        newInfo.text = message; 
        TextDeal(newInfo, headBarInfo, message);
        newInfo.mFontSize = rfs != null ? rfs.GetFontInfo().mFontSize : 0;
        // When the item is finished, this callback moves it back into the pool.
        newInfo.DelegateDestoryHandler = RemoveHeadDynamic;
        newInfo.infoData = headBarInfo;
        if (newInfo.mLabel != null)
        {
			if(font != null)
            {
				newInfo.mLabel.bitmapFont = font != null? font : mFont;
			} else
            {
				newInfo.mLabel.trueTypeFont = ffi.TrueColorFont;
			}

            newInfo.mLabel.color = color;
            if (ffi != null)
            {
                if (ffi.mIsOpenGradient)
                {
                    newInfo.mLabel.gradientTop = ffi.mGradientUpColor;
                    newInfo.mLabel.gradientBottom = ffi.mGradientDownColor;
                    newInfo.mLabel.applyGradient = true;
                }
                else
                {
                    newInfo.mLabel.applyGradient = false;
                }

                if (ffi.mIsOutLineFlag)
                {
                    // On hardware level 1 or above, and on maps the FX config marks, a shadow with
                    // 2-pixel spacing replaces the configured outline colour and width.
                    if (HardWareQuality.HardWareLevel >= 1 &&
                        Singleton<FxOpConfigManager>.GetInstance().IsCurMapChangeHeadDynamicInfo())
                    {
                        newInfo.mLabel.effectStyle = UILabel.Effect.Shadow;
                        newInfo.mLabel.spacingX = 2;
                        newInfo.mLabel.spacingY = 2;
                    }
                    else
                    {
                        newInfo.mLabel.effectStyle = UILabel.Effect.Outline;
                        newInfo.mLabel.effectColor = ffi.mOutLineColor;
                        newInfo.mLabel.effectDistance = new Vector2(ffi.mOutLineWidth, ffi.mOutLineWidth);
                    }
                }
                else
                {
                    newInfo.mLabel.effectStyle = UILabel.Effect.None;
                }
            }

        }

        // The item joins the active list only after it is fully styled, so Update never steps an
        // item that is half set up.
        mUIHeadDynamicWindows.Add(newInfo);
    }
    /// <summary>
    /// Adds an optional title icon under Mid, using the panel's hidden head sprite as the atlas
    /// source. With no atlas name, the width is set to 0 and the sprite name is cleared so a reused
    /// object does not show its old icon. The HeadIcon child is created once and found again on
    /// later reuse.
    /// </summary>
    void TextDeal(UIHeadDynamicInfo headDynamicInfo, HeadBarInfoData infoData, string strInfo)
    {
        if (headDynamicInfo == null || m_Sprite == null)
            return;
        if (infoData == null || string.IsNullOrEmpty(infoData.mAtlasName) || headDynamicInfo.mLabel==null)
        {
            headDynamicInfo.mTitleImageW = 0;
            if (headDynamicInfo.m_Sprite != null)
                headDynamicInfo.m_Sprite.spriteName = string.Empty;
            return;
        }
        if (headDynamicInfo.m_Sprite == null)
        {
            GameObject mid = headDynamicInfo.mMidGameObj;
            headDynamicInfo.m_Sprite = ObjectCommon.GetChildComponent<UISprite>(mid,"HeadIcon");
            if (headDynamicInfo.m_Sprite == null)
            {
                GameObject go = NGUITools.AddChild(mid);
                go.name = "HeadIcon";
                headDynamicInfo.m_Sprite = go.AddComponent<UISprite>();

                headDynamicInfo.m_Sprite.pivot = UIWidget.Pivot.Bottom;
            }
        }

        headDynamicInfo.m_Sprite.atlas = m_Sprite.atlas;
        headDynamicInfo.m_Sprite.spriteName = infoData.mSpriteName;
        headDynamicInfo.m_Sprite.width = infoData.mIconWidth;
        headDynamicInfo.m_Sprite.height = infoData.mIconHeight;  
        headDynamicInfo.mTitleImageOffsetX = infoData.mIconOffsetX;
        headDynamicInfo.mTitleImageOffsetY = infoData.mIconOffsetY;
        headDynamicInfo.mTitleImageW = infoData.mIconWidth;
        headDynamicInfo.mTitleImageH = infoData.mIconHeight;
        
    }
    /// <summary>
    /// Returns null rather than an empty list when no active item uses the slot.
    /// </summary>
    protected List<UIHeadDynamicInfo> GetDynamicInfoAtSlot(byte slotID)
    {
        List<UIHeadDynamicInfo> list = null;
        foreach (UIHeadDynamicInfo ui_info in mUIHeadDynamicWindows)
        {
            if (ui_info.slotID == slotID)
            {
                if (list == null)
                {
                    list = new List<UIHeadDynamicInfo>();
                }
                list.Add(ui_info);
            }
        }

        return list;
    }

    /// <summary>
    /// Only items in the active list are handled. Each one is destroyed if the pool is full,
    /// otherwise Released and pooled, and it is not added again if already pooled.
    /// </summary>
    public void RemoveHeadDynamic(UIHeadDynamicInfo headDynamicInfo)
    {
        if (!mUIHeadDynamicWindows.Contains(headDynamicInfo))
        {
            return;
        }

        if (mUIHeadDynamicWindows.Contains(headDynamicInfo))
        {
            mUIHeadDynamicWindows.Remove(headDynamicInfo);
        }

        if (mRemoveUIHeadDynamics.Count >= MAX_REMOVECOUNT)
        {
            UnityEngine.Object.Destroy(headDynamicInfo.gameObject);            
            return;
        }

        if (!mRemoveUIHeadDynamics.Contains(headDynamicInfo))
        {
            headDynamicInfo.Release();
            mRemoveUIHeadDynamics.Add(headDynamicInfo);
        }
    }
}
