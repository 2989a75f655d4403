/*
 * Shows the end-of-match arena result for the two combatants in PvP, or for a non-PvP arena only
 * posts a show-window event. Awake caches the widgets of two player slots and three hidden result
 * banners and wires the close button. OnShow takes the PvP path through FlushData2UI, which reads
 * winner and loser stats from PvPManager. FlushSummaryState then picks the banners, sound and
 * effect, and FlushSummaryData fills names, numbers, colors and head icons. ShowEffect plays the
 * chosen effect. Afterwards, either the Update countdown or the close button leaves the dungeon
 * and closes the window.
 */
using System;
using System.Text;
using UnityEngine;
using T3GameClient;
using static xyjClient;

/// <summary>
/// 竞技场结束 统计面板（胜，平，负）
/// </summary>
public class CArenaSummaryPanel : GameUIPanelBase
{
    /// <summary>
    /// my名字
    /// </summary>
    ExUIRichLabel m_MyName = null;
    /// <summary>
    /// enemy名字
    /// </summary>
    ExUIRichLabel m_OtherName = null;
    /// <summary>
    /// my战斗力
    /// </summary>
    UILabel m_MyPower = null;
    /// <summary>
    /// enemy战斗力
    /// </summary>
    UILabel m_OtherPower = null;
    /// <summary>
    /// my获得积分
    /// </summary>
    UILabel m_MyGetScore = null;
    /// <summary>
    /// enemy 获得积分
    /// </summary>
    UILabel m_OtherGetScore = null;
    /// <summary>
    /// 获得荣誉
    /// </summary>
    UILabel m_MyGetHonor = null;
    /// <summary>
    /// enemy获得荣誉
    /// </summary>
    UILabel m_OtherGetHonor = null;
    /// <summary>
    /// my等级
    /// </summary>
    UILabel m_MyLevel = null;
    /// <summary>
    /// enemy等级
    /// </summary>
    UILabel m_OtherLevel = null;
    /// <summary>
    /// 保底积分
    /// </summary>
    UILabel m_FixAward = null;
    /// <summary>
    /// my积分变化图标
    /// </summary>
    UISprite m_MyScoreChangeSp = null;
    /// <summary>
    /// enemy积分变化图标
    /// </summary>
    UISprite m_OtherScoreChangeSp = null;
    /// <summary>
    /// my头像图片
    /// </summary>
    UISprite m_MyHeadImg = null;
    /// <summary>
    /// enemy头像图片
    /// </summary>
    UISprite m_OtherHeadImg = null;
    /// <summary>
    /// 我的头像
    /// </summary>
    UIIconBaseEx m_MyHeadIconBase = new UIIconBaseEx();
    /// <summary>
    /// 敌人头像
    /// </summary>
    UIIconBaseEx m_OtherHeadIconBase = new UIIconBaseEx();
    /// <summary>
    /// 胜利音效
    /// </summary>
    UIPlaySound m_WinSound = null;
    /// <summary>
    /// 失败的音效
    /// </summary>
    UIPlaySound m_LoseSound = null;
    /// <summary>
    /// 失败窗口
    /// </summary>
    GameObject m_LoseWindow = null;
    /// <summary>
    /// 获胜
    /// </summary>
    GameObject m_WinGo = null;
    /// <summary>
    /// 平手
    /// </summary>
    GameObject m_PingGo = null;
    /// <summary>
    /// my
    /// </summary>
    GameObject m_MyLose = null;
    /// <summary>
    /// my
    /// </summary>
    GameObject m_MyWinGo = null;
    /// <summary>
    /// my
    /// </summary>
    GameObject m_MyPingGo = null;
    /// <summary>
    /// other
    /// </summary>
    GameObject m_OtherLose = null;
    /// <summary>
    /// other
    /// </summary>
    GameObject m_OtherWinGo = null;
    /// <summary>
    /// other
    /// </summary>
    GameObject m_OtherPingGo = null;
    /// <summary>
    /// 玩家胜利特效
    /// </summary>
    UIEffectControl m_PlyaerWin = null;
    /// <summary>
    /// 玩家平局特效
    /// </summary>
    UIEffectControl m_PlyaerPing = null;
    /// <summary>
    /// 玩家失败特效
    /// </summary>
    UIEffectControl m_PlyaerLose = null;
    /// <summary>
    /// 显示特效
    /// </summary>
    UIEffectControl m_ShowEffect = null;
    /// <summary>
    /// 面板打开的时间
    /// </summary>
    float mShowTime = 0;
    /// <summary>
    /// Countdown in seconds until the panel leaves the dungeon on its own. Update decrements it
    /// every frame, and OnShow resets it to 60 only on the PvP path.
    /// </summary>
    float mLeftTime = 60;

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        #region 竞技场统计
        // playerinfo0 receives the local user's data when the user won, and playerinfo1 the
        // opponent's. If either node is missing, its labels and markers stay null and every later
        // write to them is skipped by null checks.
        GameObject playerInfo0 = ObjectCommon.GetChild(gameObject, "Anchor/playerinfo0", false);
        GameObject playerInfo1 = ObjectCommon.GetChild(gameObject, "Anchor/playerinfo1", false);
         if (null != playerInfo0)
         {
             m_MyName = ObjectCommon.GetChildExUIRichLabel(playerInfo0, "l1");
             m_MyLevel = ObjectCommon.GetChildUILabel(playerInfo0, "l0");
             m_MyPower = ObjectCommon.GetChildUILabel(playerInfo0, "l2");
             m_MyGetScore = ObjectCommon.GetChildUILabel(playerInfo0, "l3");
             m_MyGetHonor = ObjectCommon.GetChildUILabel(playerInfo0, "l4");
             m_MyHeadImg = ObjectCommon.GetChildUISprite(playerInfo0, "head");
             // Binds the head sprite to the icon helper so that later SetIcon calls in
             // FlushSummaryData draw onto it.
             m_MyHeadIconBase.SetSprite(m_MyHeadImg);//设置头像
             m_MyLose = ObjectCommon.GetChild(playerInfo0, "lose", false);
             m_MyWinGo = ObjectCommon.GetChild(playerInfo0, "win", false);
             m_MyPingGo = ObjectCommon.GetChild(playerInfo0, "ping", false);
         }
         if (null != playerInfo1)
         {
             m_OtherName = ObjectCommon.GetChildExUIRichLabel(playerInfo1, "l1");
             m_OtherLevel = ObjectCommon.GetChildUILabel(playerInfo1, "l0");
             m_OtherPower = ObjectCommon.GetChildUILabel(playerInfo1, "l2");
             m_OtherGetScore = ObjectCommon.GetChildUILabel(playerInfo1, "l3");
             m_OtherGetHonor = ObjectCommon.GetChildUILabel(playerInfo1, "l4");
             m_OtherHeadImg = ObjectCommon.GetChildUISprite(playerInfo1, "head");
             m_OtherHeadIconBase.SetSprite(m_OtherHeadImg);//设置头像
             m_OtherLose = ObjectCommon.GetChild(playerInfo1, "lose", false);
             m_OtherWinGo = ObjectCommon.GetChild(playerInfo1, "win", false);
             m_OtherPingGo = ObjectCommon.GetChild(playerInfo1, "ping", false);
         }

        // The three full-panel result banners start hidden, and FlushSummaryState later switches
        // on the one that matches the result. Each banner's UIEffectControl is a candidate for
        // m_ShowEffect.
        m_WinGo= ObjectCommon.GetChild(gameObject, "Anchor/win", false);
        if (m_WinGo != null)
        {
            m_WinGo.SetActive(false);    //默认情况设置成隐藏
            m_PlyaerWin = m_WinGo.GetComponent<UIEffectControl>();
        }
        m_LoseWindow = ObjectCommon.GetChild(gameObject, "Anchor/lose", false);
        if (null != m_LoseWindow)
        {
            m_LoseWindow.SetActive(false);//默认情况设置成隐藏
            m_PlyaerLose = m_LoseWindow.GetComponent<UIEffectControl>();
        }
        m_PingGo = ObjectCommon.GetChild(gameObject, "Anchor/ping", false);
        if (null != m_PingGo)
        {
            m_PingGo.SetActive(false);
            m_PlyaerPing = m_PingGo.GetComponent<UIEffectControl>();
        }

        // The "Anchor/Texture" button acts as the close button. Its handler ignores clicks during
        // the opening period measured from mShowTime.
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Texture");
        if (null != closeBtn)
        {
            EventDelegate.Set(closeBtn.onClick, new EventDelegate.Callback(OnClickCloseBtn));
        }
        //音效的播放
        GameObject music = ObjectCommon.GetChild(gameObject, "Anchor/music", false);
        if (music != null)
        {
            // Either sound may stay null; FlushSummaryState checks each before playing.
            m_WinSound = ObjectCommon.GetChildComponent<UIPlaySound>(music, "win");
            m_LoseSound = ObjectCommon.GetChildComponent<UIPlaySound>(music, "lose");
        }
        #endregion
    }

    /// <summary>
    /// Drops the widget references and clears both head icon helpers. After this the helpers are
    /// null, so FlushSummaryData skips setting head icons instead of writing to them.
    /// </summary>
    public override void OnRemove()
    {
        m_MyName = null;
        m_OtherName = null;
        m_MyPower = null;
        m_OtherPower = null;
        m_MyGetScore = null;
        m_OtherGetScore = null;
        m_MyGetHonor = null;
        m_OtherGetHonor = null;
        m_LoseWindow = null;//失败界面
        m_MyLose = null;
        m_MyWinGo = null;
        m_MyPingGo = null;
        m_OtherLose = null;
        m_OtherWinGo = null;
        m_OtherPingGo = null;
        m_PlyaerWin = null;
        m_PlyaerPing = null;
        m_PlyaerLose = null;
        m_ShowEffect = null;
        if (m_MyHeadIconBase != null)
        {
            m_MyHeadIconBase.Clear();
            m_MyHeadIconBase = null;
        }

        if (m_OtherHeadIconBase != null)
        {
            m_OtherHeadIconBase.Clear();
            m_OtherHeadIconBase = null;
        }
    }
    /// <summary>
    /// 窗口关闭
    /// </summary>
    public override void OnClose()
    {
    }

    /// <summary>
    /// 窗口打开
    /// </summary>
    public override void OnShow(object showParam = null)
    {      
        // Start time for the close-button lock checked in OnClickCloseBtn.
        mShowTime = Time.time;
        DungeonManager dungeonManaer = T3GameClient.Singleton<DungeonManager>.GetInstance();
        // When the dungeon is not PvP, the panel fills nothing itself and only posts a
        // GEShowWindow event naming this panel. The countdown is not reset on this path.
        if (!dungeonManaer.GetPvP())//是PVE 竞技场
        {
            ClientEvent evt = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShowWindow);
            if (null != evt)
                evt.AddParameter("arena_summary_panel1");
        }
        else//PVP竞技场
        {
            // The order matters here. FlushData2UI runs FlushSummaryState, which assigns
            // m_ShowEffect, so ShowEffect must come after it or it would play nothing, or the
            // effect left from an earlier show.
            mLeftTime = 60;
            FlushData2UI();
            ShowEffect();
        }
    }
    /// <summary>
    /// 竞技场离开
    /// </summary>
    void Update()
    {
            // The int cast truncates toward zero, so the exit fires once less than one second
            // remains. Starting from 60, after 59.2 seconds mLeftTime is 0.8, (int)0.8 is 0, and
            // the panel leaves the dungeon and closes.
            mLeftTime -= Time.deltaTime;
            if ((int)mLeftTime <= 0)
            {
                T3GameClient.Singleton<DungeonManager>.GetInstance().LeaveDungeon();
                Close();//倒计时结束 去关闭界面
            }
    }
    
    void Close()
    {
        // Closes this window by its name through GameUIManager's rollback close.
        GameUIManager.instance.CloseWindowToRollback("arena_summary_panel1");
    }
    /// <summary>
    /// 显示特效
    /// </summary>
    void ShowEffect()
    {
        // m_ShowEffect stays null until FlushSummaryState assigns one, and in that case nothing
        // plays.
        if (null != m_ShowEffect)
            m_ShowEffect.OnShow();
    }
    /// <summary>
    /// 得到阵营图标文本
    /// </summary>
    /// <param name="campty"></param>
    /// <returns></returns>
    string GetCampName(int campty)
    {
        // Only camp types 1 to 4 produce icon text. Zero, negatives and 5 or more give an empty
        // string, so the name is then shown without a camp prefix.
        if (campty <= 0 || campty >= 5)
        {
            return string.Empty;
        }
         StringBuilder sb = new StringBuilder();        
        // The localized "SSCampIcon" pattern receives the camp number as its {0} argument; for
        // example, camp 2 is formatted with "2".
        sb.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCampIcon"),campty.ToString());
        return sb.ToString();
    }
    /// <summary>
    /// 自身战斗分析
    /// </summary>
    /// <param name="vitorStatics">胜方统计</param>
    /// <param name="failureStatics">负方统计</param>
    void FlushSummaryState(DungeonPvPStatics vitorStatics, DungeonPvPStatics failureStatics)
    {
        // Returns with nothing changed if either stats object or the user entity is missing,
        // leaving all banners hidden and m_ShowEffect unassigned.
        if (vitorStatics == null || failureStatics == null)
        {
            return;
        }

        UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        // A draw is decided by PvPManager, not by the stats. It shows the draw banner and both
        // players' draw markers, hides every win and lose marker, and plays the lose sound.
        if (T3GameClient.Singleton<PvPManager>.GetInstance().PvPIsDraw() == true)//平局了
        {
            #region 玩家的状态
            m_ShowEffect = m_PlyaerPing;
            if (null != m_PingGo)
               m_PingGo.SetActive(true);
            if (null != m_MyPingGo)
                m_MyPingGo.SetActive(true);
            if (null != m_OtherPingGo)
                m_OtherPingGo.SetActive(true);
            if (null != m_WinGo)
                   m_WinGo.SetActive(false);
            if (null != m_MyWinGo)
                m_MyWinGo.SetActive(false);
            if (null != m_OtherWinGo)
                   m_OtherWinGo.SetActive(false);
           if (null != m_LoseWindow)
                  m_LoseWindow.SetActive(false);
            if (null != m_MyLose)
                m_MyLose.SetActive(false);
            if (null != m_OtherLose)
                 m_OtherLose.SetActive(false);
            #endregion

            if (null != m_LoseSound)
                m_LoseSound.Play();
        }
        else
        {
            if (null != m_PingGo)
                m_PingGo.SetActive(false);
            if (null != m_MyPingGo)
                m_MyPingGo.SetActive(false);
            if (null != m_OtherPingGo)
                m_OtherPingGo.SetActive(false);

            // Otherwise the user counts as the winner only when their dataset id equals the
            // victor's mPlayerDataSetId; any other id is handled as a loss.
            if (userEntity.GetDatasetId() == vitorStatics.mPlayerDataSetId)//胜了
            {
                #region 玩家的状态
                m_ShowEffect = m_PlyaerWin;
                if (null != m_WinGo)
                   m_WinGo.SetActive(true);
                if (null != m_MyWinGo)
                   m_MyWinGo.SetActive(true);
                // In the win case, both m_MyWinGo and m_OtherWinGo are switched on and both lose
                // markers are switched off.
                if (null != m_OtherWinGo)
                      m_OtherWinGo.SetActive(true);
                if (null != m_LoseWindow)
                   m_LoseWindow.SetActive(false);
                if (null != m_MyLose)
                    m_MyLose.SetActive(false);
                if (null != m_OtherLose)
                      m_OtherLose.SetActive(false);
                #endregion
                if (null != m_WinSound)
                    m_WinSound.Play();
            }
            else//负了
            {
                #region 玩家的状态
                m_ShowEffect = m_PlyaerLose;
                if (null != m_WinGo)
                       m_WinGo.SetActive(false);
                if (null != m_MyWinGo)
                       m_MyWinGo.SetActive(false);
                if (null != m_OtherWinGo)
                       m_OtherWinGo.SetActive(false);
                if (null != m_LoseWindow)
                    m_LoseWindow.SetActive(true);
                if (null != m_MyLose)
                    m_MyLose.SetActive(true);
                // Likewise, a loss shows the lose marker on both player slots and hides both win
                // markers.
                if (null != m_OtherLose)
                    m_OtherLose.SetActive(true);
                #endregion

                if (null != m_LoseSound)
                    m_LoseSound.Play();
            }
        }
    }

    /// <summary>
    /// 战斗分析数据
    /// </summary>
    /// <param name="vitorStatics">胜方统计的</param>
    /// <param name="failureStatics">负方统计的</param>
    /// <param name="pVic">胜方实体</param>
    /// <param name="pFail">负方实体</param>
    void FlushSummaryData(DungeonPvPStatics vitorStatics, DungeonPvPStatics failureStatics, PlayerEntity pVic, PlayerEntity pFail)
    {//显示
        // Two directory/name pairs receive the two players' head icon paths through ref arguments.
        string szLoadTexDir = String.Empty;
        string szTexName = String.Empty;
        string szDefLoadTexDir = String.Empty;
        string szDefTexName = String.Empty;

        if (vitorStatics == null || failureStatics == null)
        {
            return;
        }

        UserEntity userEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        #region 安排标签
        string campName = string.Empty;
        // This is the same id test as in FlushSummaryState. When the user is the victor, the
        // victor's stats go to the m_My* widgets and the loser's to m_Other*. Otherwise the sides
        // swap, so the loser's stats fill m_My*.
        if (userEntity.GetDatasetId() == vitorStatics.mPlayerDataSetId)//说明是胜方为自己
        {
            #region 设置角色一的头像
            // An empty player name falls back to the localized "victor" string with no camp
            // prefix. Otherwise the camp icon text is placed before the name.
            if (string.IsNullOrEmpty(vitorStatics.mPlayerName))
            {
                campName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("victor");
            }
            else
            {
                campName = string.Format("{0}{1}",
                     GetCampName(vitorStatics.mPlayerCamp), vitorStatics.mPlayerName);
            }
            if (null != m_MyName)
            {
                m_MyName.text = campName;
            }
            // Head icons are set only when both player entities and both icon helpers exist. If
            // either entity was not found as a PlayerEntity, neither icon changes.
            if(pVic != null && m_MyHeadIconBase != null && pFail != null && m_OtherHeadIconBase != null)
            {
                pVic.GetHeadIcon(ref szLoadTexDir, ref szTexName);
                m_MyHeadIconBase.SetIcon(szLoadTexDir, szTexName, DefaultIconType.DIT_Item);

                pFail.GetHeadIcon(ref szDefLoadTexDir, ref szDefTexName);
                m_OtherHeadIconBase.SetIcon(szDefLoadTexDir, szDefTexName, DefaultIconType.DIT_Item);
            }

            if (null != m_MyPower && null != m_MyGetScore && null != m_MyGetHonor && null != m_MyLevel)
            {
                // The power text is the localized "LBD_CombatPower" label followed by the battle
                // score, for example that label plus "12345". Score, honor and level are plain
                // numbers.
                m_MyPower.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LBD_CombatPower") + vitorStatics.mPlayerBattleScore.ToString();
                m_MyGetScore.text = vitorStatics.mPvPScore.ToString();
                m_MyGetHonor.text = vitorStatics.mPvPHonor.ToString();
                m_MyLevel.text  = vitorStatics.mPlayerLevel.ToString();

                // Both branches set green, so the user's values as victor are green whether or not
                // the match was a draw.
                if (T3GameClient.Singleton<PvPManager>.GetInstance().PvPIsDraw() == true)//平局了
                {
                    m_MyPower.color = Color.green;
                    m_MyGetScore.color = Color.green;
                    m_MyGetHonor.color = Color.green;
                }
                else
                {
                    m_MyPower.color = Color.green;
                    m_MyGetScore.color = Color.green;
                    m_MyGetHonor.color = Color.green;
                }
            }
            #endregion
            #region 设置角色2的头像
            if (string.IsNullOrEmpty(failureStatics.mPlayerName))
            {
                campName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("failer");
            }
            else
            {
                campName = string.Format("{0}{1}",
                     GetCampName(failureStatics.mPlayerCamp), failureStatics.mPlayerName);
            }
            if (null != m_OtherName)
            {
                m_OtherName.text = campName;
            }
            if (null != m_OtherPower && null != m_OtherGetScore && null != m_OtherGetHonor && null != m_OtherLevel)
            {
                m_OtherPower.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LBD_CombatPower") + failureStatics.mPlayerBattleScore.ToString();
                m_OtherGetScore.text = failureStatics.mPvPScore.ToString();
                m_OtherGetHonor.text = failureStatics.mPvPHonor.ToString();
                string lv = failureStatics.mPlayerLevel.ToString();
                m_OtherLevel.text = lv;
 
                // The opponent's values turn red when the user won outright and stay green on a
                // draw.
                if (T3GameClient.Singleton<PvPManager>.GetInstance().PvPIsDraw() == true)//平局了
                {
                    m_OtherPower.color = Color.green;
                    m_OtherGetScore.color = Color.green;
                    m_OtherGetHonor.color = Color.green;
                }
                else
                {
                    m_OtherPower.color = Color.red;
                    m_OtherGetScore.color = Color.red;
                    m_OtherGetHonor.color = Color.red;
                }
            }
            #endregion

        }
        else
        {
            #region 设置角色1的头像
            if (string.IsNullOrEmpty(vitorStatics.mPlayerName))
            {
                campName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("victor");
            }
            else
            {
                campName = string.Format("{0}{1}",
                     GetCampName(vitorStatics.mPlayerCamp), vitorStatics.mPlayerName);
            }
            if (null != m_OtherName)
            {
                m_OtherName.text = campName;
            }

            if (null != m_OtherPower && null != m_OtherGetScore && null != m_OtherGetScore && null != m_OtherLevel)
            {
                m_OtherPower.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LBD_CombatPower") + vitorStatics.mPlayerBattleScore.ToString();
                m_OtherGetScore.text = vitorStatics.mPvPScore.ToString();
                m_OtherGetHonor.text = vitorStatics.mPvPHonor.ToString();
                m_OtherLevel.text = vitorStatics.mPlayerLevel.ToString();

                // Here the opponent is the victor, and their values are green in both cases.
                if (T3GameClient.Singleton<PvPManager>.GetInstance().PvPIsDraw() == true)//平局了
                {
                    m_OtherPower.color = Color.green;
                    m_OtherGetScore.color = Color.green;
                    m_OtherGetHonor.color = Color.green;
                }
                else
                {
                    m_OtherPower.color = Color.green;
                    m_OtherGetScore.color = Color.green;
                    m_OtherGetHonor.color = Color.green;
                }
            }
            #endregion
            #region 设置角色2的头像
            if (string.IsNullOrEmpty(failureStatics.mPlayerName))
            {
                campName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("failer");
            }
            else
            {
                campName = string.Format("{0}{1}",
                     GetCampName(failureStatics.mPlayerCamp), failureStatics.mPlayerName);
            }
            if (null != m_MyName)
            {
                m_MyName.text = campName;
            }
            if (null != m_MyPower && null != m_MyGetScore && null != m_MyGetHonor && null != m_MyLevel)
            {
                m_MyPower.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LBD_CombatPower") + failureStatics.mPlayerBattleScore.ToString();
                m_MyGetScore.text = failureStatics.mPvPScore.ToString();
                m_MyGetHonor.text = failureStatics.mPvPHonor.ToString();
                m_MyLevel.text  = failureStatics.mPlayerLevel.ToString();

                // The user's values as loser are red unless PvPManager reports a draw.
                if (T3GameClient.Singleton<PvPManager>.GetInstance().PvPIsDraw() == true)//平局了
                {
                    m_MyPower.color = Color.green;
                    m_MyGetScore.color = Color.green;
                    m_MyGetHonor.color = Color.green;
                }
                else
                {
                    m_MyPower.color = Color.red;
                    m_MyGetScore.color = Color.red;
                    m_MyGetHonor.color = Color.red;
                }
            }
            #endregion

            // The slots are swapped compared with the victor branch: the loser's head goes to the
            // user's slot and the victor's to the opponent's.
            if (pVic != null && m_MyHeadIconBase != null && pFail != null && m_OtherHeadIconBase != null)
            {
                pFail.GetHeadIcon(ref szLoadTexDir, ref szTexName);
                m_MyHeadIconBase.SetIcon(szLoadTexDir, szTexName, DefaultIconType.DIT_Item);

                pVic.GetHeadIcon(ref szDefLoadTexDir, ref szDefTexName);
                m_OtherHeadIconBase.SetIcon(szDefLoadTexDir, szDefTexName, DefaultIconType.DIT_Item);
            }
        }
        #endregion
    }

    /// <summary>
    /// 刷新战斗分析数据到界面
    /// </summary>
    void FlushData2UI()
    {//显示
        // Index 0 of mPvPStatics is read as the winner's stats and index 1 as the loser's. The
        // same indices are used on a draw; only PvPManager.PvPIsDraw changes the display.
        DungeonPvPStatics vitorStatics = T3GameClient.Singleton<PvPManager>.GetInstance().mPvPStatics[0];
        DungeonPvPStatics failureStatics = T3GameClient.Singleton<PvPManager>.GetInstance().mPvPStatics[1];

        if (vitorStatics == null || failureStatics == null)
        {
            return;
        }
        //胜方实体
        EntityCL acceptEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(vitorStatics.mPlayerDataSetId);
        //负方实体
        EntityCL targetEntity = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(T3GameClient.Singleton<PvPManager>.GetInstance().mPvPStatics[1].mPlayerDataSetId);
        // The as casts give null if an entity was not found or is not a PlayerEntity. In that case
        // FlushSummaryData leaves both head icons unchanged.
        PlayerEntity acceptEntiyPlayer = acceptEntity as PlayerEntity;
        PlayerEntity targetEntityPlayer = targetEntity as PlayerEntity;
        //显示胜负图标
        FlushSummaryState(vitorStatics, failureStatics);
        //显示数据
        FlushSummaryData(vitorStatics, failureStatics, acceptEntiyPlayer, targetEntityPlayer);
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    void OnClickCloseBtn()
    {
        // Clicks are ignored until Setting.MeleeSummaryTime seconds have passed since OnShow. If
        // that setting were 3 and the panel opened at 10.0, a click at 12.5 would do nothing and a
        // click at 13.1 would close the panel.
        if (Time.time - mShowTime < Setting.MeleeSummaryTime)//横幅过后可以关闭
        {
            return;
        }       
        Close();
        // Here the window closes before leaving the dungeon, the reverse of the order used in
        // Update.
        T3GameClient.Singleton<DungeonManager>.GetInstance().LeaveDungeon();
    }
}
