/*
 * Holds the client copy of the newcomer purchase activity and answers queries about it for the
 * panels. OnGetNewComerFoundationContent stores the activity definition, which the send methods
 * need, since each returns without sending while it is null. Status notices, purchase responses
 * and reward responses fill or patch two state records, taken from the first entries of the
 * per-role buy and gift lists. Each of these handlers raises GENewComerFoundation so listening
 * views refresh. Query methods search those records by corn idx or day and fall back to null,
 * empty or UNKNOWN when data is absent.
 */
using System;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using Common;

public class NewComerFoundationManager : Singleton<NewComerFoundationManager> {
    /// <summary>
    /// Activity definition: its one_rolecon list is the catalogue of purchasable entries, and its
    /// actid tags every request.
    /// </summary>
    private PBNewRoleCornAct m_NewComerFoundationContent = null;
    /// <summary>
    /// Per-role buy states for each entry plus the charge point total; only the first element of
    /// the notice list is kept.
    /// </summary>
    private PBNewRoleRoleBuyDataOne m_PurchasedStatusInfo = null;
    /// <summary>
    /// Per-role gift record: which entry was bought, the overall buy state, the login day count and
    /// the per-day reward states.
    /// </summary>
    private PBNewRoleRoleDataOne m_GiftStatusInfo = null;

    /// <summary>
    /// Activity start in Unix epoch seconds, taken from act_begin; ClearNewComerFoundationData does
    /// not reset it.
    /// </summary>
    private ulong m_StartSecondsFrom197011 = 0;

    public void SendNewComerFoundationStatus() {
        if (m_NewComerFoundationContent == null) {
            return;
        }
        LorvoNor.MsgActivity.SendNewComerFoundationStatusRequest(m_NewComerFoundationContent.actid);
    }

    public void OnNewComerFoundationStatusResponse(PBMsgGetStateResponse response) {
        if (response == null || response.notice == null) {
            return;
        }
        OnGetNewComerFoundationStatusResponse(response.notice);
    }

    /// <summary>
    /// Raises the change event, then records the start time and takes the first gift and buy
    /// entries. An empty gift list keeps the previous gift record, and an empty buy list returns
    /// early and keeps the previous buy record.
    /// </summary>
    public void OnGetNewComerFoundationStatusResponse(PBMsgNewRoleRoleDataNotice notice) {
        if (notice == null) {
            return;
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewComerFoundation);

        m_StartSecondsFrom197011 = notice.act_begin;

        if (notice.pb_one != null && notice.pb_one.Count > 0) {
            m_GiftStatusInfo = notice.pb_one[0];
        }
        if (notice.role_buy_state == null || notice.role_buy_state.Count == 0) {
            return;
        }
        m_PurchasedStatusInfo = notice.role_buy_state[0];
    }

    public void BuyNewComerFoundation(uint tokenId) {
        if (m_NewComerFoundationContent == null) {
            return;
        }
        LorvoNor.MsgActivity.SendNewComerFoundationPurchase(m_NewComerFoundationContent.actid, tokenId);
    }

    /// <summary>
    /// Patches, in place, the buy state of the entry whose corn_idx matches, then replaces the
    /// whole gift record with the one returned.
    /// </summary>
    public void OnNewComerFoundationPurchaseResponse(PBMsgNewRoleCornBuy_Response response) {
        if (response == null) {
            return;
        }
        PBNewRoleBuyState buyState = GetNewRoleBuyState(response.corn_id);
        if (buyState != null) {
            buyState.buy_state = response.buy_state;
        }
        m_GiftStatusInfo = response.the_one;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewComerFoundation);
    }

    public void SendGetRewardRequest(uint tokenId, uint dayId) {
        if (m_NewComerFoundationContent == null) {
            return;
        }
        LorvoNor.MsgActivity.SendNewComerFoundationGift(m_NewComerFoundationContent.actid, tokenId, dayId);
    }

    /// <summary>
    /// Only the matching day's get_state is updated. With no gift record or no matching day, the
    /// response changes nothing but still raises the event.
    /// </summary>
    public void OnGetRewardResponse(PBMsgNewRoleGetReward_Response response) {
        if (response == null) {
            return;
        }
        PBNewRoleRoleDataState roleDataState = GetOneGiftStatus(response.dayth);
        if (roleDataState != null) {
            roleDataState.get_state = (enRewardState)(int)response.reward_state;
        }

        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewComerFoundation);
    }

    /// <summary>
    /// Keeps only the first activity; an empty or null list leaves the stored definition unchanged.
    /// </summary>
    public void OnGetNewComerFoundationContent(PBNewRoleCornActAll response) {
        if (response == null || response.one_act == null || response.one_act.Count == 0) {
            return;
        }
        m_NewComerFoundationContent = response.one_act[0];
    }

    /// <summary>
    /// Linear search of the buy list for the first entry with the given corn_idx, skipping null
    /// entries.
    /// </summary>
    private PBNewRoleBuyState GetNewRoleBuyState(uint corn_idx) {
        if (m_PurchasedStatusInfo == null || m_PurchasedStatusInfo.buy_state == null) {
            return null;
        }
        PBNewRoleBuyState pbNewRoleBuyState = null;
        for (int i = 0; i < m_PurchasedStatusInfo.buy_state.Count; ++i) {
            pbNewRoleBuyState = m_PurchasedStatusInfo.buy_state[i];
            if (pbNewRoleBuyState == null || pbNewRoleBuyState.corn_idx != corn_idx) {
                continue;
            }
            return pbNewRoleBuyState;
        }
        return null;
    }

    /// <summary>
    /// Same search over the per-day reward states, matching on day_th.
    /// </summary>
    private PBNewRoleRoleDataState GetOneGiftStatus(uint day) {
        if (m_GiftStatusInfo == null || m_GiftStatusInfo.role_reward_state == null) {
            return null;
        }
        PBNewRoleRoleDataState gift = null;
        for (int i = 0; i < m_GiftStatusInfo.role_reward_state.Count; ++i) {
            gift = m_GiftStatusInfo.role_reward_state[i];
            if (gift == null || gift.day_th != day) {
                continue;
            }
            return gift;
        }
        return null;
    }

    /// <summary>
    /// Formats the login day count into the localized template; returns empty when no gift record
    /// exists.
    /// </summary>
    public string GetLoginDayNumber() {
        if (m_GiftStatusInfo == null) {
            return string.Empty;
        }
        string loginDayNumberText = String.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BowlLoginDayNumber"), m_GiftStatusInfo.dayth.ToString());
        return loginDayNumberText;
    }

    public bool IsPurchased() {
        if (m_GiftStatusInfo != null && m_GiftStatusInfo.buy_state == enNewRoleBuyState.enNewRoleBuyState_HasBuy) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// End of the buying window is the start plus buytimelastday whole days. For example, start
    /// 1,000,000 with 7 days gives 1,000,000 + 604,800 = 1,604,800. Without a definition the start
    /// itself is returned.
    /// </summary>
    public uint GetEndChargeSecondsFrom197011() {
        if (m_NewComerFoundationContent != null) {
            return (uint)m_StartSecondsFrom197011 + m_NewComerFoundationContent.buytimelastday * 24 * 60 * 60;
        }
        return (uint)m_StartSecondsFrom197011;
    }

    /// <summary>
    /// A bought activity never times out. Otherwise it times out once the end of the buying window
    /// is at or before the current client time.
    /// </summary>
    public bool IsTimeOut() {
        if (m_GiftStatusInfo != null && m_GiftStatusInfo.buy_state == enNewRoleBuyState.enNewRoleBuyState_HasBuy) {
            return false;
        }
        DateTime endChargeTime = ClientTime.GetDataTime(Singleton<NewComerFoundationManager>.GetInstance().GetEndChargeSecondsFrom197011());
        DateTime nowTime = ClientTime.GetCurDataTime();
        if ((endChargeTime - nowTime).TotalSeconds > 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Picks a catalogue entry by position, which the cards use to find their entry; out-of-range
    /// indexes or missing data give null.
    /// </summary>
    public PBOneNewRoleCorn GetNewComerFoundationContentByIndex(int index) {
        if (m_NewComerFoundationContent == null || m_NewComerFoundationContent.one_rolecon == null) {
            return null;
        }
        if (index < 0 || index >= m_NewComerFoundationContent.one_rolecon.Count) {
            return null;
        }
        return m_NewComerFoundationContent.one_rolecon[index];
    }

    public PBOneNewRoleCorn GetNewComerFoundationContentByCornIdx(uint idx) {
        if (m_NewComerFoundationContent == null || m_NewComerFoundationContent.one_rolecon == null) {
            return null;
        }
        PBOneNewRoleCorn pbOneNewRoleCorn = null;
        for (int i = 0; i < m_NewComerFoundationContent.one_rolecon.Count; ++i) {
            pbOneNewRoleCorn = m_NewComerFoundationContent.one_rolecon[i];
            if (pbOneNewRoleCorn == null || pbOneNewRoleCorn.idx != idx) {
                continue;
            }
            return pbOneNewRoleCorn;
        }
        return null;
    }

    /// <summary>
    /// Looks up the catalogue entry whose idx equals the corn_idx recorded in the gift record.
    /// </summary>
    public PBOneNewRoleCorn GetPurchasedNewComerFoundationContent() {
        if (m_GiftStatusInfo == null) {
            return null;
        }
        return GetNewComerFoundationContentByCornIdx(m_GiftStatusInfo.corn_idx);
    }

    public PBNewRoleBuyState GetNewComerFoundationBuyStatusByCornIdx(uint idx) {
        if (m_PurchasedStatusInfo == null || m_PurchasedStatusInfo.buy_state == null) {
            return null;
        }
        PBNewRoleBuyState pbNewRoleBuyState = null;
        for (int i = 0; i < m_PurchasedStatusInfo.buy_state.Count; ++i) {
            pbNewRoleBuyState = m_PurchasedStatusInfo.buy_state[i];
            if (pbNewRoleBuyState == null || pbNewRoleBuyState.corn_idx != idx) {
                continue;
            }
            return pbNewRoleBuyState;
        }
        return null;
    }

    /// <summary>
    /// Returns the get_state of the first reward state for the day, or UNKNOWN when there is no
    /// gift data or no matching day.
    /// </summary>
    public enRewardState GetGiftGetStatusByDay(uint day) {
        if (m_GiftStatusInfo == null || m_GiftStatusInfo.role_reward_state == null) {
            return enRewardState.enRewardState_UNKNOWN;
        }
        PBNewRoleRoleDataState gift = null;
        for (int i = 0; i < m_GiftStatusInfo.role_reward_state.Count; ++i) {
            gift = m_GiftStatusInfo.role_reward_state[i];
            if (gift == null || gift.day_th != day) {
                continue;
            }
            return gift.get_state;
        }
        return enRewardState.enRewardState_UNKNOWN;
    }

    /// <summary>
    /// Charge points from the buy record, cast to int, or 0 before any status has arrived.
    /// </summary>
    public int GetChargePoint() {
        return (int)(m_PurchasedStatusInfo != null ? m_PurchasedStatusInfo.chargepoint : 0);
    }

    /// <summary>
    /// Drops all three records so IsHasNewComerFoundationData returns false; the start time is
    /// kept.
    /// </summary>
    public void ClearNewComerFoundationData() {
        m_NewComerFoundationContent = null;
        m_PurchasedStatusInfo = null;
        m_GiftStatusInfo = null;
    }

    public bool IsHasNewComerFoundationData() {
        return m_NewComerFoundationContent != null || m_PurchasedStatusInfo != null || m_GiftStatusInfo != null;
    }

    /// <summary>
    /// Shown only when some data is held and IsTimeOut is false, so a bought activity stays visible
    /// past its window.
    /// </summary>
    public bool IsNeedShowNewComerFoundation() {
        if (!IsHasNewComerFoundationData() || IsTimeOut()) {
            return false;
        }
        return true;
    }

    // 是否有奖励可以领取
    public bool IsHasRewardCanGet() {
        if (m_GiftStatusInfo == null || m_GiftStatusInfo.role_reward_state == null) {
            return false;
        }
        PBNewRoleRoleDataState roleDataState = null;
        for (int i = 0; i < m_GiftStatusInfo.role_reward_state.Count; ++i) {
            roleDataState = m_GiftStatusInfo.role_reward_state[i];
            if (roleDataState == null) {
                continue;
            }
            if (roleDataState.get_state == enRewardState.enRewardState_UnGet) {
                return true;
            }
        }
        return false;
    }

    // 是否有充值激励可以充值
    public bool IsHasNewComerFoundationCanBuy() {
        // 已经充值
        if (m_GiftStatusInfo != null && m_GiftStatusInfo.buy_state == enNewRoleBuyState.enNewRoleBuyState_HasBuy) {
            return false;
        }

        // Without buy records nothing counts as buyable. Otherwise the result is true when an
        // entry in the CanBuy state has a catalogue entry whose price is at most the held
        // UnBoundYuanBao amount. For example, price 600 with 500 held gives false.
        if (m_PurchasedStatusInfo == null || m_PurchasedStatusInfo.buy_state == null) {
            return false;
        }
        int bound_yuanbao = Singleton<MoneyManger>.GetInstance().GetMoneyValue(TConsumeType.UnBoundYuanBao);
        PBOneNewRoleCorn newRoleCorn = null;
        PBNewRoleBuyState buyStatus = null;
        for (int i = 0; i < m_PurchasedStatusInfo.buy_state.Count; ++i) {
            buyStatus = m_PurchasedStatusInfo.buy_state[i];
            if (buyStatus == null || buyStatus.buy_state != enNewRoleBuyState.enNewRoleBuyState_CanBuy) {
                continue;
            }
            newRoleCorn = GetNewComerFoundationContentByCornIdx(buyStatus.corn_idx);
            if (newRoleCorn == null) {
                continue;
            }
            if (newRoleCorn.price <= bound_yuanbao) {
                return true;
            }
        }
        return false;
    }

    // 是否需要标记活动红点
    public bool IsNeedRedPoint() {
        // The red point shows when a day reward waits to be collected or an entry can be bought
        // with current funds.
        return IsHasRewardCanGet() || IsHasNewComerFoundationCanBuy();
    }

    /// <summary>
    /// icon holds atlas and sprite separated by a colon: "atlasA:iconB" gives "atlasA", and a value
    /// with no colon is returned whole.
    /// </summary>
    public static string GetAtlas(PBOneNewRoleCorn pbOneNewRoleCorn) {
        if (pbOneNewRoleCorn == null || string.IsNullOrEmpty(pbOneNewRoleCorn.icon)) {
            return string.Empty;
        }
        string[] iconInfo = pbOneNewRoleCorn.icon.Split(':');
        if (iconInfo == null || iconInfo.Length == 0) {
            return string.Empty;
        }
        return iconInfo[0];
    }

    /// <summary>
    /// Second part of the same split: "atlasA:iconB" gives "iconB", and a value with no colon gives
    /// an empty string.
    /// </summary>
    public static string GetIcon(PBOneNewRoleCorn pbOneNewRoleCorn) {
        if (pbOneNewRoleCorn == null || string.IsNullOrEmpty(pbOneNewRoleCorn.icon)) {
            return string.Empty;
        }
        string[] iconInfo = pbOneNewRoleCorn.icon.Split(':');
        if (iconInfo == null || iconInfo.Length < 2) {
            return string.Empty;
        }
        return iconInfo[1];
    }
}
