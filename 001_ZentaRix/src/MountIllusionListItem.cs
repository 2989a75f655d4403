//MountIllusionListItem-s幻化界面item
using UnityEngine;
using T3GameClient;

//幻化界面item
internal class MountIllusionListItem
{
/// <summary>
/// Receives the slot id stored by FlushUIItem, not a list position, when the item is clicked.
/// </summary>
public delegate void OnClickDelegate(int index);
    //item的回调函数
    public OnClickDelegate  OnClick;

    //界面item的物件
    private GameObject      m_ItemGo                   = null;

    //幻化界面item的物件
    private UIGameItemEx2   m_FashionItem              = null;

    //已经获得
    private GameObject      m_AlreadyGetGo             = null;

    //已经选中
    private GameObject      m_SelectGo                 = null;

    //选中的物编记录
    private MountUnit       m_MountUint                = null;

    //提示文本
    private UILabel         m_UseStateLabel            = null;

    //进阶遮罩文字图
    private GameObject      m_LockGo                   = null;

    //职业图片
    private UISprite        m_ClassSp                  = null;

    //幻化珠的唯一标识
    private int             m_FashionSlotId = 0;

    /// <summary>
    /// InitGo must be called with the item's object before FlushUIItem or clicks do anything, since
    /// every member checks its cached references for null and returns early.
    /// </summary>
    public MountIllusionListItem() { }

    //init
    public void InitGo(GameObject obj)
    {
        if(obj == null)
            return;
            
        m_ItemGo = obj;

        // AddComponent attaches a new UIGameItemEx2 on each call, so calling InitGo twice on the
        // same object leaves two components, each wired to this item's click handler.
        m_FashionItem = obj.AddComponent<UIGameItemEx2>();
        if(m_FashionItem != null)
        {
            m_FashionItem.SetOnClicked(OnClickFashion);
        }
        
        //选中图片
        m_SelectGo = ObjectCommon.GetChild(obj,"ss_select", false);
        if(m_SelectGo != null)
        {
            m_SelectGo.SetActive(false);
        }

        //已经获得物件
        m_AlreadyGetGo      = ObjectCommon.GetChild(obj, "already_get", false);
        if(m_AlreadyGetGo != null)
        {
            m_UseStateLabel = ObjectCommon.GetChildUILabel(m_AlreadyGetGo, "l_tip");
        }

        //进阶未解锁遮罩文字图
        m_LockGo            = ObjectCommon.GetChild(obj,"ss_lock", false);
        if(m_LockGo != null)
        {
            m_LockGo.SetActive(false);
        }

        //职业图片
        m_ClassSp = ObjectCommon.GetChildUISprite(obj,"mount_class");
        if(m_ClassSp != null)
        {
            m_ClassSp.spriteName = string.Empty;
        }
        
   }

    //release
    public void ReleaseGo()
    {
        m_ItemGo = null;
        m_FashionItem = null;
        m_AlreadyGetGo = null;
        m_SelectGo = null;
        m_MountUint = null;
        m_UseStateLabel = null;

    }

    //刷新界面
    public void FlushUIItem(int fashionSlotId, MountUnit mountUint, OnClickDelegate fashionChange)
    {
        // A null unit returns before anything changes, so the previous delegate, slot id and
        // display stay in place.
        if (mountUint == null)
            return;

        //点击代理
        OnClick = fashionChange;
        m_MountUint = mountUint;

        if(m_MountUint == null)
            return;

        // The slot id has to be stored before FlushAlreadyHaveGO and GetFashionClass run, because
        // both look up the show definition through m_FashionSlotId rather than through the
        // parameter.
        m_FashionSlotId = fashionSlotId;

        //设置坐骑是否拥有界面
        FlushAlreadyHaveGO(mountUint);

        BellaZo.DfnMountShow fashionInfo = mountUint.GetShowDfnByIndex(fashionSlotId);
        // A slot with no show definition still passes the null on to the item component and clears
        // the selection highlight; the class sprite is left as it was.
        if (fashionInfo == null)
        {
            if (m_FashionItem != null)
            {
                m_FashionItem.SetMountFashionInfo(fashionInfo);
            }

            SelectItem(false);
            return;
        }      

        if(m_ClassSp != null)
        {
            // Re-reads the same show definition via m_FashionSlotId and maps its class to a sprite
            // name.
            m_ClassSp.spriteName = GetFashionClass();
        }
        
        //设置幻化珠的id
        if (m_FashionItem != null)
        {
            m_FashionItem.SetMountFashionInfo(fashionInfo);
        }

    }

    //获取坐骑职业
    private string GetFashionClass()
    {
        if(m_MountUint == null)
            return string.Empty;

        BellaZo.DfnMountShow iFfn = m_MountUint.GetShowDfnByIndex(m_FashionSlotId);
        if(iFfn == null)
            return string.Empty;

        string fashionClass = string.Empty;

        //依据品质设置颜色
        switch((Common.Quality)(iFfn.FashionClass+1))
        {
            case Common.Quality.White:  
                {
                    fashionClass = "yuan-bai";
                }
                break;
            case Common.Quality.Green:
                {
                    fashionClass = "yuan-lv";
                }
                break;
            case Common.Quality.Blue:
                {
                    fashionClass = "yuan-lan";
                }
                break;
            case Common.Quality.Orange:
                {
                    fashionClass = "yuan-cheng";
                }
                break;
            case Common.Quality.Purple:
                {
                    fashionClass = "yuan-zi";
                }
                break;
        }
        return fashionClass;
    }
    
    //设置物件是否隐藏
    public void SetActive(bool active)
    {
        if(m_ItemGo == null)
            return;
        m_ItemGo.SetActive(active);
    }

    //幻化界面按钮回调
    public void OnClickFashion(UIGameItemEx2 currentSelect)
    {
        // A slot id of -1 shows the not-open message and never reaches the delegate; the default
        // id of 0 counts as a normal slot.
        if(m_FashionSlotId == -1)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MOUNTFASHIONNOTOPEN");
            return;
        }

        if(OnClick == null)
            return;
            
        OnClick(m_FashionSlotId);

    } 

    //获取幻化珠的唯一标识
    public int GetFashionSlotId()
    {
        return m_FashionSlotId;
    }

    //设置物编选中状态
    public void SelectItem(bool isSelect)
    {
        if(m_SelectGo == null)
            return;

        m_SelectGo.SetActive(isSelect);
    }

    //设置是否已经获得
    public void FlushAlreadyHaveGO(MountUnit mountUint)
    {
        //更新record
        m_MountUint = mountUint;

        // The label is required as well, so if it is missing neither the lock mask nor the owned
        // marker is updated.
        if (m_AlreadyGetGo == null || m_MountUint == null || m_UseStateLabel == null)
            return;
        
        BellaZo.DfnMountShow mountShow = mountUint.GetShowDfnByIndex(m_FashionSlotId);
        // Turns the lock mask on for a slot without a look and off otherwise, so a reused item
        // shows the mask only when its current slot needs it.
        if (mountShow == null)
        {
            if(m_LockGo != null)
            {
                m_LockGo.SetActive(true);
            }

            m_AlreadyGetGo.SetActive(false);
            return;
        }

        if(m_LockGo != null)
        {
            m_LockGo.SetActive(false);
        }

        m_AlreadyGetGo.SetActive(true);
        // The checks run in order of priority: the slot currently shown on the mount wins over a
        // merely usable one, e.g. m_ShowIndex 2 and slot 2 gives MountAlreadyRide even when
        // IfCanUseMountFashion(2) is true; a slot that is neither gets MountNotOpen.
        if (m_MountUint.m_ShowIndex == m_FashionSlotId)
        {
            m_UseStateLabel.text = GalsaTix.StringManagerParser.instance().
                GetStaticStringVal("MountAlreadyRide");
        }
        else if (m_MountUint.IfCanUseMountFashion(m_FashionSlotId))
        {
            m_UseStateLabel.text = GalsaTix.StringManagerParser.instance().
                GetStaticStringVal("MountAlreadyGet");
        }
        else
        {
            m_UseStateLabel.text = GalsaTix.StringManagerParser.instance().
                GetStaticStringVal("MountNotOpen");
        }
    }
};
