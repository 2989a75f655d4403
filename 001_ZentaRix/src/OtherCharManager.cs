/*
 * Keeps the most recent character report the server sent about another player, and builds on it
 * the windows and the 3D preview for that player. ShowOtherCharMenuRequest fills the player menu
 * from the caller's data. For an online player it also sets a one-shot flag and asks the server
 * for the base part of that player's information. Serial decodes the reply, stores the packet,
 * copies the three look values, rebuilds the equipment list, and then opens either the short menu
 * or the detailed panel, depending on the flag. The getters read fields of the stored packet and
 * fall back to empty or zero when a part is missing. OnCharacterGenerateEx builds a preview entity
 * from that same packet, and its load-complete handler moves the model into the avatar preview.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// Being a singleton, one instance holds the last reply for every window that reads it, so a new
/// reply replaces what all of them see.
/// </summary>
public class OtherCharManager : Singleton<OtherCharManager>
{
    /// <summary>
    /// 逻辑数据包
    /// </summary>
    ZentaRix.PBMsgCharInfo mPBMsgCharInfo;

    /// <summary>
    /// Created on first use by GetOtherCharInfo and returned on every later call; this class writes
    /// nothing else into it.
    /// </summary>
    OtherCharInfo mOtherCharInfo;

    /// <summary>
    /// The preview entity. OnCharacterGenerateEx creates it, ClearCharacter removes it and sets it
    /// back to null, and the load callbacks check for null because a clear can happen while loading
    /// is still under way.
    /// </summary>
    PlayerEntity mPlayerEntity = null;

    /// <summary>
    /// Passed as the argument list when the function menu window is opened.
    /// </summary>
    List<string> mArgs = null;

    /// <summary>
    /// Tells Serial which window to open once the requested information arrives.
    /// </summary>
    public enum OtherCharShowType
    {
        enOtherCharAll,
        enOtherCharBase
    }

    /// <summary>
    /// A one-shot flag. ShowOtherCharMenuRequest sets Base for online players, and Serial reads it
    /// and resets it to All. Any reply that no menu request came before therefore opens the
    /// detailed panel. A reply that fails on ret_code returns before the reset, so a Base flag
    /// survives until the next successful reply.
    /// </summary>
    private OtherCharShowType m_OtherCharShowType = OtherCharShowType.enOtherCharAll;

    /// <summary>
    /// Handles a character-info reply. It reads the protobuf message from the stream and checks the
    /// result code. Then it stores char_info and applies the look values before SetEquip, so the
    /// window opened at the end already sees this player's data and items.
    /// </summary>
    public void Serial(ref ZenraLix.BitMemStream stream)
    {
        ZentaRix.PBMsgCharInfoResponse tempStream = stream.ReadPB<ZentaRix.PBMsgCharInfoResponse>();
        // An undecodable or empty message changes nothing and shows no message.
        if (tempStream == null)
        {
            return;
        }

        // Only code 1 counts as success. Any other code goes to the message manager as its decimal
        // text, so code 5 shows the message keyed "5". The stored packet, the equipment and the
        // show flag all stay as they were.
        if (tempStream.ret_code != 1)
        {
            Common.MessageCodeMgr.GetInstance().ShowMessage(tempStream.ret_code.ToString());
            return;
        }

        // The packet is stored before the null check below, so a null char_info wipes the earlier
        // player's data instead of keeping it.
        mPBMsgCharInfo = tempStream.char_info;
        if (mPBMsgCharInfo == null)
        {
            return;
        }

        // The look values are overwritten only when the reply carries them. Without visual_prop,
        // the A, B and C values from the previous player stay, and GetRole and the preview go on
        // using them.
        if (mPBMsgCharInfo.char_base != null && mPBMsgCharInfo.char_base.visual_prop != null)
        {
            // These are the raw 64-bit words that OnCharacterGenerateEx later pushes to the
            // preview entity as longs, in the same order A, B, C.
            VisualPropA.VProperty64 = mPBMsgCharInfo.char_base.visual_prop.vpa_value;

            VisualPropB.VProperty64 = mPBMsgCharInfo.char_base.visual_prop.vpb_value;

            VisualPropC.VProperty64 = mPBMsgCharInfo.char_base.visual_prop.vpc_value;
        }

        // 玩家装备信息
        SetEquip();

        // The flag decides the window. Base means a menu request for an online player is waiting
        // for this reply, and anything else opens the full attribute panel.
        if (m_OtherCharShowType == OtherCharShowType.enOtherCharBase)
        {
            // 展示玩家基本信息
            ShowOtherCharMenu();
        }
        else
        {
            // 展示玩家详细信息
            ShowOtherCharacterAttributePanel();
        }

        // Resetting here makes each Base request good for exactly one successful reply.
        m_OtherCharShowType = OtherCharShowType.enOtherCharAll;

    }

    /// <summary>
    /// 展示玩家详细信息
    /// </summary>
    private void ShowOtherCharacterAttributePanel()
    {
        // Opens the panel by its window name and passes no arguments to it.
        GameUIManager.instance.ShowWindow("player_background_panel");
    }

    /// <summary>
    /// 展示当前角色基本信息
    /// </summary>
    public void ShowOtherCharMenuRequest(OtherCharInfo otherCharInfo, bool isOnLine = true)
    {
        // With no player data nothing happens: no menu is filled, no request is sent and the flag
        // is not touched.
        if (otherCharInfo == null)
        {
            return;
        }

        // The player menu is filled at once from the caller's data, online or not, so the menu has
        // name, level, team and the rest even before any reply arrives.
        PlayerMenuManager.GetInstance().InitInfo(otherCharInfo.playerId, otherCharInfo.name,
                                                 otherCharInfo.teamid, otherCharInfo.power, otherCharInfo.guildName,
                                                 otherCharInfo.camp, otherCharInfo.role, otherCharInfo.sex, otherCharInfo.level, isOnLine, otherCharInfo.headName);
        // An online player gets a server round trip, and Serial opens the menu when the reply
        // comes. An offline player gets the menu straight away, and the stored packet is not
        // refreshed.
        if (isOnLine)
        {
            // The flag must be set before sending, because Serial reads it when the reply arrives.
            m_OtherCharShowType = OtherCharShowType.enOtherCharBase;

            // The request asks for the base part of the information only.
            List<ZentaRix.PBEGetCharInfoType> sendList = new List<ZentaRix.PBEGetCharInfoType>();

            sendList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Base);

            // The request is keyed by the player's id from the caller's data. The reply comes back
            // through Serial, not through this method.
            LorvoNor.MsgEntity.SendCharInfoGet(otherCharInfo.playerId, sendList);
        }
        else
        {
            // No request is sent here, so getters keep returning whatever the last reply held,
            // which may belong to another player.
            ShowOtherCharMenu();
        }

    }

    /// <summary>
    /// 展示玩家菜单信息
    /// </summary>
    private void ShowOtherCharMenu()
    {
        // Opens the menu window with the second argument true and the shared argument list.
        GameUIManager.instance.ShowWindow("function_menu_panel",true, mArgs);
    }

    public OtherCharInfo GetOtherCharInfo()
    {
        // Lazy creation means callers never get null from this method.
        if (mOtherCharInfo == null)
        {
            mOtherCharInfo = new OtherCharInfo();
        }

        return mOtherCharInfo;
    }

    #region 角色基本信息

    /// <summary>
    /// 获取角色公会
    /// </summary>
    /// <returns></returns>
    public string GetGuildName()
    {
        // Like the other char_base getters in this region, it returns a neutral value (empty
        // string, 0 or a "none" enum member) when there is no stored packet or the packet lacks
        // its base part.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        return mPBMsgCharInfo.char_base.guild_name;
    }

    /// <summary>
    /// 获取角色性别
    /// </summary>
    /// <returns></returns>
    public Common.ESex GetSex()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            // NoSex is the fallback when nothing is stored.
            return Common.ESex.NoSex;
        }

        // The stored number is cast straight to ESex. A number with no matching member passes
        // through as an unnamed enum value rather than falling back to NoSex.
        return (Common.ESex)mPBMsgCharInfo.char_base.sex;
    }

    /// <summary>
    /// 获取角色头像
    /// </summary>
    /// <returns></returns>
    public string GetHeadIcon()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        return mPBMsgCharInfo.char_base.head_icon;
    }

    /// <summary>
    /// 获取自定义头像
    /// </summary>
    /// <returns></returns>
    public string GetCustomIcon()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        return mPBMsgCharInfo.char_base.head_icon;
    }

    /// <summary>
    /// 获取团队队员上线
    /// </summary>
    /// <returns></returns>
    public int GetTeamMemberCount()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        // Gives the teamMemberCount field of the base part as it is, or 0 without data.
        return mPBMsgCharInfo.char_base.teamMemberCount;
    }

    /// <summary>
    /// 获取玩家VIP等级
    /// </summary>
    /// <returns></returns>
    public string GetVIP()
    {
        // Missing data gives an empty string, which is different from a stored VIP level of 0,
        // which gives "0".
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        // The number is turned into text here, so callers get a string such as "3" and no number.
        return mPBMsgCharInfo.char_base.vip_level.ToString();
    }

    /// <summary>
    /// 获取玩家名称
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        return mPBMsgCharInfo.char_base.char_name;
    }

    /// <summary>
    /// 获取玩家称号
    /// </summary>
    /// <returns></returns>
    public string GetTitle()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return string.Empty;
        }

        // The title id is looked up in the sheet table. The "as" cast yields null both when no
        // sheet has that id and when the sheet is not a TitleSheet, and either case ends in an
        // empty string.
        BellaZo.TitleSheet t3hSheetTitle = SheetManager.GetInstance().GetSheetByID(mPBMsgCharInfo.char_base.title_sheet_id) as BellaZo.TitleSheet;
        // The title info must be present as well as the sheet. GetTitleInfo is called again on the
        // next line to read the name.
        if (t3hSheetTitle != null && t3hSheetTitle.GetTitleInfo() != null)
        {
            return t3hSheetTitle.GetTitleInfo().TitleName;
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取玩家类型
    /// </summary>
    /// <returns></returns>
    public Common.ERole GetRole()
    {
        // Unlike the other base getters, this one checks only that a packet exists, because the
        // role is read from the B look value and not from char_base.
        if (mPBMsgCharInfo == null)
        {
            return Common.ERole.unknown;
        }

        // The role is a field decoded from VisualPropB, which Serial fills only when the reply has
        // visual_prop. Without it, the previous player's role would be returned.
        return (Common.ERole)this.VisualPropB.Role;
    }

    /// <summary>
    /// 获取玩家等级
    /// </summary>
    /// <returns></returns>
    public int GetLevel()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        return mPBMsgCharInfo.char_base.level;
    }

    /// <summary>
    /// 获取角色阵营
    /// </summary>
    /// <returns></returns>
    public int GetCamp()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        return mPBMsgCharInfo.char_base.camp;
    }

    ///获取阵营
    public string GetCampInfo()
    {
        // Reads the camp through GetCamp, so missing data arrives here as 0.
        int camp = this.GetCamp();

        // Only camps 1 to 4 are kept. Anything else, negative numbers included, becomes 0. For
        // example, camp 7 becomes 0 and camp -1 becomes 0.
        if (camp <= 0 || camp >= 5)
        {
            camp = 0;
        }

        // Builds the static string key. Camp 3 gives "SSCamp3" and camp 0 gives "Non".
        string staticName = camp != 0 ? "SSCamp" + camp : "Non";

        // The shown text comes from the static string table, so a new camp needs both a key there
        // and a wider range check above.
        return GalsaTix.StringManagerParser.instance().GetStaticStringVal(staticName);
    }

    /// <summary>
    /// 获取角色个人ID
    /// </summary>
    /// <returns></returns>
    public uint GetUserID()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        // A 32-bit id that is different from the 64-bit character id below. Both are 0 when no
        // data is stored.
        return mPBMsgCharInfo.char_base.user_id;
    }

    /// <summary>
    /// 获取角色唯一ID
    /// </summary>
    /// <returns></returns>
    public ulong GetCharacterId()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        // The 64-bit character id from the base part, or 0 without data.
        return mPBMsgCharInfo.char_base.char_id;
    }

    /// <summary>
    /// 获取玩家正义值
    /// </summary>
    /// <returns></returns>
    public int GetJustice()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        // The justice value is returned as the server sent it; only missing data gives 0.
        return mPBMsgCharInfo.char_base.justice;
    }

    /// <summary>
    /// 获取玩家邪恶值
    /// </summary>
    /// <returns></returns>
    public int GetEvil()
    {
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        // The evil value is returned as the server sent it; only missing data gives 0.
        return mPBMsgCharInfo.char_base.evil;
    }

    #endregion

    #region 角色具体属性

    /// <summary>
    /// 获取角色属性包
    /// </summary>
    /// <returns></returns>
    public ZentaRix.PBMsgCharProperty GetPBMsgCharProperty()
    {
        // Returns the property part as stored, or null when there is no packet or no such part.
        // Callers get the packet's own object, not a separate snapshot.
        if (mPBMsgCharInfo == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info;
    }

    /// <summary>
    /// 获取宠物消息包
    /// </summary>
    /// <returns></returns>
    public ZentaRix.PBPetInfo GetPBPetInfo()
    {
        // Returns the pet part of the packet, or null when there is no packet or the reply had no
        // pet data.
        if (mPBMsgCharInfo == null)
        {
            return null;
        }

        return mPBMsgCharInfo.pet_info;
    }

    /// <summary>
    /// 获取具体属性值
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public uint GetPropertyValue(CharPropertyType type)
    {
        // Maps a property type to its field in the stored property part. The result defaults to 0,
        // so a missing part, a type with no field here and a real zero all look the same to the
        // caller.
        ZentaRix.PBMsgCharProperty charProperty = GetPBMsgCharProperty();

        uint value = 0;

        // Without property data, every type gives 0.
        if (charProperty == null) return value;

        // Only the cases that assign a field give data. CPT_Level, the lucky, enhance, control,
        // ignore and fend cases, most of the Resistant cases and the L1 to L4 cases break at once
        // and return 0. So do CPT_PHealValue and the endurance types, which have no case here.
        switch (type)
        {
            // The current HP, MP and AP values are read here, with the maximums further down, so a
            // caller wanting a ratio needs two calls.
            case CharPropertyType.CPT_CurHP:            // 当前HP值 角色属性
                value = charProperty.CurHP;
                break;
            case CharPropertyType.CPT_CurMP:            // 当前MP值 角色属性
                value = charProperty.CurMP;
                break;
            case CharPropertyType.CPT_CurAP:            // 当前AP值 角色属性
                value = charProperty.CurAP;
                break;
            // No field is read for the level, which the base part provides through GetLevel.
            case CharPropertyType.CPT_Level:        // 角色当前等级 角色属性
                break;
            case CharPropertyType.CPT_Con:              // 根骨 角色属性
                value = charProperty.Con;
                break;
            case CharPropertyType.CPT_Wis:              // 智力 角色属性
                value = charProperty.Wis;
                break;
            case CharPropertyType.CPT_Str:              // 力量 角色属性
                value = charProperty.Str;
                break;
            case CharPropertyType.CPT_Sta:              // 体力 角色属性
                value = charProperty.Sta;
                break;
            case CharPropertyType.CPT_Spr:              // 敏捷 角色属性
                value = charProperty.Spr;
                break;
            case CharPropertyType.CPT_MaxHP:            // 最大HP值 角色属性
                value = charProperty.MaxHP;
                break;
            case CharPropertyType.CPT_MaxMP:            // 最大MP值 角色属性
                value = charProperty.MaxMP;
                break;
            case CharPropertyType.CPT_MaxAP:            // 最大AP值 角色属性
                value = charProperty.MaxAP;
                break;
            case CharPropertyType.CPT_PDefence:         // 物理防御 角色属性
                value = charProperty.PDefence;
                break;
            case CharPropertyType.CPT_MDefence:         // 法术防御 角色属性
                value = charProperty.MDefence;
                break;
            case CharPropertyType.CPT_PAttackMax:       // 物理攻击最大 角色属性
                value = charProperty.PAttackMax;
                break;
            case CharPropertyType.CPT_PAttackMin:       // 物理攻击最小 角色属性
                value = charProperty.PAttackMin;
                break;
            case CharPropertyType.CPT_MAttackMax:       // 法术攻击最大 角色属性
                value = charProperty.MAttackMax;
                break;
            case CharPropertyType.CPT_MAttackMin:       // 法术攻击最小 角色属性
                value = charProperty.MAttackMin;
                break;
            case CharPropertyType.CPT_PhyDodge:         // 物理躲避 角色属性
                value = charProperty.PhyDodge;
                break;
            case CharPropertyType.CPT_MagDodge:         // 法术躲避 角色属性
                value = charProperty.MagDodge;
                break;
            case CharPropertyType.CPT_PhyAccurate:      // 物理命中 角色属性
                value = charProperty.PhyAccurate;
                break;
            case CharPropertyType.CPT_MagAccurate:      // 法术命中 角色属性
                value = charProperty.MagAccurate;
                break;
            // The enum names and the field names differ for these bonus values and for break and
            // parry below. An edit must keep the pairing and cannot rely on the names matching.
            case CharPropertyType.CPT_PAPhyBonus:       // 物理暴击倍数
                value = charProperty.PhyBonus;
                break;
            case CharPropertyType.CPT_PAMagBonus:       // 法术暴击倍数
                value = charProperty.MagBonus;
                break;
            case CharPropertyType.CPT_PABreak:          // 破击 角色属性
                value = charProperty.BreakValue;
                break;
            case CharPropertyType.CPT_PAParry:          // 格挡 角色属性
                value = charProperty.Parry;
                break;
            case CharPropertyType.CPT_PALuckyScore:     // 幸运值 角色属性
                break;
            case CharPropertyType.CPT_PAHealInc:        // 治疗 角色属性
                value = charProperty.HealInc;
                break;
            case CharPropertyType.CPT_PAPhyAttack:      // 角色增强 角色属性
                break;
            case CharPropertyType.CPT_PAMagAttack:      // 角色增强 角色属性
                break;
            case CharPropertyType.CPT_ForceDazed:       // 眩晕 角色属性
                break;
            case CharPropertyType.CPT_ForceSleep:       // 睡眠控制 角色属性
                break;
            case CharPropertyType.CPT_ForceChaos:       // 虚空控制 角色属性
                break;
            case CharPropertyType.CPT_ForceSlient:      // 沉默控制 角色属性
                break;
            case CharPropertyType.CPT_ForceBound:       // 约束控制 角色属性
                break;
            case CharPropertyType.CPT_ForceFasten:      // 定身 角色属性
                break;
            case CharPropertyType.CPT_ForceFox:         // 狐火 角色属性
                break;
            case CharPropertyType.CPT_ForcePetrify:     // 石化 角色属性
                break;
            case CharPropertyType.CPT_ResistantDazed:   // 眩晕 角色属性
                break;
            case CharPropertyType.CPT_ResistantSleep:   // 睡眠检查 角色属性
                break;
            case CharPropertyType.CPT_ResistantChaos:   // 虚空 角色属性
                break;
            case CharPropertyType.CPT_ResistantSlient:  // 沉默 角色属性
                break;
            case CharPropertyType.CPT_ResistantBound:   // 约束 角色属性
                break;
            case CharPropertyType.CPT_ResistantFasten:  // 定身 角色属性
                break;
            case CharPropertyType.CPT_ResistantFox:     // 狐火 角色属性
                break;
            case CharPropertyType.CPT_ResistantPetrify: // 石化 角色属性
                break;
            // Ice, poison, electric, fire, wind and earth resistances come from the packet, but
            // light and fancy resistance do not.
            case CharPropertyType.CPT_ResistantIce:     // 冰冻 角色属性
                value = charProperty.ResistantIce;
                break;
            case CharPropertyType.CPT_ResistantPoison:  // 中毒 角色属性
                value = charProperty.ResistantPoison;
                break;
            case CharPropertyType.CPT_ResistantElect:   // 触电 角色属性
                value = charProperty.ResistantElect;
                break;
            case CharPropertyType.CPT_ResistantFire:    // 火焰 角色属性
                value = charProperty.ResistantFire;
                break;
            case CharPropertyType.CPT_ResistantWind:    // 气动 角色属性
                value = charProperty.ResistantWind;
                break;
            case CharPropertyType.CPT_ResistantLight:   // 光耀 角色属性
                break;
            case CharPropertyType.CPT_ResistantFancy:   // 幻方 角色属性
                break;
            case CharPropertyType.CPT_ResistantSoil:    // 大地 角色属性
                value = charProperty.ResistantSoil;
                break;
            case CharPropertyType.CPT_ResistantPhy:     // 物理 角色属性
                break;
            case CharPropertyType.CPT_ResistantMagic:   // 法术 角色属性
                break;
            case CharPropertyType.CPT_IgnoreDazed:      // 眩晕 角色属性
                break;
            case CharPropertyType.CPT_IgnoreSleep:      // 睡眠忽略 角色属性
                break;
            case CharPropertyType.CPT_IgnoreChaos:      // 虚空忽略 角色属性
                break;
            case CharPropertyType.CPT_IgnoreSlient:     // 沉默忽略 角色属性
                break;
            case CharPropertyType.CPT_IgnoreBound:      // 约束忽略 角色属性
                break;
            case CharPropertyType.CPT_IgnoreFasten:     // 定身 角色属性
                break;
            case CharPropertyType.CPT_IgnoreFox:        // 狐火 角色属性
                break;
            case CharPropertyType.CPT_IgnorePetrify:    // 石化 角色属性
                break;
            case CharPropertyType.CPT_IgnoreIce:        // 冰冻 角色属性
                break;
            case CharPropertyType.CPT_IgnorePoison:     // 中毒 角色属性
                break;
            case CharPropertyType.CPT_IgnoreElect:      // 触电 角色属性
                break;
            case CharPropertyType.CPT_IgnoreFire:       // 火焰 角色属性
                break;
            case CharPropertyType.CPT_IgnoreWind:       // 气动 角色属性
                break;
            case CharPropertyType.CPT_IgnoreLight:      // 光耀 角色属性
                break;
            case CharPropertyType.CPT_IgnoreFancy:      // 幻方 角色属性
                break;
            case CharPropertyType.CPT_IgnoreSoil:       // 大地 角色属性
                break;
            case CharPropertyType.CPT_FendDazed:        // 眩晕 角色属性
                break;
            case CharPropertyType.CPT_FendSleep:        // 睡眠免疫 角色属性
                break;
            case CharPropertyType.CPT_FendChaos:        // 虚空免疫 角色属性
                break;
            case CharPropertyType.CPT_FendSlient:       // 沉默免疫 角色属性
                break;
            case CharPropertyType.CPT_FendBound:        // 约束免疫 角色属性
                break;
            case CharPropertyType.CPT_FendFasten:       // 定身 角色属性
                break;
            case CharPropertyType.CPT_FendFox:          // 狐火 角色属性
                break;
            case CharPropertyType.CPT_FendPetrify:      // 石化 角色属性
                break;
            // All eight elemental attack values have a field here, unlike the resistances above.
            case CharPropertyType.CPT_AtkIce:           // 冰冻 角色属性
                value = charProperty.AtkIce;
                break;
            case CharPropertyType.CPT_AtkPoison:        // 中毒 角色属性
                value = charProperty.AtkPoison;
                break;
            case CharPropertyType.CPT_AtkElectricity:   // 触电 角色属性
                value = charProperty.AtkElectricity;
                break;
            case CharPropertyType.CPT_AtkFire:          // 火焰 角色属性
                value = charProperty.AtkFire;
                break;
            case CharPropertyType.CPT_AtkWind:          // 气动 角色属性
                value = charProperty.AtkWind;
                break;
            case CharPropertyType.CPT_AtkLight:         // 光耀 角色属性
                value = charProperty.AtkLight;
                break;
            case CharPropertyType.CPT_AtkFancy:         // 幻方 角色属性
                value = charProperty.AtkFancy;
                break;
            case CharPropertyType.CPT_AtkSoil:          // 大地 角色属性
                value = charProperty.AtkSoil;
                break;
            case CharPropertyType.CPT_DefAll:           // 防御力 角色属性
                break;
            case CharPropertyType.CPT_CharAll:          // 活性 角色属性
                break;
            case CharPropertyType.CPT_L1:               // 力量  角色属性
                break;
            case CharPropertyType.CPT_L2:               // 物理防御 角色属性
                break;
            case CharPropertyType.CPT_L3:               // 物理防御 角色属性
                break;
            case CharPropertyType.CPT_L4:               // 法术防御 角色属性
                break;
        }

        // Returns 0 for every type the switch did not assign.
        return value;
    }

    /// <summary>
    /// 通过类型获取角色属性名
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetPropertyName(CharPropertyType type)
    {
        // Looks up the display name for a property type in the static string table. The key is
        // "m_" plus the enum name without its CPT_ prefix, so CPT_MaxHP gives "m_MaxHP". This
        // method does not use the stored packet, so names work before any reply. A new enum value
        // needs a case here and in GetPropertyValue.
        string strName = string.Empty;

        switch (type)
        {
            // Every type that has a value in GetPropertyValue also has a name here. Types that
            // only have names show their name with a value of 0.
            case CharPropertyType.CPT_CurHP:            // 当前HP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurHP");
                break;
            case CharPropertyType.CPT_CurMP:            // 当前MP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurMP");
                break;
            case CharPropertyType.CPT_CurAP:            // 当前AP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CurAP");
                break;
            case CharPropertyType.CPT_Level:        // 角色当前等级 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Level");
                break;
#region 基础属性
            case CharPropertyType.CPT_Con:              // 根骨 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Con");
                break;
            case CharPropertyType.CPT_Wis:              // 智力 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Wis");
                break;
            case CharPropertyType.CPT_Str:              // 力量 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Str");
                break;
            case CharPropertyType.CPT_Sta:              // 体力 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Sta");
                break;
            case CharPropertyType.CPT_Spr:              // 敏捷 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Spr");
                break;
#endregion
#region 特殊属性
            case CharPropertyType.CPT_MaxHP:            // 最大HP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxHP");
                break;
            case CharPropertyType.CPT_MaxMP:            // 最大MP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxMP");
                break;
            case CharPropertyType.CPT_MaxAP:            // 最大AP值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MaxAP");
                break;
            case CharPropertyType.CPT_PDefence:         // 物理防御 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PDefence");
                break;
            case CharPropertyType.CPT_MDefence:         // 法术防御 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MDefence");
                break;
            case CharPropertyType.CPT_PAttackMax:       // 物理攻击最大 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAttackMax");
                break;
            case CharPropertyType.CPT_PAttackMin:       // 物理攻击最小 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAttackMin");
                break;
            case CharPropertyType.CPT_MAttackMax:       // 法术攻击最大 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MAttackMax");
                break;
            case CharPropertyType.CPT_MAttackMin:       // 法术攻击最小 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MAttackMin");
                break;
            case CharPropertyType.CPT_PhyDodge:         // 物理躲避 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyDodge");
                break;
            case CharPropertyType.CPT_MagDodge:         // 法术躲避 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagDodge");
                break;
            case CharPropertyType.CPT_PhyAccurate:      // 物理命中 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyAccurate");
                break;
            case CharPropertyType.CPT_MagAccurate:      // 法术命中 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagAccurate");
                break;
            case CharPropertyType.CPT_PAPhyBonus:       // 物理暴击倍数
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAPhyBonus");
                break;
            case CharPropertyType.CPT_PAMagBonus:       // 法术暴击倍数
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAMagBonus");
                break;
            case CharPropertyType.CPT_PABreak:          // 破击 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PABreak");
                break;
            case CharPropertyType.CPT_PAParry:          // 格挡 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAParry");
                break;
            case CharPropertyType.CPT_PALuckyScore:     // 幸运值 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PALuckyScore");
                break;
            case CharPropertyType.CPT_PAHealInc:        // 治疗 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAHealInc");
                break;
            case CharPropertyType.CPT_PAPhyAttack:      // 角色增强 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAPhyAttack");
                break;
            case CharPropertyType.CPT_PAMagAttack:      // 角色增强 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAMagAttack");
                break;


            case CharPropertyType.CPT_ForceDazed:       // 眩晕 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceDazed");
                break;
            case CharPropertyType.CPT_ForceSleep:       // 睡眠控制 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceSleep");
                break;
            case CharPropertyType.CPT_ForceChaos:       // 虚空控制 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceChaos");
                break;
            case CharPropertyType.CPT_ForceSlient:      // 沉默控制 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceSlient");
                break;
            case CharPropertyType.CPT_ForceBound:       // 约束控制 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceBound");
                break;
            case CharPropertyType.CPT_ForceFasten:      // 定身 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceFasten");
                break;
            case CharPropertyType.CPT_ForceFox:         // 狐火 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForceFox");
                break;
            case CharPropertyType.CPT_ForcePetrify:     // 石化 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ForcePetrify");
                break;


            case CharPropertyType.CPT_ResistantDazed:   // 眩晕 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantDazed");
                break;
            case CharPropertyType.CPT_ResistantSleep:   // 睡眠检查 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSleep");
                break;
            case CharPropertyType.CPT_ResistantChaos:   // 虚空 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantChaos");
                break;
            case CharPropertyType.CPT_ResistantSlient:  // 沉默 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSlient");
                break;
            case CharPropertyType.CPT_ResistantBound:   // 约束 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantBound");
                break;
            case CharPropertyType.CPT_ResistantFasten:  // 定身 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFasten");
                break;
            case CharPropertyType.CPT_ResistantFox:     // 狐火 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFox");
                break;
            case CharPropertyType.CPT_ResistantPetrify: // 石化 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPetrify");
                break;
            case CharPropertyType.CPT_ResistantIce:     // 冰冻 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantIce");
                break;
            case CharPropertyType.CPT_ResistantPoison:  // 中毒 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPoison");
                break;
            case CharPropertyType.CPT_ResistantElect:   // 触电 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantElect");
                break;
            case CharPropertyType.CPT_ResistantFire:    // 火焰 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFire");
                break;
            case CharPropertyType.CPT_ResistantWind:    // 气动 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantWind");
                break;
            case CharPropertyType.CPT_ResistantLight:   // 光耀 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantLight");
                break;
            case CharPropertyType.CPT_ResistantFancy:   // 幻方 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantFancy");
                break;
            case CharPropertyType.CPT_ResistantSoil:    // 大地 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantSoil");
                break;
            case CharPropertyType.CPT_ResistantPhy:     // 物理 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantPhy");
                break;
            case CharPropertyType.CPT_ResistantMagic:   // 法术 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_ResistantMagic");
                break;


            case CharPropertyType.CPT_IgnoreDazed:      // 眩晕 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreDazed");
                break;
            case CharPropertyType.CPT_IgnoreSleep:      // 睡眠忽略 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSleep");
                break;
            case CharPropertyType.CPT_IgnoreChaos:      // 虚空忽略 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreChaos");
                break;
            case CharPropertyType.CPT_IgnoreSlient:     // 沉默忽略 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSlient");
                break;
            case CharPropertyType.CPT_IgnoreBound:      // 约束忽略 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreBound");
                break;
            case CharPropertyType.CPT_IgnoreFasten:     // 定身 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFasten");
                break;
            case CharPropertyType.CPT_IgnoreFox:        // 狐火 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFox");
                break;
            case CharPropertyType.CPT_IgnorePetrify:    // 石化 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnorePetrify");
                break;
            case CharPropertyType.CPT_IgnoreIce:        // 冰冻 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreIce");
                break;
            case CharPropertyType.CPT_IgnorePoison:     // 中毒 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnorePoison");
                break;
            case CharPropertyType.CPT_IgnoreElect:      // 触电 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreElect");
                break;
            case CharPropertyType.CPT_IgnoreFire:       // 火焰 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFire");
                break;
            case CharPropertyType.CPT_IgnoreWind:       // 气动 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreWind");
                break;
            case CharPropertyType.CPT_IgnoreLight:      // 光耀 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreLight");
                break;
            case CharPropertyType.CPT_IgnoreFancy:      // 幻方 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreFancy");
                break;
            case CharPropertyType.CPT_IgnoreSoil:       // 大地 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_IgnoreSoil");
                break;


            case CharPropertyType.CPT_FendDazed:        // 眩晕 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendDazed");
                break;
            case CharPropertyType.CPT_FendSleep:        // 睡眠免疫 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendSleep");
                break;
            case CharPropertyType.CPT_FendChaos:        // 虚空免疫 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendChaos");
                break;
            case CharPropertyType.CPT_FendSlient:       // 沉默免疫 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendSlient");
                break;
            case CharPropertyType.CPT_FendBound:        // 约束免疫 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendBound");
                break;
            case CharPropertyType.CPT_FendFasten:       // 定身 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendFasten");
                break;
            case CharPropertyType.CPT_FendFox:          // 狐火 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendFox");
                break;
            case CharPropertyType.CPT_FendPetrify:      // 石化 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_FendPetrify");
                break;


            case CharPropertyType.CPT_AtkIce:           // 冰冻 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkIce");
                break;
            case CharPropertyType.CPT_AtkPoison:        // 中毒 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkPoison");
                break;
            case CharPropertyType.CPT_AtkElectricity:   // 触电 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkElectricity");
                break;
            case CharPropertyType.CPT_AtkFire:          // 火焰 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkFire");
                break;
            case CharPropertyType.CPT_AtkWind:          // 气动 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkWind");
                break;
            case CharPropertyType.CPT_AtkLight:         // 光耀 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkLight");
                break;
            case CharPropertyType.CPT_AtkFancy:         // 幻方 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkFancy");
                break;
            case CharPropertyType.CPT_AtkSoil:          // 大地 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_AtkSoil");
                break;


            case CharPropertyType.CPT_DefAll:           // 防御力 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_DefAll");
                break;
            case CharPropertyType.CPT_CharAll:          // 活性 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_CharAll");
                break;
            case CharPropertyType.CPT_L1:               // 力量  角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L1");
                break;
            case CharPropertyType.CPT_L2:               // 物理防御 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L2");
                break;
            case CharPropertyType.CPT_L3:               // 物理防御 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L3");
                break;
            case CharPropertyType.CPT_L4:               // 法术防御 角色属性
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_L4");
                break;

            // The potion effect has a display name, but GetPropertyValue has no case for it.
            case CharPropertyType.CPT_PHealValue:           //药剂效果
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PHealValue");
                break;
#endregion
            #region 耐久值
            // The endurance types also have only names. No value for them is read in this class.
            case CharPropertyType.CPT_Endurance:            //当前耐久     
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Endurance");
                break;
            case CharPropertyType.CPT_Endurance_max:        //耐久上限     
                strName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Endurance_max");
                break;
                #endregion
        }

        // Types with no case give an empty string, not a key lookup.
        return strName;
    }

    /// <summary>
    /// 获取角色基础属性
    /// </summary>
    /// <returns></returns>
    public List <Int32> GetCharacterAttribute()
    {
        // Returns the packet's own list, or null when there is no packet or no property part.
        // Changing the list changes the stored data that other windows read.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.prop_info == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info.character_attribute;
    }

    /// <summary>
    /// 获取角色分值
    /// </summary>
    /// <returns></returns>
    public List<Int32> GetCharacterScores()
    {
        // Returns the packet's own score list, or null when there is no packet or no property
        // part.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.prop_info == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info.character_scores;
    }

    /// <summary>
    /// 获取战斗力
    /// </summary>
    /// <returns></returns>
    public int GetBattleScore()
    {
        // The battle score comes from the base part, not from the property part that the lists
        // around it come from.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null)
        {
            return 0;
        }

        return mPBMsgCharInfo.char_base.battle_score;
    }

    /// <summary>
    /// 获取角色战斗属性
    /// </summary>
    /// <returns></returns>
    public List<Int32> GetCharacterBattlePro()
    {
        // Returns the packet's own list of battle properties, or null when the data is missing.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.prop_info == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info.character_battle_pro;
    }

    /// <summary>
    /// 获取角色特殊战斗力
    /// </summary>
    /// <returns></returns>
    public List<Int32> GetCharacterSpecialFroce()
    {
        // Returns the packet's own list of special force values, or null when the data is missing.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.prop_info == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info.character_special_froce;
    }

    /// <summary>
    /// 获取角色特殊防御力
    /// </summary>
    /// <returns></returns>
    public List<Int32> GetCharacterSpecialFend()
    {
        // Returns the packet's own list of special fend values, or null when the data is missing.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.prop_info == null)
        {
            return null;
        }

        return mPBMsgCharInfo.prop_info.character_special_fend;
    }

    /// <summary>
    /// 获取角色宝石
    /// </summary>
    /// <returns></returns>
    public ZentaRix.PBGemState GetGem(uint type, uint index)
    {
        // Searches the gem list in order and returns the first entry that matches both type and
        // index. For example, a call with type 2 and index 1 skips an entry with type 2 and index
        // 0.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.gem_info == null)
        {
            return null;
        }

        for (int t = 0; t < mPBMsgCharInfo.gem_info.Count; t++)
        {
            ZentaRix.PBGemState tempState = mPBMsgCharInfo.gem_info[t];
            // Null entries in the list are skipped rather than ending the search.
            if (tempState == null)
            {
                continue;
            }

            // With duplicate type and index pairs, the first one wins. No match, or no gem data,
            // gives null.
            if (type == tempState.gem_type && index == tempState.gem_index)
            {
                return tempState;
            }
        }

        return null;
    }

    /// <summary>
    /// The items of the shown player, rebuilt from the packet by SetEquip on each successful reply.
    /// It starts empty, so GetEquip returns null before any reply.
    /// </summary>
    private List<GameItemEx> gameItemList = new List<GameItemEx>();

    /// <summary>
    /// 获取装甲信息
    /// </summary>
    /// <param name="equipSlotType"></param>
    /// <returns></returns>
    public GameItemEx GetEquip(Common.TGemSlotType equipSlotType)
    {
        // Walks the items in list order and returns the first one whose item type belongs to the
        // asked slot. Null means nothing fits or the slot is not handled.
        if (null == gameItemList) return null;
        for (int i = 0; i < gameItemList.Count; i++)
        {
            // The slot is decided by the item sheet's type and not by the item's slot index, so
            // this is separate from GetMsgItemBySlot.
            Common.TItemType iItemType = gameItemList[i].GetItemSheet().m_ItemType;
            switch (equipSlotType)
            {
                // The weapon slot takes the BeginTotalEquip type itself, as well as bow, staff and
                // pestle.
                case Common.TGemSlotType.GemSlotWeapon:
                    if (iItemType == Common.TItemType.BeginTotalEquip)
                        return gameItemList[i];

                    if ((byte)iItemType == (byte)Common.TItemType.Bow)//弓
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.Staff)//法杖
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.Pestle)//炼器
                        return gameItemList[i];
                    break;
                // The head slot takes BeginArmor, MiHel and HeHel types.
                case Common.TGemSlotType.GemSlotHead:
                    if (iItemType == Common.TItemType.BeginArmor)
                        return gameItemList[i];

                    if ((byte)iItemType == (byte)Common.TItemType.MiHel)
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.HeHel)
                        return gameItemList[i];

                    break;
                // The shield slot takes shield and cuff types.
                case Common.TGemSlotType.GemSlotShield:
                    if ((byte)iItemType == (byte)Common.TItemType.Shield)
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.Cuff)
                        return gameItemList[i];
                    break;
                // The necklace slot matches only the BeginPendant type itself.
                case Common.TGemSlotType.GemSlotNecklace:
                    if (iItemType == Common.TItemType.BeginPendant)
                        return gameItemList[i];
                    break;
                // The chest slot takes any of the three armour types LtArm, MiArm and HeArm.
                case Common.TGemSlotType.GemSlotChest:
                    if ((byte)iItemType == (byte)Common.TItemType.LtArm)
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.MiArm)
                        return gameItemList[i];
                    if ((byte)iItemType == (byte)Common.TItemType.HeArm)
                        return gameItemList[i];

                    break;
                case Common.TGemSlotType.GemSlotArms:
                    if ((byte)iItemType == (byte)Common.TItemType.Glove)
                        return gameItemList[i];
                    break;
                // Both wrists share one rule, so left and right return the same first bracelet in
                // the list. A second bracelet is never returned here.
                case Common.TGemSlotType.GemSlotWristL:
                case Common.TGemSlotType.GemSlotWristR:
                    if (iItemType == Common.TItemType.Bracelet)
                        return gameItemList[i];
                    break;
                // The same holds for fingers: both sides get the first ring in the list.
                case Common.TGemSlotType.GemSlotFingerL:
                case Common.TGemSlotType.GemSlotFingerR:
                    if (iItemType == Common.TItemType.Ring)
                        return gameItemList[i];
                    break;
                case Common.TGemSlotType.GemSlotLegs:
                    if ((byte)iItemType == (byte)Common.TItemType.Belt)
                        return gameItemList[i];
                    break;
                case Common.TGemSlotType.GemSlotFeet:
                    if ((byte)iItemType == (byte)Common.TItemType.Boots)
                        return gameItemList[i];
                    break;
                // Other slot types never match, so the loop ends and the method returns null.
                default:
                    break;
            }
        }
        return null;
    }

    /// <summary>
    /// 得到装备的索引数据包
    /// </summary>
    public void SetEquip()
    {
        // Assumes a stored packet, which Serial checks before calling. A reply without item_list
        // returns here without clearing, so the previous player's items stay in the list.
        if (null == mPBMsgCharInfo.item_list) return;

        if (null == gameItemList)
        {
            gameItemList = new List<GameItemEx>();
        }
        else
        {
            // The list is cleared and reused, so the old items are gone before the new ones are
            // added.
            gameItemList.Clear();
        }

        for (int i = 0; i < mPBMsgCharInfo.item_list.Count; i++)
        {
            // Null entries are skipped, so positions in gameItemList need not match positions in
            // item_list.
            if (mPBMsgCharInfo.item_list[i] == null)
            {
                continue;
            }

            GameItemEx tempItem = new GameItemEx();

            // Each item is rebuilt as a GameItemEx from its message, which is what lets GetEquip
            // read its item sheet.
            tempItem.LoadFromPB(mPBMsgCharInfo.item_list[i]);

            gameItemList.Add(tempItem);
        }
    }

    /// <summary>
    /// Searches the raw item messages rather than the built item list, and matches on the slot
    /// number stored with each item. It returns the first match, or null when nothing is stored or
    /// no item uses that slot.
    /// </summary>
    public ZentaRix.PBMsgItem GetMsgItemBySlot(int slot)
    {
        ZentaRix.PBMsgItem retItem = null;
        List<ZentaRix.PBMsgItem> equipList = GetEquipList();
        if (null != equipList)
        {
            ZentaRix.PBMsgItem msgItem = null;
            for (int i = 0, icount = equipList.Count; i < icount; ++i)
            {
                msgItem = equipList[i];

                // Entries with no item or no slot information are skipped instead of stopping the
                // search.
                if (msgItem == null) continue;

                if (msgItem.slot_info == null) continue;

                if (msgItem.slot_info.slot == slot)
                    return msgItem;
            }
        }
        // Reached only when no item matched; retItem is never changed from null.
        return retItem;
    }

    /// <summary>
    /// 获取角色装备信息
    /// </summary>
    /// <returns></returns>
    public List<ZentaRix.PBMsgItem> GetEquipList()
    {
        // Returns the packet's own item list, or null without a packet. SetEquip builds
        // gameItemList from this list.
        if (mPBMsgCharInfo == null)
        {
            return null;
        }

        return mPBMsgCharInfo.item_list;
    }

    #endregion

    #region 角色外观展示
    /// <summary>
    /// 清理出场景
    /// </summary>
    public void ClearCharacter()
    {
        // Removes the old preview entity and clears the reference so OnCharacterGenerateEx starts
        // fresh. The avatar game object is removed even when there was no entity.
        if (mPlayerEntity != null)
        {
            mPlayerEntity.OnRemoveOldEntity();
            mPlayerEntity = null;
        }
        // Runs outside the null check, so calling ClearCharacter alone always resets the avatar
        // preview.
        AvatarManager.GetInstance().RemoveGameObject();
    }

    /// <summary>
    /// 生成角色
    /// </summary>
    /// <returns></returns>
    public void OnCharacterGenerateEx(UISlicedSprite avatarSprite)
    {
        // A null sprite does nothing at all; even the old preview is not cleared.
        if (avatarSprite == null)
        {
            return;
        }

        // Kept so the load-complete handler, which runs later, knows where to draw the preview.
        mAvatarSprite = avatarSprite;

        // Clearing first makes sure only one preview entity exists at a time.
        ClearCharacter();

        // The model is the shown player's own character sheet, which his looks below are applied to.
        // With no information about him or no sheet, the old preview has already been cleared and
        // nothing new is built.
        if (mPBMsgCharInfo == null || mPBMsgCharInfo.char_base == null) return;

        // ClearCharacter has just set the field to null, so a new entity is made on each call.
        if (mPlayerEntity == null)
            mPlayerEntity = new PlayerEntity();

        // The character sheet id from the base part chooses the model. If no CharacterSheet has
        // that id, the method returns with a new, unbuilt entity still held, and the next
        // ClearCharacter removes it.
        BellaZo.CharacterSheet sheet = SheetManager.GetInstance().GetSheetByID(mPBMsgCharInfo.char_base.char_sheet_id) as BellaZo.CharacterSheet;
        if (sheet == null) return;
        mPlayerEntity.LoadLight = false;
        mPlayerEntity.BuildEntity(254, sheet);

        mPlayerEntity.SetMode(MBEHAV.EMode.NORMAL);

        // If the spawn object is not a PlayerSpawn, the method stops here: no completion handler
        // is set and the look values are not applied.
        PlayerSpawn spawn = mPlayerEntity.EntitySpawn as PlayerSpawn;
        if (spawn == null) return;
        // The load-complete handler is registered before the look values are applied below.
        spawn.RegisterLoadCompleteEvent(OnPlayerSpawnCompleteEx);

        // Applies the A, B and C look values stored by Serial, in that order, with 0 as the first
        // argument. A reply without visual_prop leaves the previous player's values.
        mPlayerEntity.UpdateVisualPropertyVpa(0, (long)(this.VisualPropA.VProperty64));
        mPlayerEntity.UpdateVisualPropertyVpb(0, (long)(this.VisualPropB.VProperty64));
        mPlayerEntity.UpdateVisualPropertyVpc(0, (long)(this.VisualPropC.VProperty64));
    }

    /// <summary>
    /// 角色创建完成
    /// </summary>
    /// <param name="result"></param>
    private void OnPlayerSpawnCompleteEx(int result)
    {
        // Runs first so that an entity which is already ready but has no instance gets created
        // before the instance is read below.
        UpdateUserStatusEx();

        // The entity may have been cleared while it was loading, and then there is nothing to
        // show.
        if (mPlayerEntity == null)
        {
            return;
        }

        // The entity is made active before its instance object is read.
        mPlayerEntity.SetActive(true);
        GameObject tempGameObject = mPlayerEntity.GetInstance().InstanceObject;

        // Still no instance object after the status update means no preview is built this time.
        if (tempGameObject == null)
        {
            return;
        }

        // The rotation is reset so the model shows at its default facing in the preview.
        tempGameObject.transform.localRotation = Quaternion.identity;

        // The model goes onto the "User" layer and is set up with player lighting.
        AvatarManager.GetInstance().InitAvatarObj(tempGameObject, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Player);
        // Draws the preview into the sprite saved by OnCharacterGenerateEx, which is the latest
        // one passed in.
        AvatarManager.GetInstance().CreateUserAvatarPreview(mAvatarSprite);
    }

    /// <summary>
    /// 加载角色处理
    /// </summary>
    private void UpdateUserStatusEx()
    {
        // Does nothing when there is no entity.
        if (mPlayerEntity == null)
        {
            return;
        }
        // Acts only while the entity has no instance object yet. An entity that already has one is
        // left alone.
        if (mPlayerEntity.GetInstance() == null || mPlayerEntity.GetInstance().InstanceObject == null)
        {
            // Only when the spawn data is READY is the handler unregistered, so it cannot fire
            // again, and the entity finishes creation. In any other status nothing changes here.
            if (mPlayerEntity.EntitySpawn.Status == SpawnData.SpawnStatus.READY)
            {
                mPlayerEntity.EntitySpawn.UnRegisterLoadCompleteEvent(OnPlayerSpawnCompleteEx);
                mPlayerEntity.OnCharacterCreated();
            }
        }
    }

    /// <summary>
    /// Written by OnCharacterGenerateEx and read by the load-complete handler. It holds the last
    /// sprite passed in, even after ClearCharacter.
    /// </summary>
    private UISlicedSprite mAvatarSprite = null;

    #endregion

    #region 外观属性

    /// <summary>
    /// Public look values, overwritten by Serial only when a reply carries them. The preview entity
    /// uses all three, and GetRole also decodes the role from B.
    /// </summary>
    public T3GameClient.VisualPropertyInfo.UnionVPA VisualPropA = new T3GameClient.VisualPropertyInfo.UnionVPA();
    public T3GameClient.VisualPropertyInfo.UnionVPB VisualPropB = new T3GameClient.VisualPropertyInfo.UnionVPB();
    public T3GameClient.VisualPropertyInfo.UnionVPC VisualPropC = new T3GameClient.VisualPropertyInfo.UnionVPC();

    #endregion
}
