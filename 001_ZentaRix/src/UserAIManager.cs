/*
 * Holds the single active user AI and the checks that decide whether an NPC can be collected.
 * ChangeAIType creates an AI, or enters the current one again, by type and records the type in the
 * static m_sCurAIType. Each AI gets ChangeAIType as its handler so it can switch itself off.
 * Update runs Judge and then UpdateAI, and TrigerEvent forwards game events. IfNpcCanCollect adds
 * a check of the NPC's child loot table against the items the player holds.
 */
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;

public class UserAIManager : Singleton<UserAIManager>
{
    private CUserAIBase m_AI;

    public static EmUserAiType    m_sCurAIType = EmUserAiType.None;

    /// <summary>
    /// 对NPC进行简化判定，npc不显示，采集动画没播，判断掠过
    /// </summary>
    public static bool SimpleJudgeIfNpcCanCollect(NPCEntity npc)
    {
        if (npc == null
            || npc.EntityIsDead())
        {
            return false;
        }

        if (!BattlefieldManager.GetInstance().TryCollectMaterialEntity(npc)
            && !npc.IsCollection())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 当npc可以采集，但要分少加判断，如包包是否够位置，如采集到的总背包数
    /// </summary>
    /// <param name="npc"></param>
    /// <returns></returns>
    public static bool IfNpcCanCollect(NPCEntity npc)
    {
        if (npc == null
            || npc.EntityIsDead())
        {
            return false;
        }

        if (!BattlefieldManager.GetInstance().TryCollectMaterialEntity(npc)
            && !npc.IsCollection())
        {
            return false;
        }

        // An NPC without a loot table name, without a loaded table, or without rows has no item
        // requirement.
        NpcSheet ns = npc.GetEntitySheet() as NpcSheet;
        if (ns == null)
        {
            return false;
        }
        //取得掉落的sheet
        string lootTableName = ns.GetChildLootTableSheetName;
        //如果没有取得，可以认为不需要判断
        if (string.IsNullOrEmpty(lootTableName))
        {
            return true;
        }
        ChildLootTableSheet componet_item = SheetManager.GetInstance().GetSheetByName(lootTableName) as ChildLootTableSheet;
        //如果没有取到表，可以认为不需要判断
        if (componet_item == null)
        {
            return true;
        }
        DfnChildLootTableRow[] rowList = componet_item.ChildLootTableRow;

        if (rowList == null || rowList.Length == 0)
        {
            return true;
        }
        // Every row must pass, and a single failing item blocks collection.
        for (int i = 0; i < rowList.Length; i++)
        {
            //如果有一个道具不满足采集数量，就不进行采集
            if (!fromStringParam(rowList[i].ItemName))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Splits one loot item string through BattleAsset.GetStringArr. The first part is the item
    /// name; later parts b, ub and anything starting with a are skipped. The first other part is
    /// read as the count needed, and a part that is not a number allows collection. With no further
    /// parts the count is 1. Example: parts item, b, 3 with 5 held in bag and equipment gives true.
    /// </summary>
    private static bool fromStringParam(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return true;
        }

        //这里取Asset里的，要对物品进行判断1_2,对NPC是判断时间_NPCID_掉落表ID
        string[] strArr = BattleModule.BattleAsset.GetStringArr(str);

        if (strArr == null || strArr.Length == 0)
        {
            return true;
        }
        //默认少到道具时采集
        int needCount = 1;

        string itemName = strArr[0];

        //有所拥有的道具
        int haveCount = PlayerInvManager.GetInstance().GetItemCount(itemName, TItemAssemble.enBagEquip);

        if (strArr.Length == 1)
        {
            return haveCount >= needCount;
        }

        for (int i = 1; i < strArr.Length; i++)
        {

            string param = strArr[i];
            if (param == "b" || param == "B")
            {
                continue;
            }

            if (param == "ub" || param == "UB")
            {
                continue;
            }

            if (param [0] == 'a' || param [0] == 'A')
            {
                continue;
            }
            if (!int.TryParse(param, out needCount))
            {
                return true;
            }

            return haveCount >= needCount;
        }

        return haveCount >= needCount;
    }

    public bool AIValid()
    {
        return m_AI != null;
    }

    /// <summary>
    /// 对当前AI进行更新
    /// </summary>
    public void Update(UserEntity user)
    {
        // Skips the frame while not all entities are visible or the user is hidden.
        if (m_AI == null
            || EntityManager.GetInstance().IsAllEntityVisible() == false)
        {
            return;
        }

        if (user == null || user.IsHided == true)
        {
            return;
        }

        //先判定 如果当前AI已经无效了，就不进行更新
        if (m_AI != null)
        {
            // Judge only marks the AI invalid. The switch to no AI happens in UpdateAI through the
            // handler.
            m_AI.Judge();
        }

        //判定通过了，进行更新
        if (m_AI != null)
        {
            m_AI.UpdateAI();
        }
    }

    public void Clear()
    {
        m_AI = null;
        m_sCurAIType = EmUserAiType.None;
    }

    //当删除指定AI时
    public void Clear(EmUserAiType aiType)
    {
        // Clears only when the given type is the current one.
        if (m_sCurAIType!= aiType)
        {
            return;
        }

        Clear();
    }

    /// <summary>
    /// 改变AI类型
    /// </summary>
    /// <param name="aiType"></param>
    public void ChangeAIType(EmUserAiType aiType, object obj)
    {
        // The same type enters again with the new object. A different type makes the old AI exit
        // and a new one enter, or none at all. Example: switching to None gives null, which ends
        // the collection AI.
        if (m_AI != null && m_AI.GetAIType() == aiType)
        {
            m_AI.ReEnterAI(obj);
        }
        else
        {
            if (m_AI != null)
            {
                m_AI.ExitAI();
            }

            m_AI = GetAIByType(aiType);
            if (m_AI != null)
            {
                m_AI.EnterAI(obj);
            }
        }

        // Kept in step with m_AI so that static readers see the active type.
        m_sCurAIType = (m_AI == null) ? EmUserAiType.None : m_AI.GetAIType();
    }

    /// <summary>
    /// 触发时间
    /// </summary>
    /// <param name="eve"></param>
    public void TrigerEvent(EmUserTriggerEvent eve)
    {
        if (m_AI == null)
        {
            return;
        }

        m_AI.TrigerEvent(eve);
    }

    private CUserAIBase GetAIByType(EmUserAiType aiType)
    {
        CUserAIBase ai = null;

        // Only Collection maps to a behaviour; any other type gives null.
        switch (aiType)
        {
             case EmUserAiType.Collection:
                ai = new CCollectionAI(aiType);
                break;
        }

        if (ai != null)
        {
            // Lets the AI call ChangeAIType to replace itself.
            ai.m_ChangeAIHandler = ChangeAIType;
        }

        return ai;
    }


}
