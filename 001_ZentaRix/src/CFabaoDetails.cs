/*
 * Drives a magic-weapon panel: a list of the selected character's magic weapons with a quality
 * filter, a detail area for one weapon, and a button that equips or unequips it. Awake wires the
 * widgets, the popup filter and two client events; OnEnable sends an enter message for the
 * selected role and builds the list from MagicWeaponManager. FlushMagicWeaponPanel rebuilds the
 * list from either the manager's full list or m_CurList, then fills the details through RefreshUI;
 * clicking a row calls SetMagicWeapon through the UIMyMagicWeaponItem delegate. Both detail paths
 * set m_SelectMagicID and m_Type, which the battle button then sends as one operation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BellaZo;
using Common;
using LorvoNor;
using T3GameClient;
using GalsaTix;
using ZenraLix;
using System.Text;

//法宝[hms:时装]界面
public class CFabaoDetails : MonoBehaviour
{

    private ExUIListViewTest m_Listview;
    private UIPopupList m_List;
    /// <summary>
    /// Maps each localized popup label to the item class it filters by; the "AllEquip" label maps
    /// to White, which the panel treats as "show all".
    /// </summary>
    private Dictionary<string, TItemClass> m_PopupDataList = new Dictionary<string, TItemClass>();
    private ExUIRichLabel m_MagicName;
    private UILabel m_MagicLevel;
    private ExUIRichLabel m_Power;
    private UIGameItemEx2 m_MagicItem;
    private ExUIRichLabel m_Attribute;
    /// <summary>
    /// UnKnown, the start value, and White both mean no filter in FlushMagicWeaponPanel; any other
    /// class makes it read m_CurList instead of the manager's list.
    /// </summary>
    private TItemClass m_PopListSelect = TItemClass.UnKnown;
    /// <summary>
    /// Filtered subset built by PushEquipListByType; it is read only when m_PopListSelect is a real
    /// quality class.
    /// </summary>
    private List<SelectUnit> m_CurList = new List<SelectUnit>();

    private UILabel m_BattleLabel;
    /// <summary>
    /// Id of the weapon shown in the detail area; 0 means nothing is selected, and OnClickBattleBtn
    /// then does nothing.
    /// </summary>
    private UInt64 m_SelectMagicID = 0;
    /// <summary>
    /// The operation the battle button will send, always the opposite of the shown weapon's state:
    /// an adorned weapon sets e_Unload, any other state sets e_Adorn.
    /// </summary>
    private EMagicOpType m_Type;

    private ExUIRichLabel m_SkillName;
    private ExUIRichLabel m_SkillLevel;
    private SimpleIcon mSimpleIconSkill;

    void Awake()
    {
        // Widgets are found by fixed child paths, so renaming a child in the prefab leaves the
        // field null; every later use checks for null before touching it.
        m_Listview = ObjectCommon.GetChildComponent<ExUIListViewTest>(gameObject, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        m_List = ObjectCommon.GetChildComponent<UIPopupList>(gameObject, "PopupList/Popup List");
        if (null != m_List)
        {
            if (null != m_List.itemData)
            {
                m_List.itemData.Clear();
            }
            // The popup starts on the "AllEquip" label, which matches the White entry below, so
            // the first OnChangeEquipType lookup finds a key.
            m_List.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
            m_PopupDataList.Clear();
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllEquip"), TItemClass.White);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("GreenEquip"), TItemClass.Green);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("BlueEquip"), TItemClass.Blue);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
            m_PopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);
            InitPopupListData(m_List, m_PopupDataList);

            // Each popup change rebuilds the list through OnChangeEquipType.
            EventDelegate.Add(m_List.onChange, OnChangeEquipType);
        }

        GameObject exchangeBtn = ObjectCommon.GetChild(gameObject, "Btn0", false);
        if (null != exchangeBtn)
        {
            UIEventListener listener = UIEventListener.Get(exchangeBtn);
            if (null != listener)
            {
                listener.onClick = OnClickExchangeBtn;
            }
        }

        GameObject resolveBtn = ObjectCommon.GetChild(gameObject, "Btn1", false);
        if (null != resolveBtn)
        {
            UIEventListener listener = UIEventListener.Get(resolveBtn);
            if (null != listener)
            {
                listener.onClick = OnClickResolveBtn;
            }
        }

        m_MagicName = ObjectCommon.GetChildRichLabel(gameObject, "Name");
        m_MagicLevel = ObjectCommon.GetChildComponent<UILabel>(gameObject, "Level");
        m_Power = ObjectCommon.GetChildRichLabel(gameObject, "t1/rl1");
        // The item component is added to "it1" rather than looked up, so the click handler can be
        // hooked right here.
        m_MagicItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it1");//左侧图标
        if (null != m_MagicItem)
        {
            m_MagicItem.SetOnClicked(OnButtonTipClicked);
        }

        m_Attribute = ObjectCommon.GetChildRichLabel(gameObject, "Attribute/rl1");

        m_SkillName = ObjectCommon.GetChildRichLabel(gameObject, "Skill/rl0");
        m_SkillLevel = ObjectCommon.GetChildRichLabel(gameObject, "Skill/rl1");

        GameObject showBtn = ObjectCommon.GetChild(gameObject, "Skill/Btn0", false);
        if (null != showBtn)
        {
            UIEventListener listener = UIEventListener.Get(showBtn);
            if (null != listener)
            {
                listener.onClick = OnClickShowBtn;
            }
        }

        mSimpleIconSkill = ObjectCommon.AddChildSimpleIcon(this.gameObject, "Skill/it1/ss_icon");

        GameObject battleBtn = ObjectCommon.GetChild(gameObject, "Btn2", false);
        if (null != battleBtn)
        {
            UIEventListener listener = UIEventListener.Get(battleBtn);
            if (null != listener)
            {
                listener.onClick = OnClickBattleBtn;
            }

            m_BattleLabel = ObjectCommon.GetChildUILabel(battleBtn, "Label");
        }

        // Equip and unequip results arrive as client events; both handlers rebuild the panel, and
        // OnDestroy removes them.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMagicWeaponAdorn,
            new ClientEventManager.VoidDelegate(AdornMagicWeapon));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMagicWeaponUnload,
            new ClientEventManager.VoidDelegate(UnloadMagicWeapon));
    }

    /// <summary>
    /// Fills the popup entries from the dictionary keys in insertion order, passing each key
    /// through the string lookup.
    /// </summary>
    void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear();
        foreach (string key in dict.Keys)
        {
            popList.items.Add(StringManagerParser.instance().GetStaticStringVal(key));
        }
    }

    void OnChangeEquipType()
    {
        if (null != m_List)
        {
            // m_List.value must be one of the dictionary keys; the Dictionary indexer throws
            // KeyNotFoundException for any other label.
            TItemClass type = m_PopupDataList[m_List.value];
            m_PopListSelect = type;
            PushEquipListByType(m_PopListSelect);
        }
    }

    void OnDestroy()
    {
        m_MagicName = null;
        m_MagicLevel = null;
        m_Power = null;
        m_Attribute = null;

        m_SkillName = null;
        m_SkillLevel = null;
        m_MagicItem = null;
        mSimpleIconSkill = null;
        m_BattleLabel = null;

        m_SelectMagicID = 0;
        m_PopupDataList.Clear();
        m_PopListSelect = TItemClass.UnKnown;

        // Unregisters both event handlers so the manager stops calling into this destroyed
        // component.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMagicWeaponAdorn,
            new ClientEventManager.VoidDelegate(AdornMagicWeapon));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMagicWeaponUnload,
            new ClientEventManager.VoidDelegate(UnloadMagicWeapon));
    }

    /// <summary>
    /// Each time the panel is shown, the detail text is blanked first, so a missing selected
    /// character leaves an empty panel rather than stale data.
    /// </summary>
    void OnEnable()
    {
        Clear();
        CharSummary summary = Singleton<GameClient>.GetInstance().GetSelectChar();
        if (null == summary)
        {
            return;
        }

        // The enter message carries the role id; the list is then built at once from whatever the
        // manager already holds.
        MsgMagicWeapon.SendEnterPetHouse(summary.RoleID);
        FlushMagicWeaponPanel();
    }

    void OnClickExchangeBtn(GameObject button)
    {

    }

    void OnClickResolveBtn(GameObject button)
    {

    }

    /// <summary>
    /// Shows the standard item tooltip for the sheet of the large icon; nothing happens when the
    /// icon has no sheet.
    /// </summary>
    void OnButtonTipClicked(UIGameItemEx2 current)
    {
        if (null == current)
        {
            return;
        }

        ItemSheet sheet = current.GetSheet();
        if (null == sheet)
        {
            return;
        }

        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Rebuilds m_CurList for the chosen class, then redraws. Entries whose weapon or sheet cannot
    /// be resolved are skipped.
    /// </summary>
    void PushEquipListByType(TItemClass type)
    {
        m_CurList.Clear();
        List<SelectUnit> allmagics = Singleton<MagicWeaponManager>.GetInstance().GetSelectMagicWeaponList();
        if (null == allmagics || allmagics.Count == 0)
        {
            // With no weapons at all the detail text is blanked and the list view is left as it
            // is.
            Clear();
            return;
        }

        for (int i = 0; i < allmagics.Count; ++i)
        {
            if (null == allmagics[i])
            {
                continue;
            }

            MagicWeapon cur = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(allmagics[i].mPetId);
            if (null == cur)
            {
                continue;
            }

            MagicWeaponSheet curSheet = cur.GetSheet();
            if (null == curSheet)
            {
                continue;
            }

            // White never adds anything here, because FlushMagicWeaponPanel treats White as "all"
            // and reads the manager's list directly. For example, picking Blue with three weapons
            // of classes Blue, Purple and Blue puts entries one and three into m_CurList.
            if (TItemClass.White != type && type == curSheet.GetClass())
            {
                m_CurList.Add(allmagics[i]);
            }
        }
        FlushMagicWeaponPanel();
    }

    private void OnClickShowBtn(GameObject button)
    {
    }

    /// <summary>
    /// Sends the pending operation for the shown weapon; m_Type was set by SetMagicWeapon or
    /// RefreshUI when that weapon was displayed.
    /// </summary>
    private void OnClickBattleBtn(GameObject button)
    {
        if (0 == m_SelectMagicID || EMagicOpType.e_Null == m_Type)
        {
            return;
        }

        LorvoNor.MsgMagicWeapon.SendCallMagicWeaponOp(m_SelectMagicID, (uint)m_Type);
    }

    //刷新法宝界面
    void FlushMagicWeaponPanel()
    {
        // Two branches fill the list the same way and differ only in the source list and in how
        // the detail area picks its weapon.
        if (TItemClass.UnKnown == m_PopListSelect || TItemClass.White == m_PopListSelect)//全部
        {
            List<SelectUnit> allmagics = Singleton<MagicWeaponManager>.GetInstance().GetSelectMagicWeaponList();
            if (null == allmagics || allmagics.Count == 0)
            {
                Clear();
                return;
            }

            if (null == m_Listview)
            {
                return;
            }

            // Old rows are removed before new ones are added, so repeated flushes do not stack
            // rows.
            m_Listview.Clear();
            int count = allmagics.Count;
            for (int i = 0; i < count; ++i)
            {
                UIMyMagicWeaponItem elem = m_Listview.AddElmToList<UIMyMagicWeaponItem>();
                if (null != elem)
                {
                    elem.SetValue(allmagics[i], SetMagicWeapon);
                    // This call runs after SetValue, so the badge follows the entry's mOpType and
                    // overrides the active-id check SetValue made.
                    if (EMagicOpType.e_Adorn == allmagics[i].mOpType)
                    {
                        elem.SetBattle(true);
                    }
                    else
                    {
                        elem.SetBattle(false);
                    }
                }
            }

            // The detail area prefers the active weapon, shown as adorned so the button offers
            // unequip; without one it falls back to the first list entry and that entry's own op
            // type.
            MagicWeapon curMagic = Singleton<MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
            if (null != curMagic)
            {
                RefreshUI(curMagic, EMagicOpType.e_Adorn);
            }
            else
            {
                if (null != allmagics[0])
                {
                    curMagic = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(allmagics[0].mPetId);
                    if (null != curMagic)
                    {
                        RefreshUI(curMagic, allmagics[0].mOpType);
                    }
                }
            }
        }
        else
        {
            if (null == m_Listview)
            {
                return;
            }
            // The list is emptied before the empty check, so a filter with no matches shows no
            // rows while the detail area keeps its previous weapon.
            m_Listview.Clear();

            if (null == m_CurList || m_CurList.Count == 0)
            {
                return;
            }

            int count = m_CurList.Count;
            for (int i = 0; i < count; ++i)
            {
                UIMyMagicWeaponItem elem = m_Listview.AddElmToList<UIMyMagicWeaponItem>();
                if (null != elem)
                {
                    elem.SetValue(m_CurList[i], SetMagicWeapon);
                    if (EMagicOpType.e_Adorn == m_CurList[i].mOpType)
                    {
                        elem.SetBattle(true);
                    }
                    else
                    {
                        elem.SetBattle(false);
                    }
                }
            }

            // With a filter, the first matching entry is always shown, even if another weapon is
            // active.
            if (null != m_CurList[0])
            {
                MagicWeapon curMagic = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_CurList[0].mPetId);
                if (null != curMagic)
                {
                    RefreshUI(curMagic, m_CurList[0].mOpType);
                }
            }
        }
    }

    /// <summary>
    /// Blanks only name, level and power; the icon, attributes and button label keep their values.
    /// </summary>
    void Clear()
    {
        if (null != m_MagicName)
        {
            m_MagicName.text = string.Empty;
        }
        if (null != m_MagicLevel)
        {
            m_MagicLevel.text = string.Empty;
        }
        if (null != m_Power)
        {
            m_Power.text = string.Empty;
        }
    }

    /// <summary>
    /// Row-click callback passed to each UIMyMagicWeaponItem. It fills the detail area for that
    /// entry, or blanks the basic text if the weapon or its sheet cannot be found.
    /// </summary>
    void SetMagicWeapon(SelectUnit magic)
    {
        MagicWeapon element = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(magic.mPetId);
        if (null == element)
        {
            Clear();
            return;
        }

        MagicWeaponSheet sheet = element.GetSheet();
        if (null == sheet)
        {
            Clear();
            return;
        }

        if (null != m_MagicName)
        {
            m_MagicName.text = sheet.GetNameWithColorAndPotential();
        }
        if (null != m_Power)
        {
            m_Power.text = element.GetScore().ToString();
        }
        // The selected id is taken from the clicked entry, so the battle button acts on this
        // weapon from now on.
        m_SelectMagicID = magic.mPetId;
        if (null != m_MagicLevel)
        {
            // Shows current level over sheet maximum, e.g. level 3 of 10 gives "Lv.3/10".
            m_MagicLevel.text = string.Format("Lv.{0}/{1}", element.GetLevel().ToString(), sheet.GetMaxLevel().ToString());
        }

        // The label shows the action the button will do: an adorned weapon offers "EquipOff" and
        // queues e_Unload, any other state offers "Equip" and queues e_Adorn.
        if (EMagicOpType.e_Adorn == magic.mOpType)
        {
            //穿戴
            if (null != m_BattleLabel)
            {
                m_BattleLabel.text = StringManagerParser.instance().GetStaticStringVal("EquipOff");
            }
            m_Type = EMagicOpType.e_Unload;
        }
        else
        {
            //卸载
            if (null != m_BattleLabel)
            {
                m_BattleLabel.text = StringManagerParser.instance().GetStaticStringVal("Equip");
            }
            m_Type = EMagicOpType.e_Adorn;
        }

        if (null != m_MagicItem)
        {
            m_MagicItem.SetMagicWeapon(sheet);
        }

        // Five attribute lines, each opened with "\n", so the text starts with a blank line; each
        // line is the localized attribute name followed directly by the weapon's value.
        StringBuilderEx builder = new StringBuilderEx();
        //力量，智力，敏捷
        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons"))
                .Append(element.GetProperyValue(CharacteristicsType.CCons).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex"))
                .Append(element.GetProperyValue(CharacteristicsType.CDex).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl"))
                .Append(element.GetProperyValue(CharacteristicsType.CIntl).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne"))
                .Append(element.GetProperyValue(CharacteristicsType.CEne).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr"))
                .Append(element.GetProperyValue(CharacteristicsType.CStr).ToString());

        if (null != m_Attribute)
        {
            m_Attribute.text = builder.ToString();
        }

        if (null != m_MagicName)
        {
            m_MagicName.text = sheet.GetNameWithColorAndPotential();
        }
        if (null != m_Power)
        {
            m_Power.text = element.GetScore().ToString();
        }
        m_SelectMagicID = element.GetId();
        if (null != m_MagicLevel)
        {
            m_MagicLevel.text = string.Format("Lv.{0}/{1}", element.GetLevel().ToString(), sheet.GetMaxLevel().ToString());
        }
    }

    /// <summary>
    /// Fills the detail area from a weapon object plus the state to show it in, the same way
    /// SetMagicWeapon does from a list entry.
    /// </summary>
    void RefreshUI(MagicWeapon Curmagic, EMagicOpType Optype)
    {
        if (null == Curmagic)
        {
            return;
        }

        // The button label and m_Type are set before the sheet check, so a weapon with no sheet
        // still changes what the battle button sends while the other details stay as they were.
        if (EMagicOpType.e_Adorn == Optype)
        {
            //穿戴
            if (null != m_BattleLabel)
            {
                m_BattleLabel.text = StringManagerParser.instance().GetStaticStringVal("EquipOff");
            }
            m_Type = EMagicOpType.e_Unload;
        }
        else
        {
            //卸载
            if (null != m_BattleLabel)
            {
                m_BattleLabel.text = StringManagerParser.instance().GetStaticStringVal("Equip");
            }
            m_Type = EMagicOpType.e_Adorn;
        }

        MagicWeaponSheet sheet = Curmagic.GetSheet();
        if (null == sheet)
        {
            return;
        }

        if (null != m_MagicItem)
        {
            m_MagicItem.SetMagicWeapon(sheet);
        }

        StringBuilderEx builder = new StringBuilderEx();
        //力量，智力，敏捷
        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons"))
                .Append(Curmagic.GetProperyValue(CharacteristicsType.CCons).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex"))
                .Append(Curmagic.GetProperyValue(CharacteristicsType.CDex).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl"))
                .Append(Curmagic.GetProperyValue(CharacteristicsType.CIntl).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne"))
                .Append(Curmagic.GetProperyValue(CharacteristicsType.CEne).ToString());

        builder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr"))
                .Append(Curmagic.GetProperyValue(CharacteristicsType.CStr).ToString());

        if (null != m_Attribute)
        {
            m_Attribute.text = builder.ToString();
        }

        if (null != m_MagicName)
        {
            m_MagicName.text = sheet.GetNameWithColorAndPotential();
        }
        if (null != m_Power)
        {
            m_Power.text = Curmagic.GetScore().ToString();
        }
        // The id comes from the weapon itself, keeping the battle button in step with the shown
        // details.
        m_SelectMagicID = Curmagic.GetId();
        if (null != m_MagicLevel)
        {
            m_MagicLevel.text = string.Format("Lv.{0}/{1}", Curmagic.GetLevel().ToString(),
                sheet.GetMaxLevel().ToString());
        }
    }

    /// <summary>
    /// Called by the client event manager after an equip result; the whole list and detail area are
    /// rebuilt.
    /// </summary>
    void AdornMagicWeapon(ClientEvent eve)
    {
        FlushMagicWeaponPanel();
    }

    /// <summary>
    /// After an unequip result the icon, attributes, skill widgets and button label are blanked
    /// first, then the panel is rebuilt, which fills them again if any weapon is still listed.
    /// </summary>
    void UnloadMagicWeapon(ClientEvent eve)
    {
        //卸载法宝成功

        if (null != m_MagicItem)
        {
            m_MagicItem.Clear();
        }
        if (null != m_Attribute)
        {
            m_Attribute.text = String.Empty;
        }

        if (null != mSimpleIconSkill)
        {
            mSimpleIconSkill.ClearIcon();
        }

        if (null != m_SkillName)
        {
            m_SkillName.text = String.Empty;
        }

        if (null != m_SkillLevel)
        {
            m_SkillLevel.text = String.Empty;
        }

        if (null != m_SkillLevel)
        {
            m_SkillLevel.text = string.Empty;
        }

        if (null != m_BattleLabel)
        {
            m_BattleLabel.text = StringManagerParser.instance().GetStaticStringVal("Equip");
        }

        FlushMagicWeaponPanel();
    }
};

/// <summary>
/// One list row: it shows a weapon's icon and an equipped badge, opens a text tooltip when its icon
/// is clicked, and reports tab clicks to the panel through its OnMagicPressed delegate.
/// </summary>
class UIMyMagicWeaponItem : EXUIListItemTest
{

    /// <summary>
    /// Signature of the panel callback that receives the clicked row's entry, such as
    /// CFabaoDetails.SetMagicWeapon.
    /// </summary>
    public delegate void OnMagicPressed(SelectUnit magicWeapon);
    private UIGameItemEx2 m_UIMagicWeaponItem;
    private GameObject m_BattleImg;
    private SelectUnit m_MagicWeaponInfo;
    private ExUITab m_Tab;
    private OnMagicPressed m_MagicPressed;
    /// <summary>
    /// Collects the nonzero gift-skill ids while the tooltip is built; the tooltip only checks
    /// whether it is empty.
    /// </summary>
    private List<UInt32> mLearnedSkillIds = new List<UInt32>();

    /// <summary>
    /// Sets up a row on its game object: adds the icon component with the tooltip click, hides the
    /// badge and routes tab clicks to OnTabClicked. A null object leaves the row unset.
    /// </summary>
    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }

        base.Init(obj);
        m_UIMagicWeaponItem = obj.AddComponent<UIGameItemEx2>();
        if (m_UIMagicWeaponItem != null)
        {
            m_UIMagicWeaponItem.SetOnClicked(OnMagicWeaponClick);
        }
        m_BattleImg = ObjectCommon.GetChild(obj, "Img", false);
        if (null != m_BattleImg)
        {
            m_BattleImg.SetActive(false);
        }

        m_Tab = obj.GetComponent<ExUITab>();
        if (null != m_Tab)
        {
            m_Tab.OnClickHandler = OnTabClicked;
        }


    }

    /// <summary>
    /// Resets the icon, drops the panel callback and hides the badge.
    /// </summary>
    void clear()
    {
        if (m_UIMagicWeaponItem != null)
        {
            m_UIMagicWeaponItem.Clear();
        }

        m_MagicPressed = null;
        DataClear();
    }

    public override void DataClear()
    {
        if (null != m_BattleImg)
        {
            NGUITools.SetActiveSelf(m_BattleImg, false);
        }
    }

    /// <summary>
    /// Lets the panel set the equipped badge after SetValue has filled the row.
    /// </summary>
    public void SetBattle(bool state)
    {
        if (null != m_BattleImg)
        {
            NGUITools.SetActiveSelf(m_BattleImg, state);
        }
    }

    /// <summary>
    /// Stores the entry and callback before the weapon lookup, so a row whose weapon cannot be
    /// resolved still reports clicks even though its icon stays unset.
    /// </summary>
    public void SetValue(SelectUnit info, OnMagicPressed pressDelegate)
    {
        if (null == info)
        {
            return;
        }

        m_MagicWeaponInfo = info;

        m_MagicPressed = pressDelegate;

        MagicWeapon tempWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(info.mPetId);
        if (null == tempWeapon)
        {
            return;
        }

        MagicWeaponSheet sheet = tempWeapon.GetSheet();
        if (null == sheet)
        {
            return;
        }

        if (m_UIMagicWeaponItem != null)
        {
            m_UIMagicWeaponItem.SetMagicWeapon(sheet);
            // SetButtonState(false) is applied to every filled row icon.
            m_UIMagicWeaponItem.SetButtonState(false);
        }

        // The badge is first set by comparing with the manager's active weapon id; the panel may
        // then change it through SetBattle.
        if (m_MagicWeaponInfo.mPetId == Singleton<MagicWeaponManager>.GetInstance().GetActiveMagicWeaponId())
        {
            if (null != m_BattleImg)
            {
                NGUITools.SetActiveSelf(m_BattleImg, true);
            }
        }
        else
        {
            if (null != m_BattleImg)
            {
                NGUITools.SetActiveSelf(m_BattleImg, false);
            }
        }
    }
    /// <summary>
    /// The tooltip opens only when GetToolTipStr returns text, which fails when the weapon or its
    /// sheet is missing.
    /// </summary>
    void OnMagicWeaponClick(UIGameItemEx2 obj)
    {
        if (null == m_MagicWeaponInfo)
        {
            return;
        }
        string content = GetToolTipStr();
        if (content != string.Empty)
        {
            Singleton<UIToolTipManagerEx>.GetInstance().OpenToolTip(content, null, null, UIToolTipManagerEx.TTipPlaceType.enNB);
        }

    }

    public string GetToolTipStr()
    {
        MagicWeapon element = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_MagicWeaponInfo.mPetId);
        if (null == element)
        {
            return string.Empty;
        }

        MagicWeaponSheet sheet = element.GetSheet();
        if (null == sheet)
        {
            return string.Empty;
        }

        // Setting Length to 0 empties the shared builder so each tooltip starts fresh.
        mStrBuilder.Length = 0;
        mStrBuilder.Append(sheet.GetNameWithColorAndPotential());

        mStrBuilder.Append("\n");
        mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Type"),
            StringManagerParser.instance().GetStaticStringVal(sheet.GetPetType().ToString()));

        mStrBuilder.Append("\n");
        mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Level"),
            element.GetLevel().ToString());
        mStrBuilder.Append("\n");

        // The price is the sheet price followed by an inline rich-text icon tag, inserted into the
        // localized price format.
        mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Price"), (string.Format("{0}{1}", sheet.GetPrice(), "<I=1,34,34>#ui_icon_1:tongqian</I>")));

        mStrBuilder.Append("\n\n");
        //属性
        mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Property"));
        mStrBuilder.Append("\n");
        // Reads the first five CharacteristicsType values by number; each enum name is used as a
        // string key for the label, and the line is colored by the sheet quality.
        for (byte i = 0; i < 5; ++i)
        {

            string info = StringManagerParser.instance().GetStaticStringVal(((CharacteristicsType)i).ToString()) +
                "+" + element.GetProperyValue((CharacteristicsType)i);
            ClientCommon.DrawStrWithColor(ref info, sheet.GetQuality());

            mStrBuilder.Append(info);
            mStrBuilder.Append("\n");
        }

        //技能
        mStrBuilder.Append("\n");
        mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Skill"));
        mStrBuilder.Append("\n");
        // The skill section only ever writes "Non", and only when the main skill id is 0;
        // otherwise the heading stands alone.
        if (element.GetMainSkillId() == 0)
        {
            mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Non"));
            mStrBuilder.Append("\n");
        }

        mStrBuilder.Append("\n");
        mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Gift"));
        mStrBuilder.Append("\n");
        // Scans every gift-skill slot up to PET_LEARNED_SKILL and keeps the nonzero ids; 0 marks
        // an empty slot.
        for (int i = 0; i < DBNodeCount.PET_LEARNED_SKILL; ++i)
        {
            if (element.GetGiftSkill(i) == 0)
            {
                continue;
            }

            mLearnedSkillIds.Add(element.GetGiftSkill(i));
        }

        // "Non" is written when no nonzero gift-skill id has been collected.
        if (mLearnedSkillIds.Count == 0)
        {
            mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Non"));
        }

        return mStrBuilder.ToString();
    }

    /// <summary>
    /// A tab click hands this row's entry to the panel callback; before SetValue runs there is no
    /// callback and nothing happens.
    /// </summary>
    void OnTabClicked(ExUIWidget sender)
    {
        if (null != m_MagicPressed)
        {
            m_MagicPressed(m_MagicWeaponInfo);
        }
    }

    /// <summary>
    /// Sets the tab's pressed state, when the row has a tab.
    /// </summary>
    public void SetPressed(bool pressed)
    {
        if (m_Tab != null)
        {
            m_Tab.pressed = pressed;
        }
    }
};
