/*
 * Loads the VIP reward icon configuration and answers lookups from it. Init registers the XML
 * parser and Clear with the config loader under the "vip_reward_conf" name, so the table fills
 * only after Init has run and the loader has supplied the text. Each Vip element becomes one
 * RewardIconInfo, keyed by its Level text. GetSpriteInfo is a separate helper that splits a
 * colon-separated sprite description into its parts.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;

namespace T3GameClient
{
    public class RewardIconInfo
    {
        public string TianMenIconStr;
        public string BaiCaoIconStr;
        public string MiaoYinIconStr;
        public string LingYunIconStr;
        public string DefaultIconStr;
    }

    public class VipRewardManager : Singleton<VipRewardManager>
    {
        /// <summary>
        /// Keyed by the raw Level attribute text. A Vip element without Level is stored under
        /// string.Empty.
        /// </summary>
        Dictionary<string, RewardIconInfo> mRewardDict= new Dictionary<string, RewardIconInfo>();
        
        /// <summary>
        /// Returns null for an unknown key. The key must not be null, because ContainsKey throws on
        /// a null key.
        /// </summary>
        public RewardIconInfo GetRewardIconInfo(string key)
        {         
            if (mRewardDict == null)
                return null;
            if (!mRewardDict.ContainsKey(key))
                return null;
            return mRewardDict[key];
        }

        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCVipReward, "vip_reward_conf", LoadRewardIconConfig, Clear);
        }

        public void Clear()
        {
            if (mRewardDict != null)
            {
                mRewardDict.Clear();
            }
        }

        void LoadRewardIconConfig(string xmlText)
        {
            if (mRewardDict == null)
                return;
            // Clearing first makes a reload replace the old table instead of merging into it.
            mRewardDict.Clear();
            XmlReader xr = XmlReader.Create(new StringReader(xmlText));
            if (xr == null)
                return;
            while (xr.Read())
            {
                // MoveToContent skips whitespace and comments, so only Vip elements that carry
                // attributes are parsed.
                if (xr.MoveToContent() == XmlNodeType.Element && xr.Name == "Vip" && xr.HasAttributes)
                {
                    RewardIconInfo rewardIcon = new RewardIconInfo();
                    string ModelStr = string.Empty;

                    if (xr.GetAttribute("Level") != null)
                    {
                        ModelStr = xr.GetAttribute("Level");
                    }
                    
                    if (xr.GetAttribute("RoleIcon") != null)
                    {
                        string TempStr=xr.GetAttribute("RoleIcon");
                        // Pieces are assigned by position. For example, "a,b,c" fills the first
                        // three fields and leaves LingYunIconStr null, and any piece after the
                        // fourth is ignored.
                        string[] TempStrs = TempStr.Split(',');
                        if (TempStrs.Length >= 1)
                        {
                            rewardIcon.TianMenIconStr = TempStrs[0];
                        }
                        if (TempStrs.Length >= 2)
                        {
                            rewardIcon.BaiCaoIconStr = TempStrs[1];
                        }
                        if (TempStrs.Length >= 3)
                        {
                            rewardIcon.MiaoYinIconStr = TempStrs[2];
                        }
                        if (TempStrs.Length >= 4)
                        {
                            rewardIcon.LingYunIconStr = TempStrs[3];
                        }      
                    }
                    if (xr.GetAttribute("defaultIcon") != null)
                    {
                        rewardIcon.DefaultIconStr = xr.GetAttribute("defaultIcon");
                    }

                    // When Level values repeat, the first element is kept and later ones are
                    // dropped.
                    if (!mRewardDict.ContainsKey(ModelStr))
                    {
                        mRewardDict.Add(ModelStr, rewardIcon);
                    }

               }
            }
            xr.Close();
        }

        /// <summary>
        /// Splits on ':' into atlas, sprite, width and height. For example, "ui:star:64:32" gives
        /// atlas "ui", sprite "star", width 64 and height 32. A null or empty input gives empty
        /// strings and zero sizes, and a non-numeric size stays 0.
        /// </summary>
        public void GetSpriteInfo(ref string atlas, ref string sprite, ref int widthStr, ref int heightStr, string infoStr)
        {
            int width = 0;
            int height = 0;
            string[] strs = !string.IsNullOrEmpty(infoStr) ? infoStr.Split(':') : null;
            atlas = strs != null && strs.Length > 0 ? strs[0] : string.Empty;
            sprite = strs != null && strs.Length > 1 ? strs[1] : string.Empty;
            if (strs != null && strs.Length > 2)
            {
                int.TryParse(strs[2], out width);
            }
            if (strs != null && strs.Length > 3)
            {
                int.TryParse(strs[3], out height);
            }
            widthStr = width;
            heightStr = height;
        }

    }
}
