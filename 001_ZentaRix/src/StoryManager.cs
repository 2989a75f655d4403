/*
 * Plays keyed dialogue stories. OnStoryBegin picks a story by key, sends the hero toward a nearby
 * NPC and sets mIsPlayingStory. GetDialog then hands out that story's dialogs one at a time, and
 * StoryEnd clears the flag, reactivates the main interface and sends the story-end message. When
 * no hero entity exists yet, the begin event is posted again with a time lapse of 1 and the same
 * key, so the start is attempted again later. Load fills the story list from JSON.
 */
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using Common;

class CDialog
{
    public string mSpeaker = string.Empty;
    public string mContent = string.Empty;
}

class CStory
{
    public string mKey = string.Empty;
    public List<CDialog> mDialogs = new List<CDialog>();

    public void Clear()
    {
        mDialogs.Clear();
    }
}

class StoryManager:Singleton<StoryManager>
{
    public bool mIsPlayingStory = false;
    CStory mPerformingStory = null;
    int mDialogIndex = 0;

    List<CStory> mStories = new List<CStory>();

    public void Init()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.StoryBegin, OnStoryBegin);

        Clear();
    }

    public void Free()
    {
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.StoryBegin, OnStoryBegin);

        Clear();
    }

    /// <summary>
    /// Empties each story's dialogs before dropping the list and resets playback, so GetDialog
    /// returns null afterwards.
    /// </summary>
    void Clear()
    {
        for (int i = 0; i < mStories.Count; i++)
        {
            mStories[i].Clear();
        }
        mStories.Clear();
        mIsPlayingStory = false;
        mPerformingStory = null;
        mDialogIndex = 0;
    }

    void Load(byte[] bytes)
    {
        if (bytes == null)
        {
            return;
        }

        string content = System.Text.Encoding.UTF8.GetString(bytes);
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        // The whole list is replaced by what the JSON mapper returns.
        mStories = LitJson.JsonMapper.ToObject<List<CStory>>(content);
    }

    void OnStoryBegin(ClientEvent eve)
    {
        string key = string.Empty;
        eve.GetParameterString(ref key, 0);

        UserEntity hero = EntityManager.GetInstance().GetUserEntity();
        if (hero == null)
        {
            // The new event carries the same key as parameter 0, which OnStoryBegin reads again
            // when it fires.
            ClientEvent clientEvt = ClientEventManager.GetInstance().AddEvent(GameEventID.StoryBegin);
            if (clientEvt != null)
            {
                clientEvt.SetID(GameEventID.StoryBegin);
                clientEvt.SetTimeLapse(1);
                clientEvt.AddParameter(key); 
            }
            return;
        }

        mPerformingStory = GetStoryById(key);
        if (mPerformingStory == null)
        {
            return;
        }

        AIController.GetInstance().MoveToNearNpc();
        mIsPlayingStory = true;
        mDialogIndex = 0;
    }

    void OnTeleport(ClientEvent eve)
    {
        StoryEnd();
    }

    /// <summary>
    /// Returns the first story whose key matches exactly, or null.
    /// </summary>
    CStory GetStoryById(string key)
    {
        for (int i = 0; i < mStories.Count; i++)
        {
            if (mStories[i].mKey == key)
            {
                return mStories[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the dialog at mDialogIndex and then advances the index. Example: with 3 dialogs,
    /// successive calls return items 0, 1 and 2, then null once the index equals 3. It also returns
    /// null when no story is set.
    /// </summary>
    public CDialog GetDialog()
    {
        if (mPerformingStory == null || mPerformingStory.mDialogs.Count == mDialogIndex)
        {
            return null;
        }
        return mPerformingStory.mDialogs[mDialogIndex++];
    }

    public void StoryEnd()
    {
        mIsPlayingStory = false;
        CUIMainWindowPanel mainWin = GameUIManager.instance.GetWindow("main_interface_panel") as CUIMainWindowPanel;
        if (mainWin != null)
        {
            mainWin.gameObject.SetActive(true);
        }
        LorvoNor.MsgBotChat.sendStoryEnd();
        // mPerformingStory is not reset here, so this check sees the story that just ended; only
        // the story keyed "1" sends "yaogan" to the guide manager.
        if (mPerformingStory != null && mPerformingStory.mKey == "1")
        {
            CGuideManager.GetInstance().OnReceivedGuideStr("yaogan");
        }
    }
}
