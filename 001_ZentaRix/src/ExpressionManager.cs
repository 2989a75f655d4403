/*
 * Loads chat emoticon definitions and a phrase table from configuration, and turns emoticon
 * phrases in chat text into inline image markup. Init registers two loader callbacks.
 * LoadFaceConfig parses the emoticon XML text into the FaceIcon list, and Load reads the language
 * bytes into the phrase dictionary. PhraseExpressions and GetExpressionCount scan text against
 * each icon's phrase in list order. GetIconIdFromPhrase builds the markup from the first icon
 * whose phrase matches. All lookups read the shared list, so they see whatever the last config
 * load left in it.
 */
using System.Text;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Common;

// Expression ==> XML
public class FaceIcon
{
    /// <summary>
    /// One emoticon entry filled from a FaceIcon element's attributes. Numeric fields stay 0 when
    /// their attribute is missing or is not an integer, and mPhrases is the literal text that chat
    /// messages are matched against.
    /// </summary>
    public int mId;   
    public string mAtlas;
    public string mIcon;
    public int mWidth;
    public int mHeight;
    public string mPhrases;
}

// @brief : 发表情的管理器
class ExpressionManager : T3GameClient.Singleton<ExpressionManager>
{
    private Dictionary<string, string> mExpressionMap;
    /// <summary>
    /// Filled by Load from the language config bytes. It stays null until that load runs, and each
    /// load replaces the whole dictionary rather than merging into it.
    /// </summary>
    private Dictionary<string, string> mPhraseMap;

    // 【聊天助字符串对应图片地址】
    private StringBuilderEx mStrBuilder = new StringBuilderEx(32);

    //图片列表
    private List<FaceIcon> mFaceIconList = new List<FaceIcon>();

    //--------------------------------------------------------------
    //构造函数
    public ExpressionManager()
    {
        
    }

    /// <summary>
    /// Clears first so a repeated init starts empty. It then registers Load for the phrase language
    /// file and LoadFaceConfig for the emoticon XML, passing Clear as the last argument of the
    /// config registration.
    /// </summary>
    public void Init()
    {
        Clear();

        T3GameClient.ConfigLoaderManager.GetInstance().AddLoadLangFunction(Common.ELangConfigID.eLCExpression, "default_phrases", Load, null);
        T3GameClient.ConfigLoaderManager.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCExpression, "new_expression", LoadFaceConfig, Clear);
    }

    public void Clear()
    {
        if (mExpressionMap != null)
        {
            mExpressionMap.Clear();
        }

        if (mPhraseMap != null)
        {
            mPhraseMap.Clear();
        }

        if (mFaceIconList != null)
        {
            mFaceIconList.Clear();
        }
    }

    /// <summary>
    /// Rebuilds the icon list from XML text. Every element named FaceIcon becomes one entry, even
    /// one with no attributes. A failed integer conversion is logged and leaves that field at 0,
    /// while the rest of the element is still read.
    /// </summary>
    private void LoadFaceConfig(string expression)
    {
        if(mFaceIconList != null)
        {
            mFaceIconList.Clear();
        }

        XmlReader xReader = XmlReader.Create(new StringReader(expression));
        if (xReader == null)
        {
            return;
        }

        while (xReader.Read())
        {
            if (xReader.MoveToContent() == XmlNodeType.Element && xReader.Name == "FaceIcon")
            {
                FaceIcon faceInfo = new FaceIcon();
                if (xReader.HasAttributes)
                {
                    if (xReader.GetAttribute("ID") != null)
                    {
                        try
                        {
                            faceInfo.mId = System.Convert.ToInt32(xReader.GetAttribute("ID"));
                        }
                        catch (System.Exception ex)
                        {
                            DebugLog.LogException(ex.Message.ToString());
                        }
                    }
                    if (xReader.GetAttribute("Atlas") != null)
                    {
                        faceInfo.mAtlas = xReader.GetAttribute("Atlas");
                    }
                    if (xReader.GetAttribute("Icon") != null)
                    {
                        faceInfo.mIcon = xReader.GetAttribute("Icon");
                    }
                    if (xReader.GetAttribute("Height") != null)
                    {
                        try
                        {
                            faceInfo.mHeight = System.Convert.ToInt32(xReader.GetAttribute("Height"));
                        }
                        catch (System.Exception ex)
                        {
                            DebugLog.LogException(ex.Message.ToString());
                        }
                    }
                    if (xReader.GetAttribute("Width") != null)
                    {
                        try
                        {
                            faceInfo.mWidth = System.Convert.ToInt32(xReader.GetAttribute("Width"));
                        }
                        catch (System.Exception ex)
                        {
                            DebugLog.LogException(ex.Message.ToString());
                        }
                    }

                    if (xReader.GetAttribute("Phrases") != null)
                    {
                        faceInfo.mPhrases = xReader.GetAttribute("Phrases");
                    }
                }

                if (faceInfo != null)
                {
                    mFaceIconList.Add(faceInfo);
                }
            }
        }

        xReader.Close();
    }

    private void Load(byte[] phrases)
    {
        ByteReader reader = new ByteReader(phrases);
        if (reader == null) return;

        mPhraseMap = reader.ReadDictionary();
    }

    public List<FaceIcon> GetFaceIconList()
    {
        return mFaceIconList;
    }

    // 【获取sheet里面的文字】
    public string GetPhraseBykey(string key)
    {
        // Throws KeyNotFoundException for a key that is not in the table, and fails before Load
        // has run because the map is still null then.
        return mPhraseMap[key];
    }

    //取到图片表情
    private string GetIconIdFromPhrase(string phrase)
    {
        // Returns the markup for the first icon whose phrase equals the argument exactly. It
        // returns string.Empty when none matches, and null only when the list itself is null.
        if(mFaceIconList == null)
        {
            return null;
        }

        for (int i = 0; i < mFaceIconList.Count; ++i )
        {
            if(mFaceIconList[i] == null)
            {
                continue;
            }

            if(!string.IsNullOrEmpty(mFaceIconList[i].mPhrases) && mFaceIconList[i].mPhrases == phrase)
            {
                // 【形状<I=index,宽高,图集:图片>】
                mStrBuilder.Length = 0;
                // The shared builder is reset first, so each call returns only its own markup. For
                // example, width 24, height 24, atlas A and icon B give "<I=1,24,24>#A:B</I>".
                mStrBuilder.AppendFormat("<I=1,{0},{1}>#{2}:{3}</I>", mFaceIconList[i].mWidth, mFaceIconList[i].mHeight,
                    mFaceIconList[i].mAtlas, mFaceIconList[i].mIcon);

                return mStrBuilder.ToString();
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Rewrites words in place. For each icon in list order whose phrase occurs, every occurrence
    /// is replaced, so later icons are searched in text that earlier icons have already rewritten.
    /// </summary>
    public void PhraseExpressions(ref string words)
    {
        if(mFaceIconList == null)
        {
            return;
        }

        for (int i = 0; i < mFaceIconList.Count; i++)
        {
            if (!string.IsNullOrEmpty(mFaceIconList[i].mPhrases) && words.Contains(mFaceIconList[i].mPhrases))
            {
                // The replacement comes from the first icon with this phrase, so icons that share
                // a phrase all map to the first one's image.
                words = words.Replace(mFaceIconList[i].mPhrases, GetIconIdFromPhrase(mFaceIconList[i].mPhrases));
            }
        }
    }

    /// <summary>
    /// Sums the occurrences counted by GetSameStringCount over every icon whose phrase occurs. Null
    /// or empty text counts 0, and two icons with the same phrase both add their counts.
    /// </summary>
    public int GetExpressionCount(string words)
    {
        if (mFaceIconList == null || string.IsNullOrEmpty(words))
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < mFaceIconList.Count; i++)
        {
            if (!string.IsNullOrEmpty(mFaceIconList[i].mPhrases) && words.Contains(mFaceIconList[i].mPhrases))
            {
                int matchCount = 0;
                GetSameStringCount(words, mFaceIconList[i].mPhrases, 0, ref matchCount);

                count += matchCount;
            }
        }
        return count;
    }

    /// <summary>
    /// Counts occurrences of findStr from index onward, recursing once per match. After each match
    /// the search restarts 3 characters past the match start, whatever the length of findStr.
    /// </summary>
    private void GetSameStringCount(string words, string findStr, int index, ref int count)
    {
        if (string.IsNullOrEmpty(words) || string.IsNullOrEmpty(findStr))
        {
            return;
        }
        // IndexOf throws when the start index is past the string length, which index + 3 can reach
        // after a match near the end, so the recursion stops here first.
        if (index > words.Length)
        {
            return;
        }
        index = words.IndexOf(findStr, index);
        if (index == -1)
        {
            return;
        }
        else
        {
            // For "abcabc" and "abc": a match at 0 moves index to 3 with count 1, and a match at 3
            // moves it to 6 with count 2. IndexOf from 6 then returns -1, which leaves the count
            // at 2.
            index += 3;
            count++;
            GetSameStringCount(words, findStr, index, ref count);
        }
    }
}
