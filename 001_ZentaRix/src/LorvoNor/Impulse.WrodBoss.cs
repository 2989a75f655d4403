/*
 * Routes world-boss dungeon messages to the WorldBossManager singleton, keyed by text names such
 * as DUNGN:WB_START rather than enum IDs. Each handler passes the stream on by reference without
 * reading from it. The manager's OnRecv and OnEnd methods do all the decoding, and any advance of
 * the read position happens there.
 */
using ZenraLix;
using T3GameClient;


namespace LorvoNor
{
    internal class MsgWorldBoss : MsgSuperFather
    {
        public MsgWorldBoss()
        {
        }

        public override void RegisterMessageHandler()
        {
            AddMessageHandler("DUNGN:DMG_LIST", ImpulseWBDamage);
            AddMessageHandler("DUNGN:WB_RESULT", ImpulseWBResult);
            AddMessageHandler("DUNGN:WB_START", ImpulseWBStart);
            AddMessageHandler("DUNGN:MULTI_ACTIVITY_END", ImpulseMultiActivityEnd);
			
        }

        //处理世界boss战斗界面伤害输出信息
        public void ImpulseWBDamage(ref BitMemStream impulse)
        {
            WorldBossManager WBMgr = Singleton<WorldBossManager>.GetInstance();
            WBMgr.OnRecvDamage(ref impulse);
        }

        //处理世界boss战斗界面结果
        public void ImpulseWBResult(ref BitMemStream impulse)
        {
            WorldBossManager WBMgr = Singleton<WorldBossManager>.GetInstance();
            WBMgr.OnRecvResult(ref impulse);
        }
        
        //处理世界boss战斗界面开始(world boss战中，玩家进入战斗界面发送给玩家或world boss开启后，玩家登录时发送给玩家)
        public void ImpulseWBStart(ref BitMemStream impulse)
        {
            WorldBossManager WBMgr = Singleton<WorldBossManager>.GetInstance();
            WBMgr.OnRecvStart(ref impulse);
        }
		
		/// <summary>
		/// Unlike the other three handlers, this one handles the multi-activity end message and
		/// calls OnEnd rather than an OnRecv method.
		/// </summary>
		public void ImpulseMultiActivityEnd(ref BitMemStream impulse)
		{
			Singleton<WorldBossManager>.GetInstance().OnEnd(ref impulse);
		}
	}
}
