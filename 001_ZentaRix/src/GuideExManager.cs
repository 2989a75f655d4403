/*
 * Queues guide entries from the "guideEx" language config and runs a display step when game events
 * match them. Init subscribes the event handlers and registers Load and Clear with the config
 * loader, and Free removes the same set and then clears. Load fills mGuideExInfos. getGuideExInfos
 * filters that list by mType and findConfig searches it by mId. Each handler that finds a match
 * appends entries to the static dataQueue and calls showWindow, and consumers take entries oldest
 * first through getCurrentData. The queue, currentInfo, beginTime and isInAutoPlay are static, so
 * every instance shares them and they keep their values until Clear resets them.
 */
using Assets.Scripts.Logic.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using T3GameClient;
using BellaZo;

public class LinkInfo
{
    public string mLinkInfo = string.Empty;

}

/// <summary>
/// One guide entry as read from the XML: mType picks the handler that can queue it, mKey is
/// compared with the event parameter, and mId is what findConfig matches.
/// </summary>
public class GuideExInfo
{
    public string mId;
    public string mAtlas;
    public string mSprite;
    public List<LinkInfo> mLinkList;
    public string mContent;
    public string mShape;
    public string mType;
    public string mKey;
}

class GuideExManager:Singleton<GuideExManager>
{
    /// <summary>
    /// Every loaded entry. Load replaces the whole list, and each lookup checks it for null before
    /// scanning.
    /// </summary>
    public List<GuideExInfo> mGuideExInfos = new List<GuideExInfo>();
    static public GuideExInfo currentInfo = null;
    static public float beginTime = 0;
    static public bool isInAutoPlay = false;
    /// <summary>
    /// Entries waiting to be shown, in arrival order: handlers append and getCurrentData removes
    /// from index 0. Nothing removes duplicates, so an entry matched twice is queued twice.
    /// </summary>
    static public List<GuideExInfo> dataQueue = new List<GuideExInfo>();
    public int mLinkIndex = 0;
    /// <summary>
    /// Seconds of deltaTime added up by OnUpdate since the last clock check.
    /// </summary>
    float timeCount=0;
    public void Init()
    {

        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewFunctionOpen, OnNewFunctionOpen);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOnLevelUp, OnLevelUp);


        // Free picks the event to remove by this same flag. If mSplitSceneLoaded changes between
        // Init and Free, Free removes a different event from the one added here.
        if (HardWareQuality.mSplitSceneLoaded)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd2, OnLoadSceneEnd);
        }
        else
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd);
        }

        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOnLoginGameComplete, OnLoginGameEnd);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOnItemChanged, OnItemChanged);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEStroyGuideInfo, OnStoryGuide);

        // Hands Load and Clear to the config loader for the "guideEx" language config; the loader
        // decides when each is called.
        ConfigLoaderManager.GetInstance().AddLoadLangFunction(ELangConfigID.eLCGuideEx, "guideEx", Load, Clear);
    }
    public void Free()
    {

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewFunctionOpen, OnNewFunctionOpen);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOnLevelUp, OnLevelUp);
        if (HardWareQuality.mSplitSceneLoaded)
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd2, OnLoadSceneEnd);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd); 
        }
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOnLoginGameComplete, OnLoginGameEnd);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEEnergyChanged, OnEnergyChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOnItemChanged, OnItemChanged);
         ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEStroyGuideInfo, OnStoryGuide);
        // Clearing at the end means no queued entries or loaded data carry over into a later Init.
        Clear();
    }
    public void Clear()
    {
        // Resets the shared static state as well as this instance's data, so anything other code
        // queued is discarded too.
        currentInfo = null;
        beginTime = 0;
        isInAutoPlay = false;
        dataQueue.Clear();
        mGuideExInfos.Clear();
        mLinkIndex = 0;
        timeCount = 0;
    }
    void Load(byte[] guideExText)
    {
        if (guideExText == null)
        {
            return;
        }
        string xmlStr = Encoding.UTF8.GetString(guideExText);
        // The deserialized list replaces the old one instead of merging with it. Null input
        // returns earlier and keeps the current list.
        mGuideExInfos = GenericXmlSerializer.ReadFromXmlString<List<GuideExInfo>>(xmlStr);

    }
    /// <summary>
    /// Queues the first entry whose mId equals the event's first string parameter and calls
    /// showWindow; an unknown key queues nothing.
    /// </summary>
    void OnStoryGuide(ClientEvent eve)
    {
        string key = string.Empty;
        eve.GetParameterString(ref key, 0);
        if(findConfig(key))
        {
            showWindow();
        }

    }
    /// <summary>
    /// Reads the first parameter as an item sheet id and queues "GetItem" entries that fit the
    /// item's kind. Example: an equipment item with itemClassValue 4 queues every entry keyed
    /// "ZhuangBei", while a designer item queues "JuanZhou" or "DaoJuJuanZhou" entries depending on
    /// IsPropDesigner. Items with class value below 4, or that are neither kind, return before the
    /// config is read.
    /// </summary>
    void OnItemChanged(ClientEvent eve)
    {
        string id = string.Empty;
        eve.GetParameterString(ref id, 0);
        UInt32 entityId = 0;
        // Ids that are not numeric or that exceed UInt32.MaxValue end here with nothing queued.
        if (!UInt32.TryParse(id, out entityId)) 
        {
            return;
        }
          
        ItemSheet item = SheetManager.GetInstance().GetItemSheet(entityId);

        if (item == null)
        { 
            return; 
        }
        if (item.itemClassValue < 4)
        {
            return;
        }
        if (!isEquip(item) && !isDesign(item))
        {
            return;
        }
        if (isDesign(item) || isEquip(item))
        {
            List<GuideExInfo> guideExInfos = getGuideExInfos("GetItem");
            if (guideExInfos == null)
            {
                return;
            }
            bool mCanShow = false;
            for (int i = 0; i < guideExInfos.Count; i++)
            {
                GuideExInfo info = guideExInfos[i];
                if (info == null || info.mKey == null)
                {
                    continue;
                }
                if (info.mKey.Equals("ZhuangBei") && isEquip(item))
                {
                    dataQueue.Add(info);
                    mCanShow = true;
                }
               
                // IsPropDesigner on the item's sheet name decides which of the two designer keys
                // applies, so a designer item matches entries of only one of them.
                if (info.mKey.Equals("JuanZhou") && isDesign(item) && !ItemCombineListSheet2Manager.GetInstance().IsPropDesigner(item.sheetID.Name))
                {
                    dataQueue.Add(info);
                    mCanShow = true;
                } 
                if (info.mKey.Equals("DaoJuJuanZhou") && isDesign(item) && ItemCombineListSheet2Manager.GetInstance().IsPropDesigner(item.sheetID.Name))
                {
                    dataQueue.Add(info);
                    mCanShow = true;
                }
            }
           
            if (mCanShow)
            {
                showWindow();
            }
        }
    }
    /// <summary>
    /// Queues every "FullErengy" entry, ignoring mKey, and only when the first parameter is exactly
    /// the string "100". Values such as "100.0" or " 100" do not match.
    /// </summary>
    void OnEnergyChanged(ClientEvent eve)
    {
        string value = string.Empty;
        eve.GetParameterString(ref value, 0);

        List<GuideExInfo> guideExInfos = getGuideExInfos("FullErengy");
        // This returns null only when no list is loaded. When nothing matches it returns an empty
        // list, the loop adds nothing and mCanShow stays false.
        if (guideExInfos == null)
        {
            return;
        }
        bool mCanShow = false;
        if (value.Equals("100"))
        {
            for (int i = 0; i < guideExInfos.Count; i++)
            {
                dataQueue.Add(guideExInfos[i]);
               
                mCanShow = true;

            }
         
        }
        if (mCanShow)
        {
            showWindow();
        }
    }
    /// <summary>
    /// Continues only when SignUpManager reports state 2, then queues every "LoginGame" entry in
    /// config order.
    /// </summary>
    void OnLoginGameEnd(ClientEvent eve)
    { 
        if (Singleton<SignUpManager>.GetInstance().GetState() != 2)
        {
            return;
        }
        List<GuideExInfo> guideExInfos = getGuideExInfos("LoginGame");
        if (guideExInfos == null)
        {
            return;
        }
        bool mCanShow = false;
        for (int i = 0; i < guideExInfos.Count; i++)
        {
            dataQueue.Add(guideExInfos[i]);
            mCanShow = true;
        }
        if (mCanShow)
        { 
            showWindow(); 
        }
    }

    /// <summary>
    /// Queues "FullEnergy" entries whose mKey equals the event's first string parameter.
    /// </summary>
    void OnFullEnergy(ClientEvent eve)
    {
        string id = string.Empty;
        eve.GetParameterString(ref id, 0);
        bool mCanShow = false;
        List<GuideExInfo> guideExInfos = null;
         guideExInfos = getGuideExInfos("FullEnergy");
        if (guideExInfos == null)
        {
            return;
        }
        for (int i = 0; i < guideExInfos.Count; i++)
        {
            GuideExInfo info = guideExInfos[i];
            if (info == null || info.mKey == null)
            {
                continue;
            }
            if (info.mKey.Equals(id))
            {
                dataQueue.Add(info);
                mCanShow = true;
            }
        }

        if (mCanShow)
        {
            showWindow();
        }
    }
    /// <summary>
    /// Returns early unless the current map id is 9 and the queue is non-empty; neither check
    /// changes any state.
    /// </summary>
    void OnLoadSceneEnd(ClientEvent eve)
    {
        if (Singleton<GameClient>.GetInstance().getCurrentMapId() != 9)
        {
            return;
        }
        if (!Singleton<GuideExManager>.GetInstance().hasData())
        {
            return;
        }
    }
    void OnNewFunctionOpen(ClientEvent eve)
    {
    }

    /// <summary>
    /// Queues "LevelUp" entries whose comma-separated mKey contains the first parameter. Example:
    /// with mKey "10,20,30" and parameter "20", the key splits into three values, the second one
    /// matches, the entry is queued once and the inner loop stops. The parameter "2" does not match
    /// because each value is compared exactly, and "10, 20" keeps the space in " 20".
    /// </summary>
    public void OnLevelUp(ClientEvent eve)
    {
        if (dataQueue == null)
        {
            return;
        }
        List<GuideExInfo> guideExInfos = null;
        bool mCanShow = false;
        guideExInfos = getGuideExInfos("LevelUp");
        if (guideExInfos == null)
        {
            return;
        }
        string value = string.Empty;
        eve.GetParameterString(ref value, 0);
        for (int i = 0; i < guideExInfos.Count; i++)
        {
            GuideExInfo info = guideExInfos[i];
            if (info == null || info.mKey == null)
            {
                continue;
            }
            string[] values = info.mKey.Split(new char[] { ',' });
            if (values == null)
            {
                return;
            }
            for (int j = 0; j < values.Length; j++)
            {
                if (values[j].Equals(value))
                {
                    dataQueue.Add(info);
                    
                    mCanShow = true;
                    break;
                }
            }

        }
        if (mCanShow)
        {
            showWindow();
        }
    }

    /// <summary>
    /// beginTime is set before the lookup, so it changes even when the key is not found; on success
    /// showWindow sets it again.
    /// </summary>
    public void OnGuideExBegin(ClientEvent eve)
    {
        beginTime = UnityEngine.Time.time;
        string key = string.Empty;
        eve.GetParameterString(ref key, 0);
        if (!findConfig(key))
        {
            return;
        }
        showWindow();
    }
    /// <summary>
    /// Builds a new list, in config order, of entries whose mType equals type exactly and
    /// case-sensitively. Callers can queue items from it without changing mGuideExInfos.
    /// </summary>
    List<GuideExInfo> getGuideExInfos(string type)
    {
        if (mGuideExInfos == null)
        {
            return null;
        }
        List<GuideExInfo> list = new List<GuideExInfo>();
        for (int i = 0; i < mGuideExInfos.Count; i++)
        {
            if (mGuideExInfos[i] == null)
            {
                continue;
            }
            if (mGuideExInfos[i].mType.Equals(type))
            {
                list.Add(mGuideExInfos[i]);
            }
        }
        return list;
    }
    /// <summary>
    /// Takes the oldest entry off the queue and remembers it in currentInfo. On an empty queue it
    /// returns null and leaves currentInfo holding the last entry taken.
    /// </summary>
    public GuideExInfo getCurrentData()
    {
        if (dataQueue == null)
        {
            return null;
        }
        if (dataQueue.Count != 0)
        {
            currentInfo = dataQueue[0];
            // Remove deletes the first equal element, which is the one at index 0, so later
            // duplicates stay queued.
            dataQueue.Remove(dataQueue[0]);
            return currentInfo;
        }

        return null;
    }
    /// <summary>
    /// True when at least one entry is waiting; unlike getCurrentData it leaves the queue
    /// unchanged.
    /// </summary>
    public bool hasData()
    {
        if (dataQueue == null)
        {
            return false;
        }
        if (dataQueue.Count != 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Queues only the first entry whose mId equals key and returns true; later entries with the
    /// same id are never reached.
    /// </summary>
    bool findConfig(string key)
    {
        if (mGuideExInfos == null)
        {
            return false;
        }

        for (int i = 0; i < mGuideExInfos.Count; i++)
        {
            if (mGuideExInfos[i] == null)
            {
                continue;
            }
            if (mGuideExInfos[i].mId.Equals(key))
            {
                dataQueue.Add(mGuideExInfos[i]);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when the current map id appears in the NewbieLand setting list, and false when that
    /// list is null. The loop keeps scanning after a match, which does not change the result.
    /// </summary>
    public bool isInSafeZone()
    {
        bool value = false;
        List<int> mapList = xyjClient.Setting.NewbieLand;
        if (mapList == null)
        {
            return false;
        }
        for (int i = 0, count = mapList.Count; i < count; i++)
        {
            if (mapList[i] == Singleton<GameClient>.GetInstance().getCurrentMapId())
            {
                value=true;
            }
        }
        return value;
    }
    /// <summary>
    /// Records the request time in beginTime and returns early outside the maps isInSafeZone
    /// accepts. Nothing here removes an entry from dataQueue.
    /// </summary>
    public void showWindow()
    {
       beginTime = UnityEngine.Time.time;
       if (!isInSafeZone())
        {
            return;
        }
        
    }
    /// <summary>
    /// Reads the wall clock each time accumulated deltaTime passes one second. At minute 0 and
    /// second 0 it queues the first "Hour" entry whose mKey equals the current hour as text.
    /// Example: at 14:00:00 the hour is 14, so an entry keyed "14" is queued, while "014" would not
    /// match.
    /// </summary>
    public void OnUpdate(float deltaTime)               
    {
        timeCount += deltaTime;
        // The test is strictly greater than 1.0 and any excess is dropped when the counter resets
        // to zero, so clock checks come a little more than a second apart.
        if (timeCount >1.0f)
        {
            DateTime time = System.DateTime.Now;
            int hour = time.Hour;
            int minute = time.Minute;
            int second = time.Second;
            if (minute == 0 && second == 0)
            {
                List<GuideExInfo> guideExInfos = getGuideExInfos("Hour");
                if (guideExInfos == null)
                {
                    return;
                }
                bool mCanShow = false;
                for (int i = 0; i < guideExInfos.Count; i++)
                {
                    if (guideExInfos[i].mKey.Equals(hour.ToString()))
                    {
                        dataQueue.Add(guideExInfos[i]);
                        mCanShow = true;
                        break;

                    }
                }
                if (mCanShow)
                {
                    showWindow();
                }
            }
           timeCount = 0;
        }
    
    }



    /// <summary>
    /// Equipment is any m_ItemType from Clothes through Totem inclusive, so the order of TItemType
    /// members decides which types count.
    /// </summary>
    bool isEquip(ItemSheet item)
    {
        if (item == null)
        {
            return false;
        }
        if (item.m_ItemType >= TItemType.Clothes && item.m_ItemType <= TItemType.Totem)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only the Designer item type counts as a design.
    /// </summary>
    bool isDesign(ItemSheet item)
    {
        if (item == null)
        {
            return false;
        }
        if (item.m_ItemType == TItemType.Designer)
        {
            return true;
        }
        return false;
    }

}
