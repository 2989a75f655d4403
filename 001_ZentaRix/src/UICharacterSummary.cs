/*
 * Drives one character slot in a character selection list, either as a filled entry for an
 * existing character or as an empty "create" entry. Init caches the slot's child widgets, its tab
 * and its position tween once. UpdateDataWithSummary then stores a CharSummary and calls
 * ChangeSummary, which picks the layout and the deleting or normal state. UpdateCountDown ticks a
 * deleting character's countdown on the shared summary. Tab clicks are forwarded to the owner
 * through mClicked with this slot's mSlot value, and RemoveUI drops the cached references.
 */
using System;
using System.Text;
using UnityEngine;

internal class UICharacterSummary
{
    /// <summary>
    /// Sent back through mClicked on a tab click so the owner can tell which slot was picked; it
    /// stays 3 unless the owner assigns it.
    /// </summary>
    public byte mSlot = 3;
    private float m_TweenDuration = 0.5f;
    private UILabel mNameLabel;
    private UILabel mLevelLabel;
    private UILabel mRoleLabel;
    /// <summary>
    /// Created with the instance so Init can bind its sprite and texture; RemoveUI clears it and
    /// sets it to null.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();
    private GameObject mNormalObj;
    private ExUIRichLabel mNormalCampLabel;
    private UILabel mCreateLabel;
    private ExUITab mTab;
    public Common.ByteDelegate mClicked;
    /// <summary>
    /// Null means the slot is shown as the create entry; GetCharSummary returns this reference.
    /// </summary>
    private CharSummary mCharSummary;
    private UILabel mDeleteCharacterTime;

    private GameObject m_Go;
    private GameObject m_EffectGo;
    private TweenPosition m_TweenPosition;
    /// <summary>
    /// Both are copied from the tween's from and to values in Init; SetCreatePos snaps the object
    /// back to the start value.
    /// </summary>
    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private GameObject m_CreateGo;
    private GameObject m_BgGo;
    private UILabel m_DeleteLabel;


    /// <summary>
    /// Must run before the other methods. With a null object it returns early, every widget
    /// reference stays null, and later calls skip their null-checked steps.
    /// </summary>
    public void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        m_Go = obj;
        // The name, level, role, camp and delete labels are children of "nomal"; if that child is
        // missing, they all stay null.
        mNormalObj = ObjectCommon.GetChild(obj, "nomal", false);
        if (mNormalObj != null)
        {
            UISprite head = ObjectCommon.GetChildUISlicedSprite(mNormalObj, "head");
            UITexture headTex = ObjectCommon.GetChildUITexture(mNormalObj, "head_tex");
            if (mHeadIcon != null)
            {
                mHeadIcon.SetIcon(head, headTex);
            }
            mNameLabel = ObjectCommon.GetChildUILabel(mNormalObj, "$rcname");
            mLevelLabel = ObjectCommon.GetChildUILabel(mNormalObj, "$rclevel");
            mRoleLabel = ObjectCommon.GetChildUILabel(mNormalObj, "$rczhiye");
            mNormalCampLabel = ObjectCommon.GetChildExUIRichLabel(mNormalObj, "cname");
            mDeleteCharacterTime = ObjectCommon.GetChildUILabel(mNormalObj, "ltime");
            if (mDeleteCharacterTime != null)
            {
                mDeleteCharacterTime.text = string.Empty;
            }
            m_DeleteLabel = ObjectCommon.GetChildUILabel(mNormalObj, "l1");
        }
        mTab = obj.GetComponent<ExUITab>();
        if (mTab != null)
        {
            mTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnTabClicked);
        }
        m_EffectGo = ObjectCommon.GetChild(obj, "select", false);
        if (m_EffectGo != null)
        {
            m_EffectGo.SetActive(false);
        }

        m_TweenPosition = obj.GetComponent<TweenPosition>();
        if (m_TweenPosition != null)
        {
            // Disabled so the tween does not play on its own; PlayTweenPos and ResetToBeginning
            // control it from here on.
            m_TweenPosition.enabled = false;
            m_StartPos = m_TweenPosition.from;
            m_EndPos = m_TweenPosition.to;
        }
        m_BgGo = ObjectCommon.GetChild(obj, "b", false);
        m_CreateGo = ObjectCommon.GetChild(obj, "create", false);
    }

    public void UpdateDataWithSummary(CharSummary characterSummary)
    {
        mCharSummary = characterSummary;
        // ChangeSummary runs before the null check, so passing null still switches the slot to the
        // create layout.
        ChangeSummary();
        if (characterSummary == null)
        {
            return;
        }
        if (mCreateLabel != null)
        {
            mCreateLabel.gameObject.SetActive(false);
        }
        //显示角色信息
        if (mLevelLabel != null)
        {
            // The level number comes first, then the "Lvl" static string; level 25 gives "25"
            // followed by that string.
            mLevelLabel.text = string.Format("{0}{1}", characterSummary.Level, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
        }
        if (mNormalCampLabel != null)
        {
            if (!string.IsNullOrEmpty(mNormalCampLabel.text))
            {
                mNormalCampLabel.text = string.Empty;
            }
            // The camp markup from GetCampName is placed directly before the character name.
            mNormalCampLabel.text = string.Format("{0}{1}", GetCampName(characterSummary.mCampType), characterSummary.Name);
        }
        if (mRoleLabel != null)
        {
            mRoleLabel.text = T3GameClient.Singleton<CreatePlayerManager>.GetInstance().GetRoleName(characterSummary.VisualPropB.Role);
        }
    }

    /// <summary>
    /// Returns empty for ESSCampType_None, for ESSCampType_Max and for anything outside that range.
    /// Otherwise it formats the "SSCampIcon" static string with the enum's integer value; a value
    /// of 2 fills the format's placeholder with "2".
    /// </summary>
    string GetCampName(Common.ESSCampType campty)
    {
        if (campty <= Common.ESSCampType.ESSCampType_None || campty >= Common.ESSCampType.ESSCampType_Max)
        {
            return string.Empty;
        }
        StringBuilder SBld = new StringBuilder();
        SBld.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCampIcon"), ((int)campty).ToString());

        return SBld.ToString();
    }

    public CharSummary GetCharSummary()
    {
        return mCharSummary;
    }

    public void SetCreatePos()
    {
        if (m_Go != null)
        {
            m_Go.transform.localPosition = m_StartPos;
        }
    }

    /// <summary>
    /// Works only for a character in TLoginState_Deleting. With isCountDown true it subtracts
    /// CountDownPerTime from the summary's own DeleteCountDown, so the change persists in that
    /// CharSummary. With false it only redraws the label.
    /// </summary>
    public void UpdateCountDown(bool isCountDown, int CountDownPerTime)
    {
        if (mCharSummary == null)
        {
            return;
        }
        if (mCharSummary.LoginState != Common.TLoginState.TLoginState_Deleting)
        {
            return;
        }

        if (isCountDown)
        {
            mCharSummary.DeleteCountDown -= CountDownPerTime;
        }

        if (mDeleteCharacterTime != null)
        {
            mDeleteCharacterTime.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(mCharSummary.DeleteCountDown);
        }
    }

    public void ChangeSummary()
    {
        if (m_TweenPosition != null)
        {
            // The tween is rewound on every redraw, so a slot starts from its unselected position
            // after new data arrives.
            m_TweenPosition.ResetToBeginning();
        }

        if (mCharSummary == null)
        {
            DrawAsCreateTab();
            return;
        }

        if (mNormalObj != null)
        {
            mNormalObj.SetActive(true);
        }
        if (m_CreateGo != null)
        {
            m_CreateGo.SetActive(false);
        }
        if (m_BgGo != null)
        {
            m_BgGo.SetActive(true);
        }
        // Only filled slots get the select effect attached to the tab.
        AddEffect();

        //设置角色头像
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData((Common.ESex)mCharSummary.VisualPropC.Sex, (Common.ERole)mCharSummary.VisualPropB.Role, string.Empty);
        }
        if (mNormalCampLabel != null)
        {
            mNormalCampLabel.gameObject.SetActive(true);
        }
        // Characters being deleted turn off the tab's label color change and show the delete
        // countdown and delete label; other characters hide both.
        if (mCharSummary.LoginState != Common.TLoginState.TLoginState_Deleting)
        {
            if (mTab != null)
            {
                mTab.IsChangeLabelColor = true;
            }
            if (mDeleteCharacterTime != null)
            {
                mDeleteCharacterTime.gameObject.SetActive(false);
            }
            if (m_DeleteLabel != null)
            {
                m_DeleteLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mDeleteCharacterTime != null)
            {
                mDeleteCharacterTime.gameObject.SetActive(true);
            }
            if (mTab != null)
            {
                mTab.IsChangeLabelColor = false;
            }
            if (m_DeleteLabel != null)
            {
                m_DeleteLabel.gameObject.SetActive(true);
            }
        }
    }

    public void SetTabState(bool active)
    {
        if (mTab != null)
        {
            mTab.pressed = active;
        }
    }

    /// <summary>
    /// RemoveEffect and AddEffect detach or attach the cached "select" object as the tab's effect,
    /// and both do nothing without a tab.
    /// </summary>
    public void RemoveEffect()
    {
        if (mTab == null)
        {
            return;
        }
        mTab.mTabEffect = null;
    }

    public void AddEffect()
    {
        if (mTab == null)
        {
            return;
        }
        mTab.mTabEffect = m_EffectGo;
    }

    public void DrawAsCreateTab()
    {
        // Dropping the summary here also makes GetCharSummary return null and makes
        // UpdateCountDown do nothing.
        mCharSummary = null;
        if (mNormalObj != null)
        {
            mNormalObj.SetActive(false);
        }
        if (m_CreateGo != null)
        {
            m_CreateGo.SetActive(true);
        }
        SetCreatePos();
        if (m_BgGo != null)
        {
            m_BgGo.SetActive(false);
        }
        if (mDeleteCharacterTime != null)
        {
            mDeleteCharacterTime.gameObject.SetActive(false);
        }
        if (m_DeleteLabel != null)
        {
            m_DeleteLabel.gameObject.SetActive(false);
        }
    }

    private void OnTabClicked(ExUIWidget sender)
    {
        if (mClicked != null)
        {
            mClicked(mSlot);
        }
    }

    /// <summary>
    /// Reads the sheet's male or female head icon entry, in the form "atlas:sprite" or
    /// "prefix#atlas:sprite". For "x#Heads:hero01" the atlas becomes "Heads" and the sprite
    /// "hero01". With fewer than two parts, both ref arguments are left unchanged.
    /// </summary>
    private void GetHeadSpriteName(Common.ESex sex, ref string atlasName, ref string spriteName)
    {
        if (mCharSummary == null)
        {
            return;
        }
        BellaZo.CharacterSheet characterSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(mCharSummary.SheetID) as BellaZo.CharacterSheet;
        if (characterSheet == null)
        {
            return;
        }
        string strIcon;
        if (sex == Common.ESex.ESex_Male)
        {
            strIcon = characterSheet.mMaleHeadIcon;
        }
        else
        {
            strIcon = characterSheet.mFemaleHeadIcon;
        }
        string[] iconInfo = strIcon.Split(new char[] { ':' });
        if (iconInfo == null)
        {
            return;
        }
        if (iconInfo.Length > 1)
        {
            int sharpIndex = -1;
            if ((sharpIndex = iconInfo[0].IndexOf('#')) != -1)
            {
                atlasName = iconInfo[0].Substring(sharpIndex + 1);
            }
            else
            {
                atlasName = iconInfo[0];
            }
            spriteName = iconInfo[1];
        }
    }

    public void SetCharGoActive(bool isActive)
    {
        if (m_Go == null)
        {
            return;
        }

        m_Go.SetActive(isActive);
    }

    /// <summary>
    /// A selected slot plays forward toward the tween's end position; a deselected one plays back
    /// toward its start.
    /// </summary>
    public void PlayTweenPos(bool isSelect)
    {
        if (m_TweenPosition == null)
        {
            return;
        }

        if (isSelect)
        {
            m_TweenPosition.PlayForward();
        }
        else
        {
            m_TweenPosition.PlayReverse();
        }
    }

    /// <summary>
    /// Only the name, level and role texts are blanked; the camp label and delete time keep their
    /// text.
    /// </summary>
    public void ClearUI()
    {
        if (mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }
        if (mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }
        if (mRoleLabel != null)
        {
            mRoleLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Fields such as m_Go and m_TweenPosition are kept, so SetCharGoActive and PlayTweenPos still
    /// act after this call.
    /// </summary>
    public void RemoveUI()
    {
        mNameLabel = null;
        mLevelLabel = null;
        mRoleLabel = null;
        mClicked = null;
        mCharSummary = null;
        mNormalObj = null;
        mCreateLabel = null;
        mTab = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }
}
