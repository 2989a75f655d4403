/*
 * Loads the npc_function config into a list of NPC functions and fires one by its string key.
 * NpcFunctionFire checks the player's level against the entry's level; if it is high enough,
 * NpcFuncEvent turns the entry's link text into a client event. The enter-pet-house event is
 * forwarded to MsgMagicWeapon with the selected character's role ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using T3GameClient;
using LorvoNor;
using Common;
using Assets.Scripts.Logic.Utility;

/// <summary>
/// NPC系统类代码，加载npc_function配置文件，注册链接智能事件分发
/// </summary>
public class NpcFuncManager : Singleton<NpcFuncManager>
{
    /// <summary>
    /// Holds the segments of the last link text split by NpcFuncEvent.
    /// </summary>
    string[] strs;

    /// <summary>
    /// mLevel and mLinkInfo stay as text and are parsed only when NpcFunctionFire runs.
    /// </summary>
    public class NpcFunction 
    {
        public string mKey;
        public string mLevel;
        public string mLinkInfo;
    }

    public List<NpcFunction> mNpcFunction = new List<NpcFunction>();

    public void Init()
    {
        Clear();
        Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEEnterPetHouse, OnEnterPetHouse);
        Singleton<ConfigLoaderManager>.instance.AddLoadConfigFunction(EConfigID.eCNpcFun, "npc_function", Load, null);
    }

    public void Free()
    {
        Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GEEnterPetHouse, OnEnterPetHouse);
    }

    public void OnEnterPetHouse(ClientEvent eve)
    {
        CharSummary pChar = Singleton<GameClient>.instance.GetSelectChar();
        if (pChar == null)
            return;

        uint unRoleID = pChar.RoleID;
        MsgMagicWeapon.SendEnterPetHouse(unRoleID);
    }

    public void Clear()
    {
        mNpcFunction.Clear();
        currentNpcFunction = null;
    }

    private void Load(string fileStr)
    {
        // The deserialized list replaces the old one rather than being merged into it.
        mNpcFunction = GenericXmlSerializer.ReadFromXmlString<List<NpcFunction>>(fileStr);
    }

    private NpcFunction currentNpcFunction = null;
    public NpcFunction GetCurrentNpcFunction()
    {
        return currentNpcFunction;
    }

    public NpcFunction GetNpcFunctionById(string key)
    {
        for (int i = 0, max = mNpcFunction.Count; i < max; i++)
        {
            if (mNpcFunction[i].mKey == key)
            {
                return mNpcFunction[i];
            }
        }
        return null;
    }

    public void NpcFuncEvent(string linkInfo)
    {
        if (string.IsNullOrEmpty(linkInfo))
            return;

        //枚举ID + 参数
        strs = linkInfo.Split(':');
        if (strs != null
         && strs.Length >= 1)
        {
            int id = 0;
            if (!int.TryParse(strs[0], out id))
                return;

            // Link text has the form id:param,param. Example: "12:a,b" adds event 12 with
            // parameters "a" and "b". In "12:a:b" only "a" is added, because segments after the
            // second are ignored. A non-numeric id adds nothing.
            ClientEvent eve = Singleton<ClientEventManager>.instance.AddEvent((GameEventID)id);
            if (strs.Length >= 2)
            {
                string[] arry = strs[1].Split(',');
                if (arry != null)
                {
                    for (int i = 0; i < arry.Length; i++)
                    {
                        eve.AddParameter(arry[i]);
                    }
                }
            }
        }
    }

    public void NpcFunctionFire(string key)
    {
        // The current function is set before any check. GetCurrentNpcFunction therefore returns
        // the last requested entry even when a later check stops it, and null for an unknown key.
        currentNpcFunction = GetNpcFunctionById(key);
        if (currentNpcFunction == null)
            return;

        UserEntity user = Singleton<EntityManager>.instance.GetUserEntity();
        if (user == null)
            return;

        string levelStr = currentNpcFunction.mLevel;
        if (levelStr == null)
            return;

        int level = 0;
        if (!int.TryParse(levelStr, out level))
            return;

        // An equal level passes: with mLevel "30", a level-30 player fires the link and a level-29
        // player gets the FUNCTION_ISOPEN message.
        if (user.GetLevelValue() < level)
        {
            Singleton<MessageCodeMgr>.instance.ShowMessage("FUNCTION_ISOPEN");
            return;
        }

        string linkInfo = currentNpcFunction.mLinkInfo;
        if (linkInfo == null)
            return;

        NpcFuncEvent(linkInfo);
    }
}
