/*
 * Turns an incoming horn chat message into one rich-text line for the horn panel. Only the latest
 * message is kept, and PopNextNotice returns the same string on every call until the next push
 * replaces it. Messages from blacklisted senders are dropped. Invalid words are masked and
 * expressions are converted. The text is then wrapped with the sender link, camp tag and icons.
 * Finally the panel is shown if it is hidden, and GEHornInfoChange is raised so that an open panel
 * refreshes.
 */
using T3GameClient;
using GalsaTix;
using UnityEngine;

/// <summary>
/// 喇叭公告管理
/// </summary>
internal class HornInfomationManager : Singleton<HornInfomationManager>
{
    string mContent = string.Empty;
    public HornInfomationManager()
    {
    }


    public ZentaRix.PBChatContent mChatContent
    {
        get;
        private set;
    }

    public void PushNotice(ZentaRix.PBChatContent chatContent)
    {
        if (chatContent == null)
        {
            return;
        }

        if (Singleton<FriendManager>.GetInstance().IsInBlackList(chatContent.sender_id))
            return;


        // The sender is stored before the text is checked; if the text turns out empty, the method
        // returns with mChatContent replaced and mContent empty, without showing the panel.
        mChatContent = chatContent;

        mContent = Singleton<StrMgrEx>.GetInstance().GetStr(chatContent.chat_content);
        if (string.IsNullOrEmpty(mContent))
        {
            return;
        }

        // The word list holds one entry per CRLF-separated line, and removing empty entries keeps
        // an empty string out of Contains and Replace.
        string[] invalidWordsArr = Singleton<ChatManager>.GetInstance().mInvalidWords.Trim().Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        for (uint i = 0; i < invalidWordsArr.Length; i++)
        {
            if (mContent.Contains(invalidWordsArr[i]))
                mContent = mContent.Replace(invalidWordsArr[i], Singleton<ChatManager>.GetInstance().replaceStr);
        }

        // Expression codes are converted after masking, so the masking runs on the raw text.
        Singleton<ExpressionManager>.GetInstance().PhraseExpressions(ref mContent);

        // Arguments 0 to 7 are: sender id, sender name twice, camp number, camp name, colon text,
        // filtered content and the horn icon.
        mContent = string.Format(
            "<S=ChnCommon><E=29,{0},{1}>{2}</E><I=1,24,24>#ui_icon_1:lingxing</I><S=Camp{3}>{4}</S> {5} {6} {7}</S>\n",
            chatContent.sender_id,
            chatContent.sender_name,
            chatContent.sender_name,
            chatContent.camp_type,
            StringManagerParser.instance().GetStaticStringVal("SSCamp" + chatContent.camp_type),
            StringManagerParser.instance().GetStaticStringVal("Colon"),
            mContent,
        "<I=1,34,34>#ui_icon_1:horn</I>");

        //pop notice
        if (!GameUIManager.instance.IsPanelVisible("horn_information_panel"))
        {
            //show horn_information_panel
            GameUIManager.instance.ShowWindow("horn_information_panel");
        }

        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEHornInfoChange);
    }

    public string PopNextNotice()
    {
        return mContent;
    }

    public void GetHeadIcon(ref string headAtlas, ref string headIcon)
    {
        // With no stored message, the ref arguments are left as the caller passed them.
        if (mChatContent == null)
            return;

        Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(mChatContent.gender, mChatContent.role, ref headAtlas, ref headIcon);
    }
}
