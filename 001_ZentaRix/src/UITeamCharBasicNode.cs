/*
 * Wraps one team-member row GameObject (checkbox, head button and icon, and name, level, honor and
 * role labels) without being a component itself. Init looks up the children under the given root.
 * It routes checkbox, head and row clicks to the public onCheckBoxClickedHandle,
 * onHeadClickedHandle and onNodeClickedHandle delegates, which the owner assigns. The write-only
 * properties and SetHead fill the row, and Clear blanks it for reuse. Free blanks it, unhooks the
 * checkbox and head button, and drops the callbacks. Without a successful Init, every setter and
 * query does nothing or returns false.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;

public class UITeamCharBasicNode
{
    public Common.VoidDelegate onHeadClickedHandle;
    public Common.VoidDelegate onNodeClickedHandle;
    public Common.VoidDelegate onCheckBoxClickedHandle;

    private ExUICheckbox mCheCheck = null;
    private ExUIButton mBtnHead = null;
    private SimpleIcon mIconHead = null;
    private UISlicedSprite mSliHead = null;

    private ExUIRichLabel mLabName = null;
    private UILabel mLabLevel = null;
    private UILabel mLabHornor = null;
    private UILabel mLabRole = null;

    private GameObject mRoot = null;

    /// <summary>
    /// A null root returns before any lookup, which leaves every widget field null.
    /// </summary>
    public void Init(GameObject root)
    {
        if(root == null)
        {
            return ;
        }

        mRoot = root;

        // Any lookup may fail. Every later method checks its widget for null, so a row missing a
        // given child simply skips that part.
        mCheCheck = ObjectCommon.GetChildComponent<ExUICheckbox>(root, "fuxuankuang");
        if(mCheCheck != null)
        {
            mCheCheck.isChecked = false;
            mCheCheck.onClickEvent = OnCheckBoxClicked;
            mCheCheck.isChecked = false;
        }       

        mBtnHead = ObjectCommon.GetChildExUIButton(root, "it1/b1");
        if(mBtnHead != null)
        {
            mBtnHead.OnButtonClick = OnHeadClicked;
        }

        mSliHead = ObjectCommon.GetChildUISlicedSprite(root, "it1/ss3");
        if(mSliHead != null)
        {
            // SimpleIcon is added at runtime to the sliced sprite. SetHead and Clear work only
            // through this component, so a row without it1/ss3 shows no head.
            mIconHead = mSliHead.gameObject.AddComponent<SimpleIcon>();
        }

        mLabName = ObjectCommon.GetChildRichLabel(root, "l1");

        mLabLevel = ObjectCommon.GetChildUILabel(root, "l3");
        mLabHornor = ObjectCommon.GetChildUILabel(root, "l6");

        mLabRole = ObjectCommon.GetChildUILabel(root, "l4");

        GameObject nodeBut = ObjectCommon.GetChild(root, "ss1n");
        if(nodeBut != null)
        {
            // UIEventListener.Get returns or adds the listener on ss1n; assigning onClick replaces
            // any earlier click handler on that object.
            UIEventListener nodeListener = UIEventListener.Get(nodeBut);
            nodeListener.onClick = onNodeClicked;
        }       
    }

    public void Clear()
    {
        if(mLabName != null)
        {
            mLabName.text = string.Empty;
        }

        if(mLabRole != null)
        {
            mLabRole.text = string.Empty; 
        }

        if(mLabLevel != null)
        {
            mLabLevel.text = string.Empty;
        }

        if(mLabHornor != null)
        {
            mLabHornor.text = string.Empty;
        }

        if(mIconHead != null)
        {
            mIconHead.ClearIcon();
        }
    }

    public void Free()
    {
        // Blanks the labels and icon first, then unhooks the checkbox and head button so they no
        // longer call back into this node.
        Clear();

        if (mCheCheck != null)
        {
            mCheCheck.onClickEvent = null; 
            mCheCheck = null;
        }
        
        if (mBtnHead != null)
        {
            mBtnHead.OnButtonClick = null;
            mBtnHead = null;
        }
        
        mSliHead = null;
        mRoot = null;

        // With the owner's delegates dropped, any click that still reaches the private handlers
        // finds no target and does nothing.
        onHeadClickedHandle = null;
        onNodeClickedHandle = null;   
        onCheckBoxClickedHandle = null;
    }

    private void OnCheckBoxClicked()
    {
        if(onCheckBoxClickedHandle != null)
        {
            onCheckBoxClickedHandle();
        }
    }

    private void OnHeadClicked()
    {
        if (onHeadClickedHandle != null)
        {
            onHeadClickedHandle();
        }
    }

    private void onNodeClicked(GameObject go)
    {
        if(onNodeClickedHandle != null)
        {
            onNodeClickedHandle(); 
        }
    }

    public bool IsChecked
    {
        get 
        {
            // A row with no checkbox counts as unchecked.
            if(mCheCheck == null)
            {
                return false;
            }
            return mCheCheck.isChecked;
        }
    }

    public string Name
    {
        // Write-only, so the row's text can be set but not read back; a missing label ignores the
        // value.
        set
        {
            if(mLabName != null)
            {
                mLabName.text = value;
            }
        }
    }

    public string Level
    {
        set
        {
            if (mLabLevel != null)
            {
                mLabLevel.text = value;
            }
        }
    }

    public string Hornor
    {
        set
        {
            if (mLabHornor != null)
            {
                mLabHornor.text = value;
            }
        }
    }

    public string Role
    {
        set
        {
            if (mLabRole != null)
            {
                mLabRole.text = value;
            }
        }
    }

    public void SetHead(Common.ERole role, Common.ESex sex)
    {
        if(mIconHead == null)
        {
            return; 
        }

        string atlas = string.Empty;
        string sprite = string.Empty;
        // PlayerHeadIconConf resolves the atlas and sprite names for this role and sex, and both
        // are handed straight to the icon.
        Singleton<PlayerHeadIconConf>.GetInstance().GetIcon(role, sex, out atlas, out sprite);
        mIconHead.SetIcon(atlas, sprite, false);
    }

    public void SetActive(bool active)
    {
        // Skips SetActive when the root is already in the requested state.
        if(mRoot != null && mRoot.activeSelf != active)
        {
            mRoot.SetActive(active);
        }
    }

    public void SetActiveCheckBox(bool active)
    {
        if (mCheCheck != null)
        {
            mCheCheck.gameObject.SetActive(active);
        }
    }

    public void SetCheckBoxState(bool active)
    {
        if (mCheCheck != null)
        {
            mCheCheck.isChecked = active;
        }
    }

    /// <summary>
    /// The return value tells the caller whether this row had a checkbox to hide.
    /// </summary>
    public bool HideCheckBox()
    {
        if(mCheCheck != null)
        {
            mCheCheck.gameObject.SetActive(false);
            return true;
        }
        return false;
    }
}
