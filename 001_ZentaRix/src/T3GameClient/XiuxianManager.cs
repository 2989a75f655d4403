/*
 * Client-side state and lookups for the xiuxian channel system. LoadXiuxianPointConfig reads an
 * XML config, loaded through ConfigLoaderManager, into m_MeridianPointsList and m_RoleXiuxianList;
 * position i in the point list is the channel index that the getters and the detail UI use. Server
 * responses replace the CD time, the dujie index and the per-channel progress in
 * m_ChannelPropertyList, then raise client events so views refresh. InitXiuxianChannel stores the
 * role sheet that the summary text and dujie cost getters read. SoulRetDotRefresh recomputes the
 * tab red-dot flag from this state and the player's resources after each server update and each
 * money change.
 */
using static xyjClient;

namespace T3GameClient{

    //子修仙项信息
    public class SubXiuxianDetail
    {
        /// <summary>
        /// Server-sent progress for one xiuxian level: how many points are done and the current
        /// line quality. LineLevelUp resets mPointCount to 0 when the quality rises.
        /// </summary>
        public byte mPointCount = 0;                                     //完成点数目  
        public byte mXiuxianLevel = 1;                                      //修仙等级  
        public byte mLineQuality = 1;                                          //脉线品质  [这里是客户端等级品质]
        //序列化
        public void serialXiuxianInfo(ref ZenraLix.BitMemStream msg)
        {
            // The field order here defines the stream layout: level, then point count, then
            // quality. receiveXiuxianAllInfo relies on this order to read consecutive records.
            msg.Serial(ref mXiuxianLevel);
            msg.Serial(ref mPointCount);
            msg.Serial(ref mLineQuality);
        }
    }

    //玩家对应修仙脉络策划表数据
    public class RoleXiuXianConf
    {
        /// <summary>
        /// Maps a role id to the name of that role's xiuxian sheet. The id is compared against the
        /// integer value of Common.ERole in GetRoleSheet.
        /// </summary>
        public int m_RoleId;
        public string m_XiuxianSheetName;
    } 
    //修仙策划表的信息
    public class XiuxianShowInfo
    {
        public int mRequestZhenqi;                                          //真气
        public int mRequestMoney;                                           //需求金钱  
        public int mIncrementProperty;                                      //属性增加  
        public int mIncrementPoint;                                         //点的增加  
        public int mAllAttribute;                                           //增加全属性
        public int mCutDownTime;                                            //冷却时间
        public int mExtraAttribute;                                         //额外属性
        public int mExtraPropertype;                                        //额外属性类型
    }

    class XiuxianLineLevelUpRequestItem
    {
        /// <summary>
        /// Result of GetLineLevelUpItem. All fields stay 0 and items stays empty when the advance
        /// row for the computed index is missing.
        /// </summary>
        public int request_money = 0;
        public int request_zhenqi = 0;
        public int extra_attribute = 0;
        public int extra_property = 0;
        public System.Collections.Generic.List<XiuxianRequestItem> items = new System.Collections.Generic.List<XiuxianRequestItem>();
    }

    //经脉点配置
    public class MeridianPoints
    {
        /// <summary>
        /// Points shown for a channel. SoulRetDotRefresh and GetTotalPropertyStr use it as the
        /// channel's total point count; it is 0 when the showNum attribute is absent or not
        /// numeric.
        /// </summary>
        public int m_PerShowCount;                                          //每层显示点的个数
        public string m_ShowBgSpName;                                       //背景图片名
        public string m_ChannelSpName;                                      //经脉图集名
        /// <summary>
        /// Filled in document order from the channel's Point children.
        /// </summary>
        public System.Collections.Generic.List<PointConfig> m_PointCfg = new System.Collections.Generic.List<PointConfig>();
    }

    //单个点的配置
    public class PointConfig
    {
        /// <summary>
        /// All fields here are parsed from string attributes with TryParse, so a missing or
        /// malformed attribute leaves 0.
        /// </summary>
        public int m_Index;
        public float m_BallX;
        public float m_BallY;
        public float m_LabelX;
        public float m_LabelY;
    }

    //修仙管理器
    internal class XiuxianManager : Singleton<XiuxianManager>
    {

        private const byte PER_LEVEL_POINT_COUNT = 9;             //每个等级的点的个数
        private const byte FANREN = 1;
        private string[] m_ChannelList;                          //经脉名字列表
        /// <summary>
        /// Remaining CD, set from server messages and zeroed by XiuxianResetCDResponse.
        /// </summary>
        public uint m_TotalCDTime;                                                //CD剩余时间  
        /// <summary>
        /// Current dujie index from the server; GetCurDujieCost reads the sheet entry at this index
        /// plus one.
        /// </summary>
        public int m_DujieIndex;                                                  //当前渡劫索引
        private BellaZo.DfnDujie m_CurDujieSheet = null;                          //当前的渡劫信息
        /// <summary>
        /// Set by InitXiuxianChannel. Until then GetTotalPropertyStr returns an empty string and
        /// GetCurDujieCost returns null.
        /// </summary>
        private BellaZo.XiuxianSheet m_CurXiuxianRoleSheet = null;                //修仙经脉策划表
        private static System.Collections.Generic.Dictionary<string, int> hs;
        /// <summary>
        /// Per-level records, replaced as a whole by receiveXiuxianAllInfo; lookups by level take
        /// the first match.
        /// </summary>
        private System.Collections.Generic.List<SubXiuxianDetail> m_XiuxianInfo = new System.Collections.Generic.List<SubXiuxianDetail>();
        public byte m_CurrentXiuxianLevel = 1;                                     //当前修仙级别
        /// <summary>
        /// Position i holds the layout of channel i; the list is cleared and refilled on each
        /// config load.
        /// </summary>
        private System.Collections.Generic.List<MeridianPoints> m_MeridianPointsList = new System.Collections.Generic.List<MeridianPoints>();                     //每个经脉显示点的个数
        private System.Collections.Generic.List<RoleXiuXianConf> m_RoleXiuxianList = new System.Collections.Generic.List<RoleXiuXianConf>();                       //每个角色对应真修的配置
        /// <summary>
        /// Opened-channel progress from the server, where position i is channel i. XiuxianInfoRes
        /// and XiuxianDujieResponse replace it by reference, and XiuxianPointLevelUpResponse swaps
        /// single entries by sheet_id.
        /// </summary>
        private System.Collections.Generic.List<ZentaRix.PBJingMaiInfo> m_ChannelPropertyList = new System.Collections.Generic.List<ZentaRix.PBJingMaiInfo>();        //已开启的经脉信息
        /// <summary>
        /// Global dujie property bonuses, listed first in GetTotalPropertyStr.
        /// </summary>
        private System.Collections.Generic.List<ZentaRix.PBProperty> m_TotalPropertyList = new System.Collections.Generic.List<ZentaRix.PBProperty>();

        public void Init()
        {
            // Registers the XML loader and its clear callback under the xiuxian config id. It also
            // hooks the red-dot check to money changes, so affordability is recomputed whenever
            // currency changes.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCXiuXian, "xiuxianConfig", LoadXiuxianPointConfig, ClearConfig);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMoneyChanged, SoulRetDotRefresh);
        }
        private void ClearConfig()
        {
            // Only the point layouts are cleared here; m_RoleXiuxianList keeps its entries.
            if (m_MeridianPointsList != null)
            {
                m_MeridianPointsList.Clear();
            }
        }

        //加载修仙点配置
        void LoadXiuxianPointConfig(string fileStr)
        {
            // On an XML parse error the method returns at once and leaves both lists as they were.
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            try
            {
                document.LoadXml(fileStr);
            }
            catch (System.Exception)
            {
                return;
            }

            #region 修仙经脉的基本配置
            if (m_MeridianPointsList == null){m_MeridianPointsList = new System.Collections.Generic.List<MeridianPoints>();}

            // The list is rebuilt from scratch, so positions match channel indices again after a
            // reload.
            m_MeridianPointsList.Clear();
            System.Xml.XmlNodeList nodeList = document.SelectNodes("ArrayOfPointConfig/PointConfig");
            for (int i =0 ; i < nodeList.Count; i++)
            {
                System.Xml.XmlElement xe = nodeList[i] as System.Xml.XmlElement;
                if (xe == null)
                {
                    continue;
                }
                MeridianPoints meridianCfg = new MeridianPoints();
                int perShowLevelCount;
                // A failed parse leaves perShowLevelCount at 0, which makes GetPointsCount report
                // 0 for this channel.
                int.TryParse(xe.GetAttribute("showNum"), out perShowLevelCount);
                meridianCfg.m_PerShowCount = perShowLevelCount;
                meridianCfg.m_ShowBgSpName = xe.GetAttribute("bgSpName");
                meridianCfg.m_ChannelSpName = xe.GetAttribute("channelSpName");
                System.Xml.XmlNodeList pointList = xe.SelectNodes("Point");
                if (pointList == null)
                {
                    continue;
                }
                for (int j = 0; j < pointList.Count; j++)
                {
                    System.Xml.XmlElement pointXE = pointList[j] as System.Xml.XmlElement;
                    if (pointXE == null)
                    {
                        continue;
                    }
                    PointConfig ballCfg = new PointConfig();
                    string strIndex = pointXE.GetAttribute("index");
                    int.TryParse(strIndex, out ballCfg.m_Index);
                    string strBallx = pointXE.GetAttribute("ballX");
                    float.TryParse(strBallx, out ballCfg.m_BallX);
                    float.TryParse(pointXE.GetAttribute("ballY"), out ballCfg.m_BallY);
                    float.TryParse(pointXE.GetAttribute("labelX"), out ballCfg.m_LabelX);
                    float.TryParse(pointXE.GetAttribute("labelY"), out ballCfg.m_LabelY);
                    meridianCfg.m_PointCfg.Add(ballCfg);

                }
                // A channel is added even when it has no Point children, so later channels keep
                // their positions.
                m_MeridianPointsList.Add(meridianCfg);

            }
            #endregion

           #region 玩家对应的真修表
            if (m_RoleXiuxianList == null){m_RoleXiuxianList = new System.Collections.Generic.List<RoleXiuXianConf>();}
            // Role entries are appended without clearing this list first. After repeated loads,
            // GetRoleSheet still returns the earliest entry for a role.
            nodeList = document.SelectNodes("ArrayOfPointConfig/RoleSheet");
            for (int i = 0; i < nodeList.Count; i++)
            {
                System.Xml.XmlElement xe = nodeList[i] as System.Xml.XmlElement;
                if (xe == null)
                {
                    continue;
                }
                RoleXiuXianConf roleXiuxian = new RoleXiuXianConf();
                int.TryParse(xe.GetAttribute("role"), out roleXiuxian.m_RoleId);
                roleXiuxian.m_XiuxianSheetName = xe.GetAttribute("sheetName");
                m_RoleXiuxianList.Add(roleXiuxian);
            }
            #endregion 

        }

        //拿到经脉点配置列表
        public System.Collections.Generic.List<MeridianPoints> GetMeridianPoints()
        {
            // Returns the live list rather than a copy, so changes a caller makes are seen by
            // every other reader.
            return m_MeridianPointsList;
        }

        public BellaZo.XiuxianSheet GetXiuxianSheet()
        {
            return SheetManager.GetInstance().GetSheetByName(Setting.XiuxianInfoSheetName) as BellaZo.XiuxianSheet;
        }

        //修仙升级
        public void PointLevelUp(byte xiuxianlevel)
        {
            // Bumps mPointCount on the first record whose level equals m_CurrentXiuxianLevel, then
            // stops. If no record matches, nothing changes.
            for (byte i = 0; i < m_XiuxianInfo.Count; ++i)
            {
                SubXiuxianDetail xiuxiandetail = m_XiuxianInfo[i];
                if (xiuxiandetail == null)
                {
                    continue;
                }
                if (xiuxiandetail.mXiuxianLevel == m_CurrentXiuxianLevel)
                {
                    xiuxiandetail.mPointCount++;
                    break;
                }
            }
        }

        public void ResponsePointLevelUp(byte xiuxianlevel)
        {
            // The point count is incremented locally before GEXIUXIANPOINTUPOK is raised, so
            // listeners read the updated count.
            PointLevelUp(xiuxianlevel);
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXIUXIANPOINTUPOK);
        }

        public void LineLevelUp(byte xiuxianLevel)
        {
            // Uses the same match as PointLevelUp. It raises mLineQuality by one and restarts the
            // point count at 0 for the new quality.
            for (byte i = 0; i < m_XiuxianInfo.Count; ++i)
            {
                SubXiuxianDetail xiuxiandetail = m_XiuxianInfo[i];
                if (xiuxiandetail == null)
                {
                    continue;
                }
                if (xiuxiandetail.mXiuxianLevel == m_CurrentXiuxianLevel)
                {
                    xiuxiandetail.mLineQuality++;
                    xiuxiandetail.mPointCount = 0;
                    break;
                }
            }
        }
        //拿到修仙进阶表
        public BellaZo.XiuxianAdvanceSheet GetXiuxianAdvanceSheet()
        {
            return Singleton<SheetManager>.GetInstance().GetSheetByName(Setting.XiuxianAdvanceSheetName) as BellaZo.XiuxianAdvanceSheet;
        }
        //拿到修仙进阶需求表
        public BellaZo.XiuxianLevelRequestSheet GetXiuxianLeveReq()
        {
            return SheetManager.GetInstance().GetSheetByName(Setting.XiuxianLeveReqSheetName) as BellaZo.XiuxianLevelRequestSheet;
        }


        //本地拿到升级需要的物品信息
        public XiuxianLineLevelUpRequestItem GetLineLevelUpItem(SubXiuxianDetail detail)
        {
            if (detail == null) { return null; }
            // A line quality of 6 returns null, so no advance cost is produced for it.
            if (detail.mLineQuality == 6){ return null; }
            BellaZo.XiuxianAdvanceSheet advanceSheet = GetXiuxianAdvanceSheet();
            if (advanceSheet == null)
            {
                return null;
            }
            // Row index into the advance details: each level after the first moves four rows on,
            // offset by quality minus one. For example, level 2 with quality 3 gives (2-1)*4 + 3 -
            // 1 = 6, and level 1 with quality 1 gives 0. The level-1 branch gives the same value
            // as the general formula.
            int index = 0;
            if (detail.mXiuxianLevel == 1)
            {
                index = detail.mLineQuality - 1;
            }
            else
            {
                index = (detail.mXiuxianLevel - 1) * 4 + detail.mLineQuality - 1;
            }
            if (index < 0)
            {
                return null;
            }
            BellaZo.DfnXiuxianAdvance requirementSheet = advanceSheet.GetXiuxianAdvance();
            if (requirementSheet == null)
            {
                return null;
            }
            BellaZo.DfnXiuxianAdvanceDetail[] advanceDetail = requirementSheet.XiuxianAdvanceDetail;
            if (advanceDetail == null)
            {
                return null;
            }
            XiuxianLineLevelUpRequestItem levelUp = new XiuxianLineLevelUpRequestItem();
            // An index past the end of the table returns the item with all zeros and no items,
            // rather than null.
            if (advanceDetail.Length >= index + 1 && advanceDetail[index] != null)
            {
                levelUp.request_money = advanceDetail[index].Request_money;
                levelUp.request_zhenqi = advanceDetail[index].Request_zhenqi;
                levelUp.extra_attribute = advanceDetail[index].Extra_increment_point;
                // At quality 5 the attribute type comes from the previous row (index - 1) instead
                // of the current one.
                if (detail.mLineQuality == 5)
                {
                    levelUp.extra_property = advanceDetail[index - 1].AttributeType;
                }
                else
                {
                    levelUp.extra_property = advanceDetail[index].AttributeType;
                }
                
                // Each required-item row becomes one entry holding its count and item sheet name.
                if (advanceDetail[index].XiuxianRequestItem != null && 
                    ((BellaZo.DfnReqItem[])advanceDetail[index].XiuxianRequestItem).Length > 0)
                {
                    for (int i = 0; i < ((BellaZo.DfnReqItem[])advanceDetail[index].XiuxianRequestItem).Length; i++)
                    {
                        XiuxianRequestItem item;
                        item = new XiuxianRequestItem();
                        item.count = ((BellaZo.DfnReqItem[])advanceDetail[index].XiuxianRequestItem)[i].Count;
                        item.sheetName = ((BellaZo.DfnReqItem[])advanceDetail[index].XiuxianRequestItem)[i].Request_sheetname;
                        levelUp.items.Add(item);
                    }
                }
            }
            return levelUp;
        }

        /// <summary>
        /// The level is 1-based: level 1 reads XiuxianReqDetail[0]. Returns 0 when either sheet
        /// lookup fails.
        /// </summary>
        public int GetRequestLevelByXiuxianLevel(byte xiuxianLevel)
        {
            int level = 0;
            BellaZo.XiuxianLevelRequestSheet sheet = GetXiuxianLeveReq();
            if (sheet == null)
            {
                return 0;
            }
            BellaZo.DfnXiuxianLevelReq req = sheet.getXiuxianLeveReqInfo();
            if (req == null)
            {
                return 0;
            }
            level = req.XiuxianReqDetail[xiuxianLevel - 1].RequestLeve;
            return level;
        }
        /// <summary>
        /// 序列化修仙的详细数据
        /// </summary>
        public void receiveXiuxianAllInfo(ref ZenraLix.BitMemStream impluse)
        {
            // Old records are dropped first, so the list mirrors exactly what the message carries.
            m_XiuxianInfo.Clear();
            //第几层 第几条脉线 第几个点数
            int infoLen = 0;
            // The record count comes first in the stream, followed by that many records in the
            // layout serialXiuxianInfo defines. A count of 0 or less leaves the list empty.
            impluse.Serial(ref infoLen);
            for (int i = 1; i <= infoLen; ++i)
            {
                SubXiuxianDetail subDet = new SubXiuxianDetail();
                subDet.serialXiuxianInfo(ref impluse);

                m_XiuxianInfo.Add(subDet);
            }
            // The event is raised only after every record has been read.
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXIUXIANINFOREADY);
        }

        public SubXiuxianDetail GetSubXiuxianDetail(byte xiuxianLevel)
        {
            // Linear scan that returns the first record for the level, or null if none was
            // received.
            for (int i = m_XiuxianInfo.Count, j = 0; j < i; ++j)
            {
                if (m_XiuxianInfo[j].mXiuxianLevel == xiuxianLevel)
                {
                    return  m_XiuxianInfo[j];
                }
            }
            return null;
        }

        public string GetRoleSheet(Common.ERole role)
        {
            // Returns the sheet name of the first entry whose role matches, or an empty string
            // when none does.
            if (m_RoleXiuxianList == null) {return string.Empty;}
            for (int i =0; i < m_RoleXiuxianList.Count;i++)
            {
                if(m_RoleXiuxianList[i] == null){continue;}
                if (m_RoleXiuxianList[i].m_RoleId == (int)role)
                {
                    return m_RoleXiuxianList[i].m_XiuxianSheetName;
                }
            }

            return string.Empty;
        }

        //拿到经脉经度条背景图片名
        public string GetChannelBgSpName(int channelIndex)
        {
            // A channel index beyond the loaded layouts yields an empty sprite name, which
            // XiuxianDetailBallItem.Init assigns as it is.
            if (m_MeridianPointsList == null || channelIndex >= m_MeridianPointsList.Count || m_MeridianPointsList[channelIndex] == null)
            {
                return string.Empty;
            }
               return m_MeridianPointsList[channelIndex].m_ShowBgSpName;
        }
        
        //拿到经脉图集名
        public string GetChannelShowSpName(int channelIndex)
        {
            if (m_MeridianPointsList== null || channelIndex >= m_MeridianPointsList.Count || m_MeridianPointsList[channelIndex] == null)
            {
                return string.Empty;
            }
            return m_MeridianPointsList[channelIndex].m_ChannelSpName;
        }

        //拿到xiuxian初始显示的策划表信息
        public void InitXiuxianChannel(int curDujieLayer)
        {
            // Resolves the player's role to its sheet name, then loads that role sheet and the
            // dujie entry for curDujieLayer. Each failed step returns early and keeps whatever an
            // earlier call stored; the role sheet is stored even when the layer lookup fails.
            UserEntity player = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (player == null) { return; }
            Common.ERole role = player.mPlayerRole;

            string xiuxianSheetName = Singleton<XiuxianManager>.GetInstance().GetRoleSheet(role);
            BellaZo.XiuxianSheet xiuxianSheet = Singleton<SheetManager>.GetInstance().GetXiuxianRoleSheet(xiuxianSheetName);
            //找到当前所在的渡劫层
            if (xiuxianSheet == null) { return; }
            m_CurXiuxianRoleSheet = xiuxianSheet;
            BellaZo.DfnDujie curDujieSheet = xiuxianSheet.GetDujieInfo(curDujieLayer);
            if (curDujieSheet == null) { return; }
            m_CurDujieSheet = curDujieSheet;
           
        }

        //拿到已开启的修仙经脉数目
        public int GetOpenChanneListCount()
        {
            if (m_ChannelPropertyList == null){return 0;}
            return m_ChannelPropertyList.Count;
        }

        //拿到当前经脉策划表
        public  BellaZo.XiuxianChannelSheet  GetCurChannel(int channelIndex)
        {
            // Returns null for any channel index the server has not opened.
            if (m_ChannelPropertyList == null || channelIndex >= m_ChannelPropertyList.Count) { return null; }
            return Singleton<SheetManager>.GetInstance().GetXiuxianChannelSheet(m_ChannelPropertyList[channelIndex].sheet_id);
        }

       
        //通过channelIndex拿到完成点的数目
        public int GetChannelOpenPointIndex(int channelIndex)
        {
            if (m_ChannelPropertyList == null || channelIndex >= m_ChannelPropertyList.Count || m_ChannelPropertyList[channelIndex] == null) { return 0; }
            return m_ChannelPropertyList[channelIndex].xue_wei_index;
        }

        //通过层数和点拿到被动技能之外的修仙详情
        public string GetTotalPropertyStr()
        {
            // Builds the summary text in three parts. First come the global dujie properties, each
            // formatted through the localized xiuxianTotalProper string. Then two line breaks,
            // then one line per opened channel with its name, two spaces and its current property.
            if (m_CurXiuxianRoleSheet == null) { return string.Empty; }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            BellaZo.DfnDujie[] dujieList = m_CurXiuxianRoleSheet.GetDujieList();
            if (dujieList == null) { return string.Empty; }
            //策划表相应的修仙信息
            if (m_TotalPropertyList != null)
            {
                string propertyStr = string.Empty;
                for (int i = 0; i < m_TotalPropertyList.Count; i++)
                {
                    propertyStr = GetPropertyStr(m_TotalPropertyList[i]);
                    if (!string.IsNullOrEmpty(propertyStr))
                    {
                        builder.Append(string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("xiuxianTotalProper"), propertyStr));
                    }
                }
                builder.Append("\n");
                builder.Append("\n");
            }
            for (int i = 0; i < dujieList.Length; i++)
            {
                // Walks the dujie list but only writes channels that also have server progress at
                // the same position.
                if (dujieList[i] == null || i >= m_ChannelPropertyList.Count || m_ChannelPropertyList[i] == null) { continue; }
                int perShowCount = Singleton<XiuxianManager>.GetInstance().GetPointsCount(i);
                // A channel with 0 configured points makes the whole method return an empty
                // string, discarding any text already built.
                if (perShowCount == 0) { return string.Empty; }
                BellaZo.XiuxianChannelSheet xiuxianChannelSheet = Singleton<SheetManager>.GetInstance().GetXiuxianChannelSheet(m_ChannelPropertyList[i].sheet_id);
                if (xiuxianChannelSheet != null)
                {
                    builder.Append(xiuxianChannelSheet.GetChannelName());
                }
                int xueweiIndex = m_ChannelPropertyList[i].xue_wei_index;
                int level = xueweiIndex / perShowCount;
                int pointIndex =  xueweiIndex % perShowCount;
                string channelProperty = GetPropertyStr(m_ChannelPropertyList[i].cur_property);
                builder.Append("  " + channelProperty);
                builder.Append("\n");

            }
            return builder.ToString();
        }

        private string GetPropertyStr(ZentaRix.PBProperty property)
        {
            if (property == null) { return string.Empty; }
            // A null property gives empty text.
            string strPropertyValue = GetProperStr(property.funcType, property.funcMode, property.value);

            return strPropertyValue;

        }
        public string GetProperStr(int funcType, int funcMode, int value)
        {
            // Modes 1 and 2 show the raw value with the additional-property name. Modes 3 and 4
            // show the value divided by 100 and truncated, with the character property name; for
            // example, 1550 shows as +15. Any other mode gives an empty string.
            if (funcMode == 1 || funcMode == 2)
            {
                return string.Format("{0}+{1}", Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(funcType), value);
            }
            else if (funcMode == 3 || funcMode == 4)
            {
                return string.Format("{0}+{1}", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)funcType), (int)(value / 100f));
            }
            return string.Empty;
        }

        /// <summary>
        /// 拿到当前渡劫的渡劫消耗
        /// </summary>
        public BellaZo.DfnCostOne[] GetCurDujieCost()
        {
            if (m_CurXiuxianRoleSheet == null) {return null;}
            // Reads the next dujie entry (m_DujieIndex + 1, so index 0 reads layer 1) and caches
            // it in m_CurDujieSheet, replacing the entry InitXiuxianChannel stored.
            m_CurDujieSheet = m_CurXiuxianRoleSheet.GetDujieInfo(m_DujieIndex + 1);
            if (m_CurDujieSheet == null) {return null;}
           
            return m_CurDujieSheet.GetCostOne;    
        }


        public int GetPointsCount(int channelIndex)
        {
            // Returns 0 for a channel with no loaded layout.
            if (m_MeridianPointsList == null || channelIndex >= m_MeridianPointsList.Count){return 0;}
            return m_MeridianPointsList[channelIndex].m_PerShowCount;
        }

        //拿到当前选中的经脉的作用
        public string GetSelChannelProStr(int channelIndex)
        {
            // Uses the additional-property name for all four modes, whereas GetProperStr uses the
            // character property name for modes 3 and 4.
            if (m_ChannelPropertyList == null || channelIndex >= m_ChannelPropertyList.Count || m_ChannelPropertyList[channelIndex] == null){return string.Empty;}
            string proStr = string.Empty;
            ZentaRix.PBProperty pbp = m_ChannelPropertyList[channelIndex].cur_property;
            if (pbp == null) { return proStr; }
            if (pbp.funcMode == 1 || pbp.funcMode == 2)               //值 
            {
                proStr = string.Format("{0} +{1}", Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(pbp.funcType), pbp.value);
               
            }
            else if (pbp.funcMode == 3 || pbp.funcMode == 4)                           //比
            {
                // Ratio bonus stored in hundredths, shown divided by 100.
                proStr = string.Format("{0} +{1}",Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(pbp.funcType), (int)(pbp.value / 100f));
            }
            return proStr;
        }

        //拿到CD剩余时间
        public int GetLeftCDTime()
        {
            return (int)m_TotalCDTime;
        }

        //是否为月卡用户
        public bool IsMonthUser()
        {
            // Counts as a month user when the VIP robolet info is active and its expiration is not
            // earlier than the current server time.
            ZentaRix.PBMsgRoboletInfo roboltInfo = Singleton<VipManager>.GetInstance().GetRoboletInfo();
            if (roboltInfo == null) { return false; }
            uint curTime = ClientCommon.GetServerCurTime();
            if (roboltInfo.active && (roboltInfo.expiration >= curTime))
            {
                return true;
            }
            return false;
        }

        //拿到消耗品种类
        public EMoneyType GetMoneyType(string sheetName)
        {
            // Maps a cost's item sheet name to a currency type. Any other name returns
            // MoneyTypeCount, which the red-dot checks send to their default branch.
            EMoneyType consumeType = EMoneyType.MoneyTypeCount;
            switch (sheetName)
            {
                case "700001009.sitem": consumeType = EMoneyType.Coin; break;
                case "700001008.sitem": consumeType = EMoneyType.ZhenQi; break;
                case "700001005.sitem": consumeType = EMoneyType.LingQi; break;
            }
            return consumeType;
        }

        #region  服务器接收数据
        /// <summary>
        /// 修仙信息响应
        /// </summary>
        public void XiuxianInfoRes(ZentaRix.PBXiuXianInfo infoRes)
        {
            // Takes the server's lists by reference, refreshes the red dot against the new state,
            // then raises GEXIUXIANINFOREADY. A null message is ignored.
            if (infoRes == null) { return; }
            m_TotalCDTime = infoRes.cd_time;
            m_DujieIndex = infoRes.du_jie_index;
            m_TotalPropertyList = infoRes.du_jie_pro;
            m_ChannelPropertyList = infoRes.jing_mai;
            SoulRetDotRefresh(null);
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXIUXIANINFOREADY);
            
        }

        /// <summary>
        /// 重置CD时间响应
        /// </summary>
        public void XiuxianResetCDResponse()
        {
            // Only the local CD is zeroed; the event lets views update their timers.
            m_TotalCDTime = 0;
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXiuxianResetCDTime);
        }
        /// <summary>
        /// 修仙点升级响应
        /// </summary>
        public void XiuxianPointLevelUpResponse(uint cdTime, ZentaRix.PBJingMaiInfo channelInfo)
        {
            // Every stored entry with the same sheet_id is replaced by channelInfo. The event is
            // raised before the red dot is recomputed.
            m_TotalCDTime = cdTime;
            for (int i = 0; i < m_ChannelPropertyList.Count; i++)
            {
                if (m_ChannelPropertyList[i] == null || m_ChannelPropertyList[i].sheet_id != channelInfo.sheet_id)
                {
                    continue;
                }
                m_ChannelPropertyList[i] = channelInfo;
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXIUXIANPOINTUPOK);
            SoulRetDotRefresh(null);
        }

        /// <summary>
        /// 修仙渡劫响应
        /// </summary>
        public void XiuxianDujieResponse(ZentaRix.PBXiuXianInfo xiuxianInfo)
        {
            // Applies the same state replacement as XiuxianInfoRes after a dujie.
            if (xiuxianInfo == null) { return; }
            m_TotalCDTime = xiuxianInfo.cd_time;
            m_DujieIndex = xiuxianInfo.du_jie_index;
            m_TotalPropertyList = xiuxianInfo.du_jie_pro;
            m_ChannelPropertyList = xiuxianInfo.jing_mai;
            SoulRetDotRefresh(null);
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEXIUXIANINFOREADY);
            
        }

        #endregion

        #region 修仙红点

        /// <summary>
        /// 标记修仙面板上tab的标识
        /// </summary>
        public bool SoulTabRedDotFlag { get; private set; }

        /// <summary>
        /// 检测面板tab红点
        /// </summary>
        public void SoulRetDotRefresh(ClientEvent evt)
        {
            // Recomputes SoulTabRedDotFlag from scratch. With no player entity it returns with the
            // flag false and raises no event.
            bool preFlag = SoulTabRedDotFlag;
            SoulTabRedDotFlag = false;
            UserEntity playerEntity = EntityManager.GetInstance().GetUserEntity();
            if (playerEntity == null)
            {
                return;
            }
            // 找到点亮了的最后一个脉络
            int allShowChanelCount = GetOpenChanneListCount();
            // Index of the last opened channel, clamped to 0 when none are open; for example, 3
            // open channels give index 2.
            int lastShowchanelIndex = (allShowChanelCount - 1) >= 0 ? (allShowChanelCount - 1) : 0;
            // The loop runs to one past the last open channel. GetCurChannel returns null for that
            // index, so that pass is skipped.
            for (int i = 0; i <= allShowChanelCount; i++)
            {
                BellaZo.XiuxianChannelSheet xiuxianSheet = GetCurChannel(i);
                if (xiuxianSheet == null) { continue; }
                int currOpenIndex = GetChannelOpenPointIndex(i);
                int toatlPointNum = GetPointsCount(i);
                // Finished channels are skipped; the first unfinished channel decides the point
                // part of the flag.
                if (currOpenIndex >= toatlPointNum)
                {
                    continue;
                }
                BellaZo.DfnAcupoint[] channelPoints = xiuxianSheet.GetPoints();
                if (channelPoints == null || channelPoints.Length <= 0)
                {
                    continue;
                }
                // The cost checked is the row after the current open index; for example, open
                // index 2 reads channelPoints[3].
                int costPoint = currOpenIndex + 1;
                BellaZo.DfnCostOne[] costItem = costPoint < channelPoints.Length ? channelPoints[costPoint].GetCostItem : null;
                // If there is no cost row past the end of the point table, the flag is cleared and
                // the method returns at once. This skips the dujie check and the GESoulRedDot
                // event.
                if (costItem == null)
                {
                    SoulTabRedDotFlag = false;
                    return;
                }
                int matchNum = 0;
                for (int j = 0; j < costItem.Length; j++)
                {
                    // A null cost entry counts as met.
                    if (costItem[j] == null)
                    {
                        matchNum++;
                        continue;
                    }
                    // Only ZhenQi and unbound coin are compared here. A cost of any other type
                    // never counts, so it keeps the flag false.
                    EMoneyType moneyType = GetMoneyType(costItem[j].SheetName);
                    switch (moneyType)
                    {
                        case EMoneyType.ZhenQi:
                            if (playerEntity.GetZhenQiValue() >= costItem[j].Count)
                            {
                                matchNum++;
                            }
                            break;
                        case EMoneyType.Coin:
                            if (MoneyManger.GetInstance().GetMoneyValue(Common.TConsumeType.UnBoundMoney) >= costItem[j].Count)
                            {
                                matchNum++;
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (matchNum >= costItem.Length)
                {
                    SoulTabRedDotFlag = true;
                }
                else
                {
                    SoulTabRedDotFlag = false;
                }
                // Only the first unfinished channel is examined.
                break;
            }

            int currDujieLayerInDB = lastShowchanelIndex + 1;
            BellaZo.DfnCostOne[] dujieCost = GetCurDujieCost();
            bool canDuJie = false;
            int matchDujieNum = 0;
            // The dujie check runs only when it is enabled in settings and the next dujie entry
            // has costs. Unlike the point check, other cost types are compared against the item
            // count in the bag.
            if (Setting.SoulStageUpOpenRedDot && dujieCost != null)
            {
                for (int i = 0; i < dujieCost.Length; i++)
                {
                    if (dujieCost[i] == null)
                    {
                        matchDujieNum++;
                        continue;
                    }
                    EMoneyType moneyType = GetMoneyType(dujieCost[i].SheetName);
                    switch (moneyType)
                    {
                        case EMoneyType.ZhenQi:
                            if (playerEntity.GetZhenQiValue() >= dujieCost[i].Count)
                            {
                                matchDujieNum++;
                            }
                            break;
                        case EMoneyType.Coin:
                            if (MoneyManger.GetInstance().GetMoneyValue(Common.TConsumeType.UnBoundMoney) >= dujieCost[i].Count)
                            {
                                matchDujieNum++;
                            }
                            break;
                        default:
                            BellaZo.ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(dujieCost[i].SheetName);
                            if (item != null && item.sheetID != null)
                            {
                                int count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(item.sheetID.Name, TItemAssemble.enBagEquip);
                                if (count - dujieCost[i].Count >= 0)
                                {
                                    matchDujieNum++;
                                }
                            }
                            break;
                    }
                }
                // Dujie is possible only when the last open channel has all its points done and
                // every cost entry is met. A true result sets the flag even if the point check
                // cleared it.
                canDuJie = GetChannelOpenPointIndex(lastShowchanelIndex) >= GetPointsCount(lastShowchanelIndex) && matchDujieNum >= dujieCost.Length;
                if (canDuJie)
                {
                    SoulTabRedDotFlag = true;
                }
            }
            // Once the open channel count passes the configured notice level, only an available
            // dujie keeps the red dot on.
            if (allShowChanelCount > Setting.SoulStageRedNoticeLevel && !canDuJie)
            {
                SoulTabRedDotFlag = false;
                preFlag = !SoulTabRedDotFlag;
            }
            // 发送通知
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GESoulRedDot);
        }

        #endregion
    }
}
