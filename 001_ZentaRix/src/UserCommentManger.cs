/*
 * Stores per-channel URLs read from an XML config and returns one URL by kind. Init registers
 * LoadUserComment with ConfigLoaderManager, and when that config loads, the XML is deserialized
 * into UserComment, a list of CommentCfg entries. GetUrl looks for the entry whose CHID matches
 * the client's channel from xyjClient.mADIDConfg. If none matches, it falls back to an entry
 * marked "default". It returns an empty string whenever the config, the channel or the requested
 * kind is missing.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;
/// <summary>
/// 玩家用户评论的管理器
/// </summary>
public class UserCommentManger : Singleton<UserCommentManger>
{
    //游戏总配置对象
    public UserComment mUserComment = null;

    public void Init()
    {
        // Only registers the callback under eCUserComment and "UserComment"; mUserComment stays
        // null until ConfigLoaderManager calls LoadUserComment.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCUserComment, "UserComment", LoadUserComment);
    }

    void LoadUserComment(string xmlText)
    {
        // Replaces any previously loaded config on each call. In debug builds the full XML text is
        // logged.
        mUserComment = Assets.Scripts.Logic.Utility.GenericXmlSerializer.ReadFromXmlString<UserComment>(xmlText);
        if (Debug.isDebugBuild)
        {
            ClientCommon.Log("load xml file: " + xmlText);
        }
    }


    //获取相应的评论URL
    public string GetUrl(ConfigType type)
    {

        // Any missing piece gives an empty string rather than null: no channel config, an empty
        // CHID, no loaded config or no list.
        if (xyjClient.mADIDConfg == null)
            return string.Empty;
        if (string.IsNullOrEmpty(xyjClient.mADIDConfg.CHID))
            return string.Empty;
        if (mUserComment == null)
            return string.Empty;
        if (mUserComment.UserCommentList == null)
            return string.Empty;

        CommentCfg cfg = null;
        // An exact CHID match stops the scan at once. An entry marked "default" is kept only as a
        // fallback, and a later default replaces an earlier one. Example: with entries [default,
        // A, B] and client CHID B, cfg becomes default at index 0, A is skipped, and B matches at
        // index 2. With CHID C, default is returned. Null entries are skipped.
        for (int i = 0; i < mUserComment.UserCommentList.Count; i++)
        {
            CommentCfg variable = mUserComment.UserCommentList[i];
            if (variable == null) continue;
            if (variable.CHID == "default") //根据默认的配置去初始化
                cfg = variable;
            if (variable.CHID == xyjClient.mADIDConfg.CHID) //根据CHID获取对应的连接
            {
                cfg = variable;
                break;
            }
        }
        // With no matching or default entry, cfg is null and the method returns empty.
        // ConfigType.Default has no case, so it also always returns empty.
        if (cfg != null)
            switch (type)
            {
                case ConfigType.GMURL:
                    return cfg.GMUrl;
                case ConfigType.PayURL:
                    return cfg.PayUrl;
                case ConfigType.InviteURL:
                    return cfg.InviteUrl;
                case ConfigType.ActivationCodeURL:
                    return cfg.ActivationCodeUrl;
                case ConfigType.VoiceUploadURL:
                    return cfg.VoiceUploadUrl;
                case ConfigType.VoiceDownloadURL:
                    return cfg.VoiceDownloadUrl;
                case ConfigType.SDKURl:
                    return cfg.SDKUrl;
                case ConfigType.FBInviteNumURL:
                    return cfg.FBInviteNumUrl;
                case ConfigType.CommentURL:
                    return cfg.Url;
                case ConfigType.KaKaoEmoticonURL:
                    return cfg.KaKaoEmoticonUrl;
                default:
                    break;
            }
        return string.Empty;
    }

    /// <summary>
    /// The enum values map to CommentCfg fields only through the switch in GetUrl, so a new value
    /// needs a matching case there or GetUrl returns empty for it.
    /// </summary>
    public enum ConfigType
    {
        Default,                //默认的评论连接
        GMURL,                  //去Q&A的链接
        PayURL,                 //主动充值的链接
        InviteURL,              //玩家邀请的地址
        ActivationCodeURL,      //兑换码的链接
        VoiceUploadURL,         //语音上传的链接
        SDKURl,                 //SDK的csApi地址
        VoiceDownloadURL,       //语音下载的链接
        FBInviteNumURL,         //FB读取邀请数量的链接
        CommentURL,             //用户评论的链接
        KaKaoEmoticonURL,       //Kakao的表情包加载连接
    }
    /// <summary>
    /// 游戏总配置对象
    /// </summary>
    public class UserComment
    {
        //各个地方的配置集合
        public List<CommentCfg> UserCommentList;
    }

    /// <summary>
    /// Every field starts as string.Empty, so an element missing from the XML gives an empty URL
    /// rather than null.
    /// </summary>
    public class CommentCfg
    {
        //CHannelID 渠道号
        public string CHID = string.Empty;
        //用户评论的Url
        public string Url = string.Empty;
        //去Q&A的连接
        public string GMUrl = string.Empty;
        //主动充值的连接
        public string PayUrl = string.Empty;
        //邀请地址
        public string InviteUrl = string.Empty;
        //兑换码的链接
        public string ActivationCodeUrl = string.Empty;
        //语音上传的链接
        public string VoiceUploadUrl = string.Empty;
        //语音下载的链接
        public string VoiceDownloadUrl = string.Empty;
        //SDK的csApi链接
        public string SDKUrl = string.Empty;
        //FB的读取邀请数量的链接
        public string FBInviteNumUrl = string.Empty;
        //KaKao获取表情的连接
        public string KaKaoEmoticonUrl = string.Empty;
    }

}
