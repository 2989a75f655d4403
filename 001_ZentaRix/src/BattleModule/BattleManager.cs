/*
 * Per-frame hook: each Update call advances the skill manager first, then the action report
 * manager.
 */
using UnityEngine;

namespace BattleModule
{
    public class BattleManager : T3GameClient.Singleton<BattleManager>
    {       
        // 外部使用更新时间
        public void Update()
        {
            //技能管理器
            T3GameClient.Singleton<SkillManager>.GetInstance().Update();

			//调用释放技能上报
			T3GameClient.Singleton<ActionReportManager>.GetInstance().Update();
        }   
    }
}
