/*
 * Stores the kill count, plays the streak effect and opens the combathits_panel window, unless
 * GameClient forbids the prompt right now.
 */
using Common;
using UnityEngine;
using T3GameClient;
using BattleModule;
/// <summary>
/// 杀人飘字特效管理
/// </summary>
public class KillPlayerPromptManager : Singleton<KillPlayerPromptManager>
{
    //显示杀死玩家的个数
    public int mKillPlayerNum;

    /// <summary>
    /// 加载连续击杀飘字特效页面
    /// </summary>
    public void ShowKillPlayerPromptUI(int killPlayerNum)
    {
        if (!Singleton<GameClient>.Instance.isCanShowKillPlayerPrompt())
        {
            return;
        }

        // Set before ShowWindow, so a panel that reads mKillPlayerNum in OnShow, as
        // KillPlayerPromptPanel does, sees the new count.
        mKillPlayerNum = killPlayerNum;
        Singleton<KillAndDeadEffectManager>.GetInstance().PlayContinueKillAfx();
        GameUIManager.instance.ShowWindow("combathits_panel", true, null);
    }
}
