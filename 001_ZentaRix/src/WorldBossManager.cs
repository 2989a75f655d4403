using ZenraLix;
using ZentaRix;
using Common;
using T3GameClient;

/// <summary>
/// World boss activity (opening, ranking and result notices). The DUNGN world boss messages
/// (the name-based channel) come here: the damage list and the result are turned into the same
/// notices the Dalrotec channel brings (PBMsgWorldBossRankNotice to the quest tracking panel,
/// PBMsgWorldBossResultNotice to the boss summary window); the start and end mark which boss
/// fight runs.
/// </summary>
public class WorldBossManager : Singleton<WorldBossManager>
{
    private uint mBossSheetId = 0;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        mBossSheetId = 0;
    }

    /// <summary>
    /// DMG_LIST: the player's own row, then a count and that many rows of the damage ranking;
    /// a row is name, damage and percent of the boss's life.
    /// </summary>
    public void OnRecvDamage(ref BitMemStream impulse)
    {
        PBMsgWorldBossRankNotice notice = new PBMsgWorldBossRankNotice();
        notice.rank_mine = SerialRankItem(ref impulse);
        uint count = 0;
        impulse.Serial(ref count);
        for (uint i = 0; i < count; ++i)
        {
            notice.rank_item.Add(SerialRankItem(ref impulse));
        }

        ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEWorldBossDamageNotice);
        if (cb != null)
        {
            cb.AddParameter(notice);
        }
    }

    /// <summary>
    /// WB_RESULT: the result type, the player's own row, the lucky player's row, then a count and
    /// that many rows; a row is name, damage, percent, money and experience won.
    /// </summary>
    public void OnRecvResult(ref BitMemStream impulse)
    {
        PBMsgWorldBossResultNotice notice = new PBMsgWorldBossResultNotice();
        int resultType = 0;
        impulse.Serial(ref resultType);
        notice.result_ty = resultType;
        notice.result_mine = SerialResultItem(ref impulse);
        notice.result_luck = SerialResultItem(ref impulse);
        uint count = 0;
        impulse.Serial(ref count);
        for (uint i = 0; i < count; ++i)
        {
            notice.result_item.Add(SerialResultItem(ref impulse));
        }

        GameUIManager.instance.ShowWindow("boss_summary_panel", true, notice);
    }

    /// <summary>
    /// WB_START: sent when the player enters the fight, or logs in while it runs: the boss sheet
    /// id and the seconds of the fight left.
    /// </summary>
    public void OnRecvStart(ref BitMemStream impulse)
    {
        // Seconds of the fight left; nothing shows them.
        uint timeLeft = 0;
        impulse.Serial(ref mBossSheetId);
        impulse.Serial(ref timeLeft);
    }

    /// <summary>
    /// MULTI_ACTIVITY_END: the activity ended; it carries the boss sheet id of the fight ended.
    /// </summary>
    public void OnEnd(ref BitMemStream impulse)
    {
        uint bossSheetId = 0;
        impulse.Serial(ref bossSheetId);
        if (bossSheetId == mBossSheetId)
        {
            Clear();
        }
    }

    private PBMsgWorldBossRankItem SerialRankItem(ref BitMemStream impulse)
    {
        PBMsgWorldBossRankItem item = new PBMsgWorldBossRankItem();
        string name = string.Empty;
        int damage = 0;
        int percent = 0;
        impulse.SerialUnicodeString(ref name);
        impulse.Serial(ref damage);
        impulse.Serial(ref percent);
        item.item_name = name;
        item.item_damge = damage;
        item.item_percent = percent;
        return item;
    }

    private PBMsgWorldBossResultItem SerialResultItem(ref BitMemStream impulse)
    {
        PBMsgWorldBossResultItem item = new PBMsgWorldBossResultItem();
        string name = string.Empty;
        int damage = 0;
        int percent = 0;
        int money = 0;
        int exp = 0;
        impulse.SerialUnicodeString(ref name);
        impulse.Serial(ref damage);
        impulse.Serial(ref percent);
        impulse.Serial(ref money);
        impulse.Serial(ref exp);
        item.item_name = name;
        item.item_damge = damage;
        item.item_percent = percent;
        item.item_money = money;
        item.item_exp = exp;
        return item;
    }
}
