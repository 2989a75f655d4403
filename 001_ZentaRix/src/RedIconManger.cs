/*
 * Singleton that turns each RedIconType into a badge count by asking the manager that owns that
 * feature. Some cases are yes/no flags mapped to 1 or 0, others are real tallies. The pet and
 * friend counts add the two counters held here, which outside code sets through the public
 * properties. UNKOWN and any type without a case yield 0.
 */
using System.Collections.Generic;

using T3GameClient;
using Common;
using INVENTORY;
using ZentaRix;

/// <summary>
/// 描述：加个中间层保存不同icon需要的数量
/// </summary>
class RedIconManger : T3GameClient.Singleton<RedIconManger>
{
    /// <summary>
    /// Added to the friend apply-list size in GetApproveFriendCount; this class only reads it.
    /// </summary>
    private uint mFriendMsgCount = 0;
    public uint FriendMsgCount { set { mFriendMsgCount = value; } get { return mFriendMsgCount;} }

    /// <summary>
    /// Extra pet badges, added on top of the three pet sources in GetPetRedIconCount.
    /// </summary>
    private uint mPetAddCount = 0;
    public uint PetAddCount { set { mPetAddCount = value; } get { return mPetAddCount;} }
    
    public uint GetCountOfItems(RedIconType iconType)
    {
        if (iconType == RedIconType.UNKOWN)
            return 0;

        uint cnt = 0;

        switch (iconType)
        {
            case RedIconType.THINGS:
                // The bag's new-item count; a missing inventory or one that is not an InvBag
                // leaves 0.
                InvBag bag = PlayerInvManager.GetInstance().GetInventory(TInventory.enBag) as InvBag;
                if (bag != null)
                    cnt = bag.GetAllNewItemCount();

                break;
            case RedIconType.SKILL:
                cnt = GetAllSkillItemCount();
                break;
            case RedIconType.FRIEND:
                cnt = GetApproveFriendCount();
                break;
            case RedIconType.GROUP:
                cnt = getGroupApproveCount();
                break;
            case RedIconType.MAGICWEAPON:
                cnt = GetPetRedIconCount();
                break;
            case RedIconType.MOUNT:
                //坐骑:可合成坐骑为左下角光效,可激活为大红点
                cnt = MountManager.GetInstance().GetCanCombineMountCnt();
                break;
            case RedIconType.WELFARE:
                //福利:累计签到,新手向导,活跃奖励,推荐有礼,7日登陆,坐骑活动和个性化活动,只要其中任抢您一个有奖励可以领取,就会显示红点
                cnt = WelfareManager.GetInstance().GetWelfareDotNum();
                break;
            case RedIconType.ACTIVITY:
                //活动
                string str = string.Empty;
                // The result is cast to uint; the string filled through ref is not used.
                cnt = (uint)ActivityManager.GetInstance().GetRedCount(ref str);
                break;
            case RedIconType.RANKINGLIST:
                cnt = PresentManager.GetInstance().GetPresentDotNum();
                break;
            case RedIconType.DUNGEON:
                //副本里边以及奖励商店出现奖励箱子
                cnt = CRegionMapManager.GetInstance().GetAwardCount();
                break;
            case RedIconType.EQUIPPRODUCE:
                //队基是否可升级
                bool CanUp = CEquipOperateManager.GetInstance().IsCanUpgradeEquip();
                //是否可产出
                bool CanProduce = EquipAtlasManager.GetInstance().IsCanProduceEquip();
                //装备是否需要修理
                bool CanFix = CEquipFixManager.GetInstance().IsEquipFixStateTipShow();

                // Any of the three equipment checks being true gives a badge of 1, so this case
                // never exceeds 1.
                if (CanProduce || CanUp || CanFix)                
                    cnt = 1;                
                else                
                    cnt = 0;               
                break;
            case RedIconType.NEWSERVER:
                //新服活动,开新活动后需求传值做判断
                cnt = Activity7DaysManager.GetInstance().GetNewServerActivityDotNum();
                break;
            case RedIconType.RECHARGE:
                //充
                //目前是说有vip等级要达到一定基础充值
                cnt = QuestMgrEx.GetInstance().GetCanAwardVIPQuestNB();
                break;

            case RedIconType.MAIL:
                bool bMailDotShow = MailManager.GetInstance().GetMallRedDotState();
                if (bMailDotShow)
                {
                    cnt = 1;
                }
                else
                {
                    cnt = 0;
                }
                break;
        }

        return cnt;
    }
    uint getGroupApproveCount()
    {
        uint cnt = 0;

        bool IsHaveGuildApply = GuildManager.GetInstance().IsHaveGuildApplicant();
        // Both guild checks run before the test; either one true yields 1.
        bool IsHaveOpenBoss = GuildManager.GetInstance().IsHaveOpenBoss();
        //如果是帮主可以审批  或者 加入了公会可以打开公会boss开关       
        if (IsHaveGuildApply || IsHaveOpenBoss)
        {
            cnt = 1;
        }
        else
        {
            cnt = 0;
        }

        return cnt;
    }
    
    uint GetAllSkillItemCount()
    {
        bool canLearn = BattleModule.SkillManager.GetInstance().m_CanLearnSkill;
        
        return (uint)(canLearn ? 1 : 0);
    }

    uint GetPetRedIconCount()
    {
        //可领取的召唤次数
        uint freeCallCnt = CallPetManager.GetInstance().GetFreePetCallCount();

        //可兑换的仙盟神兽
        uint canExchangeCnt = PetBagManager.GetInstance().GetCanExchangeItemCount();

        //新获得的仙盟\宝宝、珍兽
        uint newPet = PetBookManager.GetInstance().GetNewPetCount();

        // Sum of four sources, e.g. 1 free call + 2 exchangeable + 0 new + PetAddCount 3 = 6.
        return freeCallCnt + canExchangeCnt + newPet + PetAddCount;
    }

    public uint GetApproveFriendCount()
    {
        // A null apply list returns 0 and drops FriendMsgCount as well; otherwise e.g. 3
        // applicants + 2 messages = 5.
        if (FriendManager.GetInstance().mApplyList != null)
        {
            return (uint)FriendManager.GetInstance().mApplyList.Count + FriendMsgCount;
        }
        return 0;
    }

    /// <summary>
    /// Counts mails that carry at least one attachment, skipping null entries; a null list gives 0.
    /// GetCountOfItems does not call it, as its MAIL case uses the manager's flag instead.
    /// </summary>
    public uint GetMailRedPointNum()
    {
        uint cout = 0;

        List<PBMail> mails = MailManager.GetInstance().GetMailList();
        if (mails != null)
        {
            for (int i = 0; i < mails.Count; i++)
            {
                if (mails[i] == null) { continue; }
                if (mails[i].attachment != null && mails[i].attachment.Count > 0)
                {
                    cout++;
                }
            }
        }
        return cout;
    }
}
