/*
 * Reads a battle's reward results from a BitMemStream. IMBattleReward carries the battle id, the
 * winner id and one IMBattleRewrdInfo per member. Each IMBattleRewrdInfo lists that member's items
 * as packed 64-bit values, which are split into a sheet id and a count. Both classes start with a
 * version byte and read their body only for version 1.
 */
using ZenraLix;

public class IMBattleRewrdInfo
{
    public struct ItemInfo
    {
        public System.UInt32 sheetId;
        public System.Int32 count;
    }
 
    public System.Byte version;
    public System.UInt64 imId;
    public System.String memberName;
    /// <summary>
    /// Filled only when the item count read is above 0. Otherwise it keeps its previous value,
    /// which is null on a new instance.
    /// </summary>
    public ItemInfo[] infos;
    private System.UInt64[] itemInfo;
    public IMBattleRewrdInfo()
    {
        version = 0;
        imId = 0;
        memberName = System.String.Empty;
        infos = null;    
        itemInfo = null;
    }

    private void Clear()
    {
        version = 0;
        imId = 0;
        memberName = System.String.Empty;
        infos = null;
        itemInfo = null;
    }

    public void Serial(ref BitMemStream impulse)
    {
        if (impulse == null)
        {
            return;
        }
        impulse.Serial(ref version);
        if (version == 1)
        {
            impulse.SerialUInt64(ref imId);
            impulse.SerialUnicodeString(ref memberName);
            System.Int32 count = 0;
            impulse.Serial(ref count);
            if(count > 0)
            {
                // itemInfo holds the raw 64-bit values at the same indexes as the decoded entries
                // in infos.
                itemInfo = new System.UInt64[count];
                   infos = new ItemInfo[count];
                System.UInt64 tempItem = 0;
                for(int i = 0; i < count; ++i)
                {
                    impulse.SerialUInt64(ref tempItem);
                    ItemInfo info;
                    info = new ItemInfo();
                    // The high 32 bits are the sheet id and the low 32 bits the count, so
                    // 0x0000000700000002 gives sheetId 7 and count 2. A low half above
                    // int.MaxValue turns negative after the cast to Int32.
                    info.sheetId = (System.UInt32)((tempItem >> 32) & 0xFFFFFFFF);
                    info.count = (System.Int32)(tempItem & 0xFFFFFFFF);
                    itemInfo[i] = tempItem;
                    infos[i] = info;
                }
            }
        }
    }
}

public class IMBattleReward
{
    private System.Byte version;
    public System.UInt64 battleId;
    public System.UInt64 winIuId;
    public IMBattleRewrdInfo[] infos;
    public IMBattleReward()
    {
        version = 0;
        battleId = 0;
        winIuId = 0;
        infos = null;
    }
    public void Clear()
    {
        version = 0;
        battleId = 0;
        winIuId = 0;
        infos = null;
    }
    public void Serial(ref BitMemStream impulse)
    {
        if(impulse == null)
        {
            return;
        }
        impulse.Serial(ref version);
        if(version == 1)
        {
            impulse.SerialUInt64(ref battleId);
            impulse.SerialUInt64(ref winIuId);
            System.Int32 infoSize = 0;
            impulse.Serial(ref infoSize);
            // A count of zero or below leaves infos as it was, null on a new instance, rather than
            // an empty array, so readers need to check for null.
            if(infoSize > 0)
            {
                infos = new IMBattleRewrdInfo[infoSize];
                for(int i = 0; i < infoSize; ++i)
                {                 
                    // Each nested info reads its own version byte, so an entry that is not version
                    // 1 contributes only that byte.
                    IMBattleRewrdInfo tempInfo = new IMBattleRewrdInfo();
                    tempInfo.Serial(ref impulse);                    
                    infos[i] = tempInfo;
                }
            }
        }
    }
}
