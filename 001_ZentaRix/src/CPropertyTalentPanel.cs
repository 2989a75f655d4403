/*
 * Builds two UI lists that reuse pooled row objects and clone a hidden template for any rows
 * beyond the pool, spreading the cloning over several frames. CPropertyTalentPanel shows the skill
 * list that SkillManager holds in m_PassiviteSkillList, one CTalentItem per skill. Each row shows
 * the skill's name, level, description, next-level requirement and cost, and enables its upgrade
 * button only when the player's level and currencies are enough. A GESkillUp event with return
 * code 1 refreshes the matching row and plays its effect. CPropertyTitleItem is a collapsible
 * group of CTitleItem tabs under one of four headings, filled the same way. Each tab is coloured
 * and labelled by whether the title is owned and in use, and forwards clicks to one shared
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using T3GameClient;
using Common;
using BellaZo;
using BattleModule;
using LorvoNor;
using GalsaTix;

/// <summary>
/// One talent row bound to an instantiated template object. Init must run first: it finds the child
/// widgets by name and wires the click handlers that SetSkillInfo and the button callbacks rely on.
/// </summary>
class CTalentItem 
{
    /// <summary>
    /// Created with the item; Init attaches it to the "ss3" sprite, SetSkillInfo sets its icon and
    /// greys it at level 0, and Remove clears it.
    /// </summary>
    UIIconBaseEx mSprIcon = new UIIconBaseEx();

    UIButton m_UpLevel;
    UILabel m_Name;
    UILabel m_Level;
    ExUIRichLabel m_Detial;
    ExUIRichLabel m_UpLimit;
    ExUIRichLabel m_UpMoney;
    GameObject m_SkillIcon;
    UIDynamicEffect m_Effect;
    UISprite m_Bg0;
    UISprite m_Bg1;
    UISprite m_f0;
    /// <summary>
    /// Recomputed on every SetSkillInfo. It starts true and becomes false if the player's level or
    /// any currency falls short for the next level. It gates both the button collider and
    /// OnClickedUpLevelBtn.
    /// </summary>
    bool m_IsCanUp = true;
    /// <summary>
    /// The skill shown last; the panel matches rows on its skill_secial_id when an upgrade response
    /// arrives.
    /// </summary>
    public PBSkillInfo m_Skill;
    /// <summary>
    /// Row root that the panel activates or deactivates to show or hide pooled rows.
    /// </summary>
    public GameObject m_Obj;

    public void Init(GameObject obj)
    {
        // With a null object every widget field stays null, so the later null checks skip each
        // widget.
        if (obj == null)
            return;
        m_Obj = obj;
        m_Bg0 = ObjectCommon.GetChildUISprite(obj, "bg0");
        m_Bg1 = ObjectCommon.GetChildUISprite(obj, "bg1");
        m_f0 = ObjectCommon.GetChildUISprite(obj, "f0");
        m_UpLevel = ObjectCommon.GetChildUIButton(obj, "Btn0");

        // EventDelegate.Set replaces the delegate list instead of appending, so calling Init again
        // does not stack handlers.
        if (m_UpLevel != null)
            EventDelegate.Set(m_UpLevel.onClick, OnClickedUpLevelBtn);

        m_Name = ObjectCommon.GetChildUILabel(obj, "rl0");
        m_Level = ObjectCommon.GetChildUILabel(obj, "rl1");
        m_Detial = ObjectCommon.GetChildRichLabel(obj, "rl2");
        m_UpLimit = ObjectCommon.GetChildRichLabel(obj, "rl3");
        m_UpMoney = ObjectCommon.GetChildRichLabel(obj, "rl4");

        // The icon subtree is optional; without it mSprIcon gets no sprite and the tooltip button
        // stays unwired.
        m_SkillIcon = ObjectCommon.GetChild(obj, "it0", false);
        if (m_SkillIcon != null)
        {
            UISlicedSprite icon = ObjectCommon.GetChildUISlicedSprite(m_SkillIcon, "ss3");
            if (icon != null)
            {
                mSprIcon.SetSprite(icon);
            }
            UIButton btn = ObjectCommon.GetChildUIButton(m_SkillIcon, "b1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClichSkillBtn);
            }
        }

        GameObject goEffect = ObjectCommon.GetChild(obj, "effect", false);
        if (goEffect != null)
        {
            m_Effect = goEffect.GetComponent<UIDynamicEffect>();
        }
    }

    /// <summary>
    /// Blanks the texts and the icon but leaves colours, button state and m_Skill as they are.
    /// SetSkillInfo calls it first so a reused row shows nothing stale if the config lookup fails.
    /// </summary>
    public void Clear()
    {
        if (m_Name != null)
            m_Name.text = string.Empty;

        if (m_Level != null)
            m_Level.text = string.Empty;

        if (m_Detial != null)
            m_Detial.text = string.Empty;

        if (m_UpLimit != null)
            m_UpLimit.text = string.Empty;

        if (m_UpMoney != null)
            m_UpMoney.text = string.Empty;

        if (mSprIcon != null)
        {
            mSprIcon.Clear();
        }
    }

    /// <summary>
    /// Plays the row's effect and queues the "SkillLvUp" prompt with the UI level-up sound. The
    /// panel calls this just before refreshing the row after a successful upgrade.
    /// </summary>
    public void PlayEffect()
    {
        if(m_Effect != null)
        {
            m_Effect.OnPlay(-1);
        }
        Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("SkillLvUp", "SkillLvUp", null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.UITip_BuildingLevelUp), EmMessagePopType.EmDonotAffectOthers, 0.8f);
    }

    /// <summary>
    /// Looks up the config for the current level and for level + 1. Example: a level-0 skill with
    /// no level-0 config but a level-1 config still shows its name and icon from the level-1 data.
    /// When no config exists for level + 1, the requirement and cost lines are left empty.
    /// </summary>
    public void SetSkillInfo(PBSkillInfo skill)
    {
        if (skill == null)
            return;

        Clear();
        // Reset before the checks so a row that was blocked earlier can become upgradable again.
        m_IsCanUp = true;

        m_Skill = skill;
        SkillCfgData cfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level);
        SkillCfgData cfgDataNext = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level + 1);
        SkillCfgData cfg = null;
        // The current level's config is preferred for name, description and icon; the next level's
        // config is only a fallback.
        if (cfgData != null)
            cfg = cfgData;
        else if (cfgDataNext != null)
            cfg = cfgDataNext;

        // With neither config the row stays blank after Clear, but m_Skill already holds the new
        // skill, so upgrade responses still match this row.
        if (cfg == null || cfg.m_UIInfoData == null)
            return;

        //Label
        if (m_Name != null)
            m_Name.text = cfg.m_UIInfoData.m_sSkillName;

        if (m_Level != null)
            m_Level.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"),m_Skill.level);

        if (m_Detial != null)
            m_Detial.text = string.Format("{0}",cfg.m_UIInfoData.m_sSkillTypeDes);
        
        // Requirement, cost and button state are only evaluated when a next-level config exists.
        if(cfgDataNext != null)
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if(m_UpLimit != null)
            {
                m_UpLimit.text = string.Format(StringManagerParser.instance().GetStaticStringVal("needLevel"), cfgDataNext.m_nNeedLevel);
                // Without a user entity the requirement text is shown uncoloured and does not
                // block the upgrade.
                if (userEntity != null)
                {
                    int value = userEntity.GetLevelValue();
                    // Example: with m_nNeedLevel 20, a level-19 player gets red text and the
                    // button is blocked, while a level-20 player gets main text colour.
                    if (value >= cfgDataNext.m_nNeedLevel)
                    {
                        m_UpLimit.color = PkgSetting.MainText;
                    }
                    else
                    {
                        m_IsCanUp = false;
                        m_UpLimit.color = PkgSetting.LackRed;
                    }
                }
            }

            if (m_UpMoney != null)
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                // Appends one price rich text per currency, each followed by two spaces; null
                // entries are skipped and neither shown nor checked.
                for (int i = 0; i < cfgDataNext.m_LevelUpCurrencyList.Count; ++i)
                {
                    if (cfgDataNext.m_LevelUpCurrencyList[i] == null)
                        continue;

                    int money = Singleton<MoneyManger>.GetInstance().GetMoneyValue(cfgDataNext.m_LevelUpCurrencyList[i].m_CurrencyType);
                    // A currency blocks the upgrade only when the amount owned is non-negative and
                    // below the cost. Example: cost 500, owned 300 blocks; owned 500 passes; a
                    // negative value returned by GetMoneyValue does not block.
                    if (money >= 0 && money < cfgDataNext.m_LevelUpCurrencyList[i].m_CurrencyValue)
                    {
                        m_IsCanUp = false;
                    }

                    strBuilder.Append(ClientRTextSupport.GetPriceRichTextEx1(cfgDataNext.m_LevelUpCurrencyList[i].m_CurrencyType, cfgDataNext.m_LevelUpCurrencyList[i].m_CurrencyValue, TSizeType.TST_30));
                    strBuilder.Append("  ");
                }
                m_UpMoney.text = strBuilder.ToString();
            }
            if (m_UpLevel != null)
            {
                // A disabled collider stops clicks on the button. The normal sprite is then
                // swapped to the hover or disabled sprite so the button shows its state.
                m_UpLevel.collider.enabled = m_IsCanUp;
            }
            if (m_IsCanUp)
            {
                m_UpLevel.normalSprite = m_UpLevel.hoverSprite;
            }
            else
            {
                m_UpLevel.normalSprite = m_UpLevel.disabledSprite;
            }
        }
        else
        {
            // This branch leaves the button collider and sprite as the previous SetSkillInfo call
            // set them.
            if (m_UpLimit != null)
                m_UpLimit.text = string.Empty;

            if (m_UpMoney != null)
                m_UpMoney.text = string.Empty;
        }

        // Level 0 greys the icon and positive levels restore it; any other level leaves the grey
        // state unchanged.
        if (m_Skill.level == 0)
            mSprIcon.SetGrey(true);
        else if (m_Skill.level > 0)
            mSprIcon.SetGrey(false);
        mSprIcon.SetIcon(cfg.m_UIInfoData.m_sAtlas, cfg.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
    }

    /// <summary>
    /// Shows the tooltip for the skill this row last displayed.
    /// </summary>
    void OnClichSkillBtn()
    {
        Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(m_Skill);
    }

    /// <summary>
    /// Rechecks m_IsCanUp before sending the request. The reply arrives as a GESkillUp event, which
    /// CPropertyTalentPanel.OnSkillUp turns into a row refresh.
    /// </summary>
    void OnClickedUpLevelBtn()
    {
        if (m_IsCanUp == true)
        {
            MsgSkill.SendSkillLvUpRequest(m_Skill.skill_secial_id);
        }
    }

    /// <summary>
    /// Drops every widget reference and the icon helper after clearing it, so the row is left for
    /// discarding rather than reuse.
    /// </summary>
    public void Remove()
    {
        m_UpLevel = null;
        m_Name = null;
        m_Level = null;
        m_Detial = null;
        m_UpLimit = null;
        m_UpMoney = null;
        m_SkillIcon = null;

        if (mSprIcon != null)
        {
            mSprIcon.Clear();
        }
        mSprIcon = null;
        m_Effect = null;
        m_Skill = null;
        m_Obj = null;
        m_Bg0 = null;
        m_Bg1 = null;
        m_f0 = null;
    }
}

/// <summary>
/// Panel holding a grow-only pool of talent rows. PlushSkill reuses existing rows and queues extra
/// skills for UpdateSkillList to clone; rows are hidden, never destroyed, when the list shrinks.
/// </summary>
class CPropertyTalentPanel : GameUIPanelBase 
{
    List<CTalentItem> m_SkillItemList = new List<CTalentItem>();
    /// <summary>
    /// Skills waiting for new rows, filled by PlushSkill and consumed by the UpdateSkillList
    /// coroutine.
    /// </summary>
    List<PBSkillInfo> m_InstantiatekillList = new List<PBSkillInfo>();

    GameObject m_Tasble;
    GameObject m_Template;

    UIPlayTween m_PlayTween;

    /// <summary>
    /// Tracks whether OnSkillUp is registered so SetEventListen adds or removes it at most once.
    /// </summary>
    bool mEveListen = false;


    /// <summary>
    /// The template stays in the table but is hidden, so only its clones are visible.
    /// </summary>
    void Awake()
    {
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null != obj)
        {
            m_Tasble = ObjectCommon.GetChild(obj, "LIst/Tasble", false);
            m_Template = ObjectCommon.GetChild(obj, "LIst/Tasble/template", false);
            if (null != m_Template)
                m_Template.SetActive(false);
        }
    }

    /// <summary>
    /// Rows are refreshed before subscribing, so upgrade events are handled only while the panel is
    /// shown.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        PlushTalent();
        SetEventListen(true);
    }
    public override void OnClose()
    {
        SetEventListen(false);
    }
    /// <summary>
    /// Clears the pool and the queue and drops references; the instantiated row objects are not
    /// destroyed here.
    /// </summary>
    public override void OnRemove()
    {
        m_Tasble = null;
        m_Template = null;
        m_SkillItemList.Clear();
        m_InstantiatekillList.Clear();
        m_PlayTween = null;
    }
    public override void GetRollbackdata(ref object data)
    {
    }

    #region EventListen
    /// <summary>
    /// Returns early when the requested state matches the current one, so repeated OnShow or
    /// OnClose calls neither double-register nor remove an unregistered handler.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen == true)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GESkillUp, OnSkillUp);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GESkillUp, OnSkillUp);
            mEveListen = false;
        }
    }
    #endregion

    #region Talent
    public void PlushTalent()
    {
        List<PBSkillInfo> m_Ataleta = Singleton<SkillManager>.GetInstance().m_PassiviteSkillList;
        PlushSkill(m_Ataleta);
    }

    /// <summary>
    /// Fills the rows from skillList. Example: with 3 pooled rows and 5 skills, rows 0 to 2 are
    /// reused and skills 3 and 4 are queued for cloning. With 5 pooled rows and 3 skills, rows 0 to
    /// 2 are filled and rows 3 and 4 stay hidden.
    /// </summary>
    public void PlushSkill(List<ZentaRix.PBSkillInfo> skillList)
    {
        if (skillList == null)
            return;
          
        // Every row is hidden first, so a row whose skill entry is null stays hidden in both
        // branches.
        for (int i = 0; i < m_SkillItemList.Count; i++)
        {
            if (m_SkillItemList[i] == null)
                continue;
            if(m_SkillItemList[i].m_Obj != null)
                m_SkillItemList[i].m_Obj.SetActive(false);
        }
        if (skillList.Count > m_SkillItemList.Count)
        {
            for (int i = 0; i < m_SkillItemList.Count; i++)
            {
                if (m_SkillItemList[i] != null && skillList[i] != null)
                {
                    if (m_SkillItemList[i].m_Obj != null)
                        m_SkillItemList[i].m_Obj.SetActive(true);
                    m_SkillItemList[i].SetSkillInfo(skillList[i]);
                }
            }

            // The queue is rebuilt on each call and skips null skills, so clone names and
            // positions follow queue order rather than skill indexes.
            m_InstantiatekillList.Clear();
            for (int i = m_SkillItemList.Count; i < skillList.Count; i++)
            {
                if (skillList[i] == null)
                    continue;
                m_InstantiatekillList.Add(skillList[i]);
            }
            // The string overloads are paired because StopCoroutine(string) only stops coroutines
            // started by name. Restarting cancels an unfinished build before the new queue is
            // processed.
            this.StopCoroutine("UpdateSkillList");
            this.StartCoroutine("UpdateSkillList");
        }
        else
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (m_SkillItemList[i] != null && skillList[i] != null)
                {
                    if (m_SkillItemList[i].m_Obj != null)
                        m_SkillItemList[i].m_Obj.SetActive(true);
                    m_SkillItemList[i].SetSkillInfo(skillList[i]);
                }
            }

            for (int i = skillList.Count; i < m_SkillItemList.Count; i++)
            {
                if (m_SkillItemList[i] != null)
                {
                    if (m_SkillItemList[i].m_Obj != null)
                        m_SkillItemList[i].m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Clones one row per frame from the queue and appends it to the pool. Example: with 3 existing
    /// rows, the first clone is named Skill3 and placed at y = -8 + 3 * -128 = -392.
    /// </summary>
    public IEnumerator UpdateSkillList()
    {
        if (null == m_Template || null == m_Tasble)
        {
            yield break;
        }

        // Captured once, so names and positions continue after the rows that existed when the
        // build started, even as Add grows the list.
        int count = m_SkillItemList.Count;
        for (int i = 0; i < m_InstantiatekillList.Count; i++)
        {
            GameObject obj = GameObject.Instantiate(m_Template) as GameObject;
            obj.SetActive(true);
            obj.name = string.Format("Skill{0}", count + i);
            obj.transform.parent = m_Tasble.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0f, -8 + (count + i) * -128, -1f);
            CTalentItem item = new CTalentItem();
            item.Init(obj);
            item.SetSkillInfo(m_InstantiatekillList[i]);
            m_SkillItemList.Add(item);
            // Waits one frame between clones.
            yield return 1;
        }
    }

    /// <summary>
    /// Keeps track of one open tween. Clicking the tracked one forgets it; clicking another calls
    /// Play(true) on the tracked one and tracks the new one instead.
    /// </summary>
    void OnClickTween(UIPlayTween tween)
    {
        if (tween == m_PlayTween)
        {
            m_PlayTween = null;
            return;
        }
        if (m_PlayTween != null)
        {
            m_PlayTween.Play(true);
        }
        m_PlayTween = tween;
    }

    #endregion


    #region Event
    /// <summary>
    /// Parameter 0 of the GESkillUp event is read as the upgrade response; only return code 1
    /// refreshes a row.
    /// </summary>
    void OnSkillUp(ClientEvent eve)
    {
        if (eve == null)
            return;

        PBMsgSkillLvUpResponse response = eve.GetParameter<PBMsgSkillLvUpResponse>(0);
        if (response == null)
            return;

        if (response.ret_code == 1)
        {
            UpdateSkillItem(response.info);
        }
    }
    #endregion


    #region  AdjustSkill
    /// <summary>
    /// Every pooled row whose skill has the same skill_secial_id plays its effect and is then
    /// refilled with the returned info.
    /// </summary>
    void UpdateSkillItem(PBSkillInfo info)
    {
        if (info == null)
            return;

        for (int i = 0; i < m_SkillItemList.Count; ++i)
        {
            if (m_SkillItemList[i] == null)
                continue;

            if (m_SkillItemList[i].m_Skill != null && m_SkillItemList[i].m_Skill.skill_secial_id == info.skill_secial_id)
            {
                m_SkillItemList[i].PlayEffect();
                m_SkillItemList[i].SetSkillInfo(info);
            }
        }
    }
    #endregion
}

/// <summary>
/// Header of a collapsible title group. Awake binds widgets and hides the tab template; Init sets
/// the heading and fills pooled CTitleItem rows, cloning extras in PlushTitleItem.
/// </summary>
public class CPropertyTitleItem : MonoBehaviour
{
    UILabel m_TypeName;
    GameObject m_Tween;
    GameObject m_TabObj;
    UIPlayTween m_Background;
    UISprite m_Arrow0;
    UISprite m_Arrow1;
    /// <summary>
    /// Background behind the tabs, sized by Init to fit the number of sheets.
    /// </summary>
    UISprite m_m_TweenBg;
    public GameObject mParentObj;

    /// <summary>
    /// Click callback shared by every row in this group.
    /// </summary>
    CTitleItem.OnClick OnClick;
    bool m_IsUse;
    int m_Index;
    List<TitleSheet> m_InstantiateSheetList = new List<TitleSheet>();
    List<CTitleItem> m_TitleItemList = new List<CTitleItem>();
    /// <summary>
    /// True while the arrows are in their starting rotation of 90 and -90 degrees; each background
    /// click flips it.
    /// </summary>
    bool m_ClickFlag = true;
    /// <summary>
    /// Hides the tween area and the tab template, and sets the arrows to the rotation that matches
    /// m_ClickFlag being true.
    /// </summary>
    void Awake()
    {
        m_TypeName = ObjectCommon.GetChildUILabel(gameObject, "Label");
        m_Tween = ObjectCommon.GetChild(gameObject, "Tween", false);
        if (m_Tween != null)
            m_Tween.SetActive(false);
        m_m_TweenBg = ObjectCommon.GetChildUISprite(gameObject, "Tween/bg0");
        m_TabObj = ObjectCommon.GetChild(gameObject, "Tween/Btn0", false);
        if (null != m_TabObj)
            m_TabObj.SetActive(false);
        GameObject bk = ObjectCommon.GetChild(gameObject, "Background", false);
        if(null != bk)
        {
            m_Background = bk.GetComponent<UIPlayTween>();
            m_Background.OnClickHandler = OnClickTween;
        }
        m_Arrow0 = ObjectCommon.GetChildUISprite(gameObject, "Arrow0");
        m_Arrow1 = ObjectCommon.GetChildUISprite(gameObject, "Arrow1");

        if (m_Arrow0 != null)
            m_Arrow0.transform.localRotation = Quaternion.Euler(0, 0, 90);
        if (m_Arrow1 != null)
            m_Arrow1.transform.localRotation = Quaternion.Euler(0, 0, -90);

        mParentObj = gameObject;
    }
    /// <summary>
    /// Stores index, use flag and callback for PlushTitleItem, which reads them later when choosing
    /// the default selection.
    /// </summary>
    public void Init(int index,CTitleItem.OnClick onClick,List<TitleSheet> titleSheetList,bool isUse)
    {
        // A null list returns before anything changes, leaving the previous rows and heading as
        // they were.
        if (titleSheetList == null)
            return;
        m_Index = index;
        m_IsUse = isUse;
        OnClick = onClick;
        if (m_m_TweenBg != null)
        {
            // Example: 5 sheets give 5 * 60 + 12 = 312, matching the 60-unit row spacing in
            // PlushTitleItem.
            m_m_TweenBg.height = titleSheetList.Count * 60 + 12;
        }
        // Indexes 0 to 3 choose the heading string; any other index leaves the label text
        // unchanged.
        if (index == 0)
            m_TypeName.text = StringManagerParser.instance().GetStaticStringVal("OtherTitle"); 
        else if(index == 1)
            m_TypeName.text = StringManagerParser.instance().GetStaticStringVal("GrowUpTitle"); 
        else if (index == 2)
            m_TypeName.text = StringManagerParser.instance().GetStaticStringVal("AchievementTitle");
        else if(index == 3)
            m_TypeName.text = StringManagerParser.instance().GetStaticStringVal("HonourTitle");

        // All rows are hidden first, so rows paired with null sheets stay hidden.
        for (int i = 0; i < m_TitleItemList.Count; i++)
        {
            if (m_TitleItemList[i] == null)
                continue;
            if(m_TitleItemList[i].mParentObj != null)
                m_TitleItemList[i].mParentObj.SetActive(false);
        }
        if (titleSheetList.Count > m_TitleItemList.Count)
        {
            for (int i = 0; i < m_TitleItemList.Count; i++)
            {
                if (titleSheetList[i] != null && m_TitleItemList[i] != null)
                {
                    if(m_TitleItemList[i].mParentObj != null)
                        m_TitleItemList[i].mParentObj.SetActive(true);
                    // Only the first row of group 0, when isUse is false, is initialised as the
                    // default selection, which presses it and fires the callback.
                    if(index == 0 && isUse == false && i == 0)
                    {
                        m_TitleItemList[i].InitItem(m_TitleItemList[i].mParentObj, onClick,titleSheetList[i],true);	
                    }
                    else
                    {
                        m_TitleItemList[i].InitItem(m_TitleItemList[i].mParentObj, onClick, titleSheetList[i],false);	
                    }
                }
            }

            // Sheets past the pool size are queued, skipping nulls, for the coroutine to clone.
            m_InstantiateSheetList.Clear();
            for (int i = m_TitleItemList.Count; i < titleSheetList.Count; i++)
            {
                if (titleSheetList[i] == null)
                    continue;
                m_InstantiateSheetList.Add(titleSheetList[i]);
            }
            // Paired string overloads restart the clone coroutine so a pending build for older
            // data is dropped.
            this.StopCoroutine("PlushTitleItem");
            this.StartCoroutine("PlushTitleItem");
        }
        else
        {
            for (int i = 0; i < titleSheetList.Count; i++)
            {
                if (titleSheetList[i] != null && m_TitleItemList[i] != null)
                {
                    if (m_TitleItemList[i].mParentObj != null)
                        m_TitleItemList[i].mParentObj.SetActive(true);
                    if (index == 0 && isUse == false && i == 0)
                    {
                        m_TitleItemList[i].InitItem(m_TitleItemList[i].mParentObj, onClick, titleSheetList[i], true);
                    }
                    else
                    {
                        m_TitleItemList[i].InitItem(m_TitleItemList[i].mParentObj, onClick, titleSheetList[i], false);
                    }
                }
            }

            for (int i = titleSheetList.Count; i < m_TitleItemList.Count; i++)
            {
                if (m_TitleItemList[i] != null)
                {
                    if(m_TitleItemList[i].mParentObj != null)
                        m_TitleItemList[i].mParentObj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Flips m_ClickFlag and rotates both arrows between their start pose and zero rotation; it
    /// does nothing without a tween area.
    /// </summary>
    void OnClickTween()
    {
        if (m_Tween == null)
        {
            return;
        }
        m_ClickFlag = !m_ClickFlag;
        if (m_ClickFlag)
        {
            if (m_Arrow0 != null)
                m_Arrow0.transform.localRotation = Quaternion.Euler(0, 0, 90);
            if (m_Arrow1 != null)
                m_Arrow1.transform.localRotation = Quaternion.Euler(0, 0, -90);
        }
        else
        {
            if (m_Arrow0 != null)
                m_Arrow0.transform.localRotation = Quaternion.Euler(0, 0, 0);
            if (m_Arrow1 != null)
                m_Arrow1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    
    #region  Plush
    /// <summary>
    /// Clones tab rows under the tween area. Example: with no existing rows, clone i = 2 is named
    /// tab2 at y = -66 + 2 * -60 = -186. It yields after clones where i % 5 == 0, so 12 queued
    /// sheets take three waits, after i = 0, 5 and 10.
    /// </summary>
    public IEnumerator PlushTitleItem()
    {
        if (null == m_TabObj || null == m_Tween)
        {
            yield break;
        }

        int count = m_TitleItemList.Count;
        for (int i = 0; i < m_InstantiateSheetList.Count; i++)
        {
            GameObject obj = GameObject.Instantiate(m_TabObj) as GameObject;
            obj.SetActive(true);
            obj.name = string.Format("tab{0}", count + i);
            obj.transform.parent = m_Tween.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0f, -66 + (count + i) * -60, -1f);
            CTitleItem item = new CTitleItem();
            // count + i is 0 only for the very first row of the group, the same row Init treats as
            // the default selection.
            if (m_Index == 0 && m_IsUse == false && count + i == 0)
            {
                item.InitItem(obj, OnClick, m_InstantiateSheetList[i], true);
            }
            else
            {
                item.InitItem(obj, OnClick, m_InstantiateSheetList[i], false);
            }
            m_TitleItemList.Add(item);
            if (i % 5 == 0)
                yield return 1;
        }
    }
    #endregion

    /// <summary>
    /// Reapplies SetItemState to each row whose sheet has the given ID, refreshing its colour,
    /// label and pressed state.
    /// </summary>
    public void ChangeItemState(uint sheetID)
    {
        for (int i = 0; i < m_TitleItemList.Count; i++)
        {
            if (m_TitleItemList[i] == null)
                continue;
            if (m_TitleItemList[i].mTitleSheet.sheetID.ID == sheetID)
            {
                m_TitleItemList[i].SetItemState();
            }
        }
    }

    /// <summary>
    /// Orders sheets with owned titles first and unowned ones after, each part by ascending
    /// TitleClass; equal classes keep input order. Example: A (owned, class 2), B (unowned, class
    /// 1), C (owned, class 1) gives [A], then [A, B], then [C, A, B].
    /// </summary>
    List<TitleSheet> SortTitleList(List<TitleSheet> sheetList)
    {
        if (sheetList == null)
            return null;

        List<TitleSheet> tempList = new List<TitleSheet>();
        for (int i = 0, icount = sheetList.Count; i < icount; i++)
        {
            int count = tempList.Count;
            TitleSheet sheet = sheetList[i];

            bool isOwn = Singleton<TitleManager>.GetInstance().GetTitleStateInfoBySheetId(sheet.sheetID.ID) != null;

            if (count == 0)
            {
                tempList.Add(sheet);
            }
            else
            {
                // j becomes the index of the first unowned sheet already placed, or count when all
                // placed sheets are owned; it marks where the owned part ends.
                int j = count;
                for (int k = 0; k < count; k++)
                {
                    if (Singleton<TitleManager>.GetInstance().GetTitleStateInfoBySheetId(tempList[k].sheetID.ID) == null)
                    {
                        j = k;
                        break;
                    }
                }
                if (isOwn)
                {
                    bool bCom = false; //是否有比较过

                    // An owned sheet goes before the first owned sheet of strictly greater class,
                    // so it lands after any equal classes.
                    for (int l = 0; l < j; l++)
                    {
                        TitleSheet otherSheet = tempList[l];
                        if (sheet.GetTitleInfo().TitleClass < otherSheet.GetTitleInfo().TitleClass)
                        {
                            tempList.Insert(l, sheet);
                            bCom = true;
                            break;
                        }
                    }

                    // With no greater class in the owned part, the sheet goes to the end of that
                    // part, which is the list end when j equals count.
                    if (bCom == false)
                    {
                        if (j == count)
                            tempList.Add(sheet);
                        else
                            tempList.Insert(j, sheet);
                    }
                }
                else
                {
                    bool bCom = false;

                    // An unowned sheet is compared only with the unowned part, starting at j.
                    for (int l = j; l < count; l++)
                    {
                        TitleSheet otherSheet = tempList[l];
                        if (sheet.GetTitleInfo().TitleClass < otherSheet.GetTitleInfo().TitleClass)
                        {
                            tempList.Insert(l, sheet);
                            bCom = true;
                            break;
                        }
                    }

                    if (bCom == false)
                        tempList.Add(sheet);
                }
            }
        }

        return tempList;
    }
}


/// <summary>
/// Binds one tab object to one title sheet and reports clicks through the OnClick delegate.
/// </summary>
public class CTitleItem
{
    const int MAX_NAME_LENGTH = 4;
    const string NAME_SUFFIX = "...";

    /// <summary>
    /// Receives the sheet and tab of the row that was clicked or auto-selected.
    /// </summary>
    public delegate void OnClick(TitleSheet sheet, ExUITab tab);
    public OnClick OnButtonClick;

    public GameObject mParentObj;
    public TitleSheet mTitleSheet;
    public ExUITab mUITab;
    public ExUIRichLabel mNameLabel;



    /// <summary>
    /// Resets the tab's pressed state, wires its click handler and clears the label before
    /// SetItemState fills it. With defautSelect, the tab is then pressed, OnTab is called and the
    /// callback fires.
    /// </summary>
    public void InitItem(GameObject parent, OnClick onClick, TitleSheet sheet,bool defautSelect)
    {
        if (parent == null || sheet == null)
            return;
        mTitleSheet = sheet;
        mParentObj = parent;
        OnButtonClick = onClick;
        mUITab = parent.GetComponent<ExUITab>();
        if(mUITab != null)
        {
            mUITab.pressed = false;
            mUITab.OnClickHandler = OnBtnClick;
        }
        mNameLabel = ObjectCommon.GetChildRichLabel(parent, "Label");
        if(mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }

        // Runs before the default selection so the label and colour are set before the callback
        // fires.
        SetItemState();
        if (defautSelect == true)
        {
            mUITab.pressed = true;
            mUITab.OnTab();
            if (OnButtonClick != null)
            {
                OnButtonClick(mTitleSheet, mUITab);
            }
        }
    }

    void OnBtnClick(ExUIWidget sender)
    {
        if (OnButtonClick != null)
        {
            OnButtonClick(mTitleSheet,mUITab);
        }
    }

    /// <summary>
    /// Shows the title according to its state. An owned title gets white text and a styled name,
    /// e.g. class 0 uses TipNameLv1. An unowned title shows the plain name with a grey tab.
    /// </summary>
    public void SetItemState()
    {
        if (mTitleSheet == null || mTitleSheet.sheetID == null)
            return;
        if (mParentObj != null)
            mParentObj.SetActive(true);
        TitleStateInfo state = Singleton<TitleManager>.GetInstance().GetTitleStateInfoBySheetId(mTitleSheet.sheetID.ID);
        string label = mTitleSheet.GetTitleInfo().TitleName;
        if (state != null)
        {
            //目标已拥有
            if (mNameLabel != null)
            {
                mNameLabel.color = Color.white;
            }
            string name = string.Format("<S=TipNameLv{0}>{1}</S>",mTitleSheet.GetTitleInfo().TitleClass + 1,label);
            // For the title in use, the "chat_logo_present" string is appended to the name.
            if (state.mIsUse == true)
            {
                if (mNameLabel != null)
                    mNameLabel.text = name + StringManagerParser.instance().GetStaticStringVal("chat_logo_present");
                if (mUITab != null)
                {
                    mUITab.pressed = true;
                    // Calling OnBtnClick(null) reports the in-use title through the callback
                    // whenever the state is applied, including from InitItem and ChangeItemState.
                    OnBtnClick(null);
                }
            }
            else
            {
                if (mNameLabel != null)
                    mNameLabel.text = name;
             
            }
        }
        else
        {
            if (mNameLabel != null)
            {
                mUITab.normalcolor = Color.gray;
                mNameLabel.text = label;
            }
        }
    }
}
