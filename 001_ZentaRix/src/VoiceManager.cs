/*
 * Drives voice chat. It records a clip, turns the finished recording into chat strings, and hands
 * them to a registered sender once the upload reply arrives. It also plays received clips and
 * raises start and end events around playback. The public calls pass their work to a VoiceState
 * object, while the private on-prefixed handlers each take a colon-separated message string.
 * onRecordFinish builds the outgoing strings that onUploadFinish later sends. SwitchAudio is
 * called with false when recording or playback starts and with true from the finish and error
 * handlers, with a separate key for recording and for playback.
 */
using System;
using UnityEngine;
using T3GameClient;
using Common;

class VoiceManager : MonoBehaviour
{
    protected static VoiceManager mInst;
    /// <summary>
    /// Lazily creates the single instance on a new GameObject that is kept across scene loads.
    /// AddComponent runs Awake at once, so mVoiceState exists before the instance is returned.
    /// </summary>
    public static VoiceManager instance
    {
        get
        {
            if (null == mInst)
            {
                GameObject go = new GameObject("VoiceManager");
                GameObject.DontDestroyOnLoad(go);
                mInst = go.AddComponent<VoiceManager>();
            }

            return mInst;
        }
    }

    private const string VOICE_PLAY_KEY = "voicemgr_play";
    private const string VOICE_RECORD_KEY = "voicemgr_record";

    /// <summary>
    /// Send format "Voice$$:seconds:text:url", from the arguments seconds, url, text. When formatted
    /// with five arguments, the extra two are ignored.
    /// </summary>
    public static string mSendVoiceEvent = "Voice$$:{0}:{2}:{1}";//时间：文本：语音ID
    /// <summary>
    /// The private chat format, filled in onRecordFinish with duration, url, text, "5" and "1". A
    /// literal double quote follows the duration, ahead of the E=360 element.
    /// </summary>
    public static string mPrivateVoiceEvent = "{0}\"<E=360,{1},{2},{3},{4}></E>";//时间：语音ID：文本
    /// <summary>
    /// The two playback formats differ only by the space inside the send version's element. Both
    /// take length, voice ID, record text, playing time and user voice.
    /// </summary>
    public static string mPlayPrivateString = "{0}\"<E=361,{1},{2},{3},{4}></E>";//显示语音的动画
    public static string mPlaySendString = "{0}\"<E=361,{1},{2},{3},{4}> </E>";//显示语音的动画

    private VoiceState mVoiceState;
    private string mPlayingVoiceId = string.Empty;
    private string mPlayingVoiceTime = string.Empty;
    private string mUserVoice = string.Empty;
    private string mRecordText = string.Empty;
    

    //当前正在播放中
    public bool mIsVoicePlaying;

    private bool mIsVoiceRecording = false;

    /// <summary>
    /// Set by SetVoiceCfg and cleared by Reset, so VoiceState is initialized at most once between
    /// resets.
    /// </summary>
    private bool mIsInited = false;

    /// <summary>
    /// Holds Time.time from when recording started, which onRecordFinish subtracts to get the clip
    /// length.
    /// </summary>
    private float duringTime = 0;

    public delegate void PlayRecordEvent(string recordId, string time);
    public delegate void PlayRecordEventEnd(string recordId, string time);
    public delegate void SendMessage(string privateText, string sendText);

    private PlayRecordEvent mPlayRecordEvent;
    private PlayRecordEventEnd mPlayRecordEventEnd;
    /// <summary>
    /// Set by SetMessageDlg and cleared after one call in onUploadFinish, so each registration
    /// sends at most one recording.
    /// </summary>
    private SendMessage mOnSendMessage = null;
    /// <summary>
    /// Built by onRecordFinish and read by onUploadFinish, so this field and mPrivateText hold the
    /// most recently finished recording.
    /// </summary>
    private string mSendText = null;
    private string mPrivateText = null;

    void Awake()
    {
        mVoiceState = new VoiceState();
    }

    public void SetRecordEvent(PlayRecordEvent playFun, PlayRecordEventEnd endFun)
    {
        mPlayRecordEvent = playFun;
        mPlayRecordEventEnd = endFun;
    }

    public void SetMessageDlg(SendMessage fun)
    {
        mOnSendMessage = fun;
    }

    public void Reset()
    {
        mIsInited = false;
    }

    /// <summary>
    /// Marks itself initialized before checking for a selected character. A call made with no
    /// character selected therefore still blocks later calls until Reset.
    /// </summary>
    public void SetVoiceCfg()
    {
        if (mIsInited)
        {
            return;
        }
        mIsInited = true;

        CharSummary charSummary = GameClient.GetInstance().GetSelectChar();

        if (charSummary != null)        
        {
            string upUrl = UserCommentManger.GetInstance().GetUrl(UserCommentManger.ConfigType.VoiceUploadURL);
            string downurl = UserCommentManger.GetInstance().GetUrl(UserCommentManger.ConfigType.VoiceDownloadURL);

            // The first argument matches the name of the GameObject that the instance property
            // creates.
            mVoiceState.VoiceInit("VoiceManager", upUrl, downurl);
        }
    }

    // 获取播放状态字符串
    public string GetPlayStateString(bool play, string voiceId, string length, bool IsPrivate = false)
    {
        // Private chat returns the stored record text whether playing or not. Otherwise, play
        // formats mPlaySendString and not-play formats mSendVoiceEvent. For example, length "4"
        // and ID "v1" give "Voice$$:4:" followed by the record text, ":v1", and the last two
        // arguments go unused.
        string playString = string.Empty;
        if (play)
        {
            // 发送自己的语音内容
            if (!IsPrivate)
            {
                playString = string.Format(mPlaySendString, length, voiceId, mRecordText, mPlayingVoiceTime, mUserVoice);
            }
            else // 私聊语音
            {
                playString = mRecordText;
            }
        }
        else
        {
            // 发送自己的语音内容
            if (!IsPrivate)
            {
                playString = string.Format(mSendVoiceEvent, length, voiceId, mRecordText, mPlayingVoiceTime, mUserVoice);
            }
            else // 私聊语音
            {
                playString = mRecordText;
            }
        }
        return playString;
    }

    // 录音开始
    public void StartRecord(TChatChannel chatChannel, UInt64 entityID = 0)
    {
        // Names the recording from the user ID and server time. It calls onRecordStart directly
        // rather than waiting for a callback, so the send panel opens as soon as recording is
        // requested.
        string accountName = string.Format("sszj_{0}_{1}", LoginManager.GetInstance().UserId, ClientCommon.GetServerCurTime());
        mVoiceState.VoiceStartRecord(accountName);
		onRecordStart("");
    }

    // 录音结束
    public void StopRecord()
    {
        mVoiceState.VoiceStopRecord();
    }

    // 播放录音
    public void PlayVoice(string voiceId)
    {
        mIsVoicePlaying = true;

        try
        {
            AudioManager.GetInstance().SwitchAudio(VOICE_PLAY_KEY, false);
            // 设置播放的ID
            mPlayingVoiceId = voiceId;
            mVoiceState.VoiceStartPlay(mPlayingVoiceId);
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("VoiceManager PlayVoice error = {0}", e.ToString()));
            return;
        }
    }

    // 停止播放录音
    public void StopVoice()
    {
        mVoiceState.VoiceStopPlay();
        mIsVoicePlaying = false;
    }

    //------------------------------------------------------------
    private void onRecordStart(string msg)
    {
        AudioManager.GetInstance().SwitchAudio(VOICE_RECORD_KEY, false);

        mIsVoiceRecording = true;

        duringTime = Time.time;
        GameUIManager.instance.ShowWindow("yuyin_send_panel", true, null, null);
    }


    // 录音结束
    private void onRecordFinish(string msg)
    {
        // Audio, flag and panel are restored before the message is parsed. A message with no
        // colon, or with an empty text part, still ends the recording UI but builds no new
        // strings.
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        Debug.LogError("[voice] onRecordFinish   msg : " + msg);

        AudioManager.GetInstance().SwitchAudio(VOICE_RECORD_KEY, true);

        mIsVoiceRecording = false;

        GameUIManager.instance.CloseWindowToRollback("yuyin_send_panel");

        if (string.IsNullOrEmpty(msg))
        {
            return;
        }

        // Splits at the first colon only, so the URL part may itself contain colons. Index 0 means
        // the text part is empty, and that case is rejected.
        int index = msg.IndexOf(':');
        if (index <= 0)
        {
            return;
        }

        // 获得的语音时间。
        string text = msg.Substring(0, index);
        string url = msg.Substring(index + 1);

        // 发送
        int durationSeconds = Mathf.CeilToInt(Time.time - duringTime);
        // With duration 4, text "hi" and url "u", these give "Voice$$:4:hi:u" and
        // 4"<E=360,u,hi,5,1></E>.
        mSendText = string.Format(mSendVoiceEvent, durationSeconds, url, text);
        mPrivateText = string.Format(mPrivateVoiceEvent,durationSeconds,url,text,"5","1");
    }

    // 录音上传完成
    private void onUploadFinish(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }

        Debug.LogError("[voice] onUploadFinish. msg : " + msg);

        // 返回msg:rescode, recordId (upload) （"0:0"）

        string[] splitValue = msg.Split(new char[] { ':' });
        // Needs at least two colon-separated parts. Both branches below do the same send, so any
        // reply with two parts sends the stored strings, private text first.
        if (splitValue.Length < 2)
        {
            return;
        }

        // 返回结果为正常
        if (splitValue[1] == "0")
        {
            // 设置发送语音内容到聊天界面
            if (mOnSendMessage != null)
            {
                mOnSendMessage(mPrivateText, mSendText);
                mOnSendMessage = null;
            }
        }
        // 返回结果为网速过慢老为上传成功！
        else
        {
            // 设置发送语音内容到聊天界面
            if (mOnSendMessage != null)
            {
                mOnSendMessage(mPrivateText, mSendText);
                mOnSendMessage = null;
            }
        }
    }

    // 录音播放开始
    private void onPlayerStart(string msg)
    {
        if (mPlayRecordEvent != null)
            mPlayRecordEvent(mPlayingVoiceId, mPlayingVoiceTime);
        AudioManager.GetInstance().SwitchAudio(VOICE_PLAY_KEY, false);
    }

    // 录音播放结束
    private void onPlayerFinish(string msg)
    {
        ChatManager.GetInstance().Remove();
        mIsVoicePlaying = false;
        if (mPlayRecordEventEnd != null)
            mPlayRecordEventEnd(mPlayingVoiceId, mPlayingVoiceTime);
        // Pairs with the false call made for the play key when playback starts.
        AudioManager.GetInstance().SwitchAudio(VOICE_PLAY_KEY, true);
    }

    // 录音播放状态改变
    private void onPlayerStatus(string msg)
    {
        // Expects "voiceId:code". A code other than "0" is logged as a failed download and leaves
        // state as it was. "0" stores the ID and raises the play event the same way onPlayerStart
        // does.
        string[] splitData = msg.Split(new char[] { ':' });
        if (splitData.Length < 2)
        {
            return;
        }

        if (splitData[1] != "0")
        {
            ClientCommon.Log(" download voice failed !!!!!!!! ");
            return;
        }
        mIsVoicePlaying = true;
        mPlayingVoiceId = splitData[0];
        if (mPlayRecordEvent != null)
            mPlayRecordEvent(mPlayingVoiceId, mPlayingVoiceTime);
        AudioManager.GetInstance().SwitchAudio(VOICE_PLAY_KEY, false);
    }

    // 录音出错
    private void onRecordError(string msg)
    {
        // Closes the send panel and calls SwitchAudio with true for the record key. No strings are
        // built and nothing is sent.
        GameUIManager.instance.CloseWindowToRollback("yuyin_send_panel");

        AudioManager.GetInstance().SwitchAudio(VOICE_RECORD_KEY, true);
        
        Debug.LogError("[voice] on record error : " + msg);
    }
}
