using System.Collections.Generic;
using Common;
using ZenraLix;
using T3GameClient;

/// <summary>
/// Functions offered by the NPC the player talks to. The talk panel asks the server for the
/// function list of the NPC selected (by its name, BOTCHAT:NPC_FUNCTION_INFO); the reply, the
/// NPC's name and its functions, is kept here and GENpcFuncInfoReady tells the panel. The list
/// counts only while that NPC is the one selected.
/// </summary>
public class NpcFunctionManager : Singleton<NpcFunctionManager>
{
    private string mNpcName = string.Empty;
    private List<NpcFuncItem> mFuncList = new List<NpcFuncItem>();

    public void Init()
    {
        mNpcName = string.Empty;
        mFuncList.Clear();
    }

    /// <summary>
    /// Name of the NPC the player has selected; empty when none is.
    /// </summary>
    public string GetCurrentNpcName()
    {
        NPCEntity npc = Singleton<EntityManager>.GetInstance().GetCurSelectEntity();
        if (npc == null)
        {
            return string.Empty;
        }
        return npc.GetRealName();
    }

    /// <summary>
    /// Functions of the NPC selected, as the server last sent them; null when the last reply was
    /// for another NPC.
    /// </summary>
    public List<NpcFuncItem> GetCurrentNpcFuncList()
    {
        string npcName = GetCurrentNpcName();
        if (string.IsNullOrEmpty(npcName) || npcName != mNpcName)
        {
            return null;
        }
        return mFuncList;
    }

    /// <summary>
    /// BOTCHAT:NPC_FUNCTION_INFO reply: the NPC's name (as the request sent it), a count, then per
    /// function its description key, button name key, event, level needed, switch and the two
    /// parameters.
    /// </summary>
    public void OnNpcFunctionInfo(ref BitMemStream impulse)
    {
        impulse.SerialUnicodeString(ref mNpcName);
        uint count = 0;
        impulse.Serial(ref count);
        mFuncList.Clear();
        for (uint i = 0; i < count; ++i)
        {
            NpcFuncItem item = new NpcFuncItem();
            impulse.Serial(ref item.Description);
            impulse.Serial(ref item.mBtnName);
            impulse.Serial(ref item.Event);
            impulse.Serial(ref item.RequestLevel);
            impulse.Serial(ref item.Switch);
            impulse.Serial(ref item.mPramID);
            impulse.Serial(ref item.mPram0);
            mFuncList.Add(item);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENpcFuncInfoReady);
    }
}
