/*
 * Loads loading-screen tips from an XML document and picks a tip list by player level.
 * ParseLoadingTipsString, registered by Init, decodes the bytes, loads the document and runs
 * getAllTips. getAllTips adds the general section first, then one section per level element, to
 * mAllTipsList. Each section is a TipsCacheManager holding a level range and its tip strings, with
 * -1..-1 marking the general section. getTipsList asks, with equal odds, for the general section
 * or the user's level, and getTipSetion returns the first section whose range contains that level.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using T3GameClient;
using Common;

namespace T3TipsManager
{
    /// <summary>
    /// getTipSetion hands out tempTipsList itself, not a copy, so a caller that changes the list
    /// changes this section.
    /// </summary>
    public class TipsCacheManager
    {
        /// <summary>
        /// 最小等级,最大等级
        /// </summary>
        public int mlvmin;
        public int mlvmax;

        /// <summary>
        /// 等级小技巧缓存列表,存放单独一个等级段的技巧
        /// </summary>
        public List<string> tempTipsList;
        
        /// <summary>
        /// 无效的等级数值
        /// </summary>
        private const int InvailedLevel = -1;

        /// <summary>
        /// 技巧缓存列表类的构造函数
        /// </summary>
        public TipsCacheManager()
        {
            
        }

        /// <summary>
        /// 清空等级技巧list
        /// </summary>
        public void Clear()
        {
            // Resets the range to -1..-1, the range getTipSetion matches when it is asked for
            // level -1.
            mlvmin = InvailedLevel;
            mlvmax = InvailedLevel;
           
            tempTipsList.Clear();
        }
        
    }

    /// <summary>
    /// 获取技巧的单件类
    /// </summary>
    class TipsManager
    {
        /// <summary>
        /// 随机数控制枚举
        /// </summary>
        enum RandomNum
        { 
            /// <summary>
            /// 通用技巧
            /// </summary>
            gen_section = 0,  

            /// <summary>
            /// 等级管理
            /// </summary>
            rank_section = 1,
        }
        
        /// <summary>
        /// -1 is both the general section's range and the level passed when general tips are
        /// wanted. Level ranges read from XML hold digits only, so they never contain -1.
        /// </summary>
        private const int InvaildLevel = -1;

        /// <summary>
        /// xml文档类
        /// </summary>
        private XmlDocument xmlDoc = new XmlDocument();

        /// <summary>
        /// tip总的缓存列表
        /// </summary>
        public List<TipsCacheManager> mAllTipsList = new List<TipsCacheManager>();

        /// <summary>
        /// 保存加载的字符串
        /// </summary>
        private string tipsStrStream = string.Empty;
        
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public TipsManager()
        {
           
        }

        /// <summary>
        /// Created lazily on the first getInstance call and shared after that.
        /// </summary>
        private static TipsManager _Instance = null;
        /// <summary>
        /// 获取TipsManager的实例
        /// </summary>
        /// <returns>TipsManager实例</returns>
        public static TipsManager getInstance()
        {
            if (_Instance == null)
            {
                _Instance = new TipsManager();
            }
            
            return _Instance;
        }

       
        public void Init()
        {           
            // Unlike StringManagerParser.Init, no clear callback is passed here.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCLoadingTips, "LoadingTips_string", ParseLoadingTipsString, null);            
        }

        /// <summary>
        /// 等级技巧
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public List <string> getTipSetion(int level)
        {
            // Scans the sections in list order and returns the first whose lv_min..lv_max contains
            // level, e.g. level 12 matches a 10..19 section. Returns null when no range contains
            // the level, such as a level above every range.
            List<string> TipsResult = null;
            
            if (mAllTipsList == null)
                return null;

            for (int i = 0; i < mAllTipsList.Count; i++)
            {
                if (mAllTipsList[i] == null)
                {
                    continue;
                }

                if (mAllTipsList[i].mlvmin <= level && level <= mAllTipsList[i].mlvmax)
                {
                    return mAllTipsList[i].tempTipsList;
                }
            }
            return TipsResult;

        }

        /// <summary>
        /// 获取技巧列表
        /// </summary>
        /// <returns>技巧字符串列表</returns>
        public List<string> getTipsList()
        {
            int randowindex = InvaildLevel;
            List<string> tipsResult = null;
            
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();

            //50%通用小技巧，50%等级小技巧
            int ind = UnityEngine.Random.Range(0, 2);
            if (ind == (int)RandomNum.gen_section)
            {
                randowindex = InvaildLevel;
            }
            // Random.Range(0, 2) with int arguments yields 0 or 1. With 1, a missing user entity
            // falls back to the general section, and a user level outside every range makes the
            // result null.
            if (ind == (int)RandomNum.rank_section)
            {
                if (user == null)
                {
                    randowindex = InvaildLevel;
                }
                else
                {
                    randowindex = user.GetLevelValue();
                }
            }

            tipsResult = getTipSetion(randowindex);

            return tipsResult;
        }




        /// <summary>
        /// 解析loadingTips.xml,获取所有级TIPS
        /// </summary>
        public void getAllLevelTip()
        {
            int lvmin;
            int lvmax;
            string lvStr = null;
            bool lvNotOnly = true;
            
            if (xmlDoc == null)
            {
                return;
            }

            //通过级的小技巧
            XmlNodeList xmllevelNodeLst = (XmlNodeList)xmlDoc.SelectNodes("tips/level");
            if (xmllevelNodeLst == null)
            {
                return;
            }

            for (int i = 0; i < xmllevelNodeLst.Count; i++)
            {
                XmlElement xmllevel = (XmlElement)xmllevelNodeLst.Item(i);
                if (xmllevel == null)
                {
                    continue;
                }

                lvStr = xmllevel.GetAttribute("lv_min").ToString();
               
                // lv_min and lv_max must be digits only, so a value such as "-5" or "1.5" makes
                // this level element be skipped.
                for (int j = 0; j < lvStr.Length; j++)
                {
                    if (!char.IsDigit(lvStr, j))
                    {
                        lvNotOnly = false;
                        break;

                    }
                }

                if (lvStr == null || lvNotOnly == false)
                {
                    continue;
                }
                // GetAttribute returns an empty string for a missing attribute, which passes the
                // digit loop. Convert.ToInt32 then throws FormatException, and
                // ParseLoadingTipsString catches it, ending the parse.
                lvmin = Convert.ToInt32(lvStr);
              
                lvStr = xmllevel.GetAttribute("lv_max").ToString();
                for (int j = 0; j < lvStr.Length; j++)
                {
                    if (!char.IsDigit(lvStr, j))
                    {
                        lvNotOnly = false;
                        break;

                    }
                }

                if (lvStr == null || lvNotOnly == false)
                {
                    continue;
                }
                lvmax = Convert.ToInt32(lvStr);

                // The inner text of every element child is one tip, whatever the child's name;
                // text and comment nodes fail the as cast and are skipped. A level element with no
                // element children still adds a section with an empty list.
                XmlNodeList xmlrankNodeList = (XmlNodeList)xmllevelNodeLst.Item(i).ChildNodes;

                string ritle = null;
                if (xmlrankNodeList == null)
                {
                    continue;
                }
                else
                {
                    List<string> tempstringlist = new List<string>();
                    TipsCacheManager tlcm = new TipsCacheManager();
                    for (int j = 0; j < xmlrankNodeList.Count; j++)
                    {
                        XmlElement xmlrank = xmlrankNodeList.Item(j) as XmlElement;
                        if (xmlrank == null)
                        {
                            continue;
                        }
                        
                        ritle = xmlrank.InnerText;
                        tempstringlist.Add(ritle);

                    }
                    tlcm.mlvmin = lvmin;
                    tlcm.mlvmax = lvmax;
                    
                    tlcm.tempTipsList = tempstringlist;
                    mAllTipsList.Add(tlcm);
                }
                
            }
        }

        /// <summary>
        /// 解析loadingTips.xml,获取所有通用小技巧TIPS
        /// </summary>
        /// <returns>通用技巧的TIPS</returns>
        public List <string> getGenTip()
        {
            string tip = null;
            List <string> genTipList = new List<string>();
            if (xmlDoc == null)
            {
                return null;
            }

            // SelectSingleNode takes only the first tips/level_gen element. When it or the
            // document is missing this returns null, and getAllGenTips then adds no general
            // section.
            XmlNode xmlGentNode = (XmlNode)xmlDoc.SelectSingleNode("tips/level_gen");
            if (xmlGentNode == null)
            {
                return null;
            }

            XmlNodeList xmlgenTipNodeLst = (XmlNodeList)xmlGentNode.ChildNodes;
            if (xmlgenTipNodeLst == null)
            {
                return null;
            }

            for (int i = 0; i < xmlgenTipNodeLst.Count; i++)
            {
                XmlElement xmlgenTip = xmlgenTipNodeLst.Item(i) as XmlElement;
                if (xmlgenTip == null)
                {
                    continue;
                }

                tip = xmlgenTip.InnerText;

                genTipList.Add(tip);
            }

            return genTipList;
        }


        public void getAllGenTips()
        {
            List<string> GenTipList = null;
            GenTipList = getGenTip();

            if (GenTipList == null)
            {
                return;
            }

            TipsCacheManager tlcm = new TipsCacheManager();
            tlcm.mlvmin = InvaildLevel;
            tlcm.mlvmax = InvaildLevel;
           
            tlcm.tempTipsList = GenTipList;
            mAllTipsList.Add (tlcm);
        }


        public void getAllTips()
        {
            // General tips are added before level tips, so the general section comes first in
            // mAllTipsList and in the getTipSetion scan.
            getAllGenTips();
            getAllLevelTip();
        }
        

        /// <summary>
        /// 解析Tips多语言文件
        /// </summary>
        /// <param name="bytes"></param>
        private void ParseLoadingTipsString(byte[] bytes)
        {
            if (bytes == null)
            {
                return;
            }

            tipsStrStream = System.Text.Encoding.UTF8.GetString(bytes);
            // After a parse that throws nothing, xmlDoc is set to null, so any later call returns
            // at this check and the tips are read only once.
            if (xmlDoc == null)
            {
                return;
            }

            // Any exception, from malformed XML or a bad level number, is caught and dropped.
            // Sections added before it stay in mAllTipsList, and xmlDoc is kept.
            try
            {
                // A null XmlResolver stops the document from resolving external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(tipsStrStream);
                getAllTips();
                if (mAllTipsList != null)
                {
                    xmlDoc = null;
                }             
                
            }
            catch (Exception e)
            {
            }

            
        }
    }
}
