/*
 * Plays a map-specific animation effect on the player for kill streaks and deaths, driven by an
 * XML config. KillAndDeadEffectManager registers its loader with ConfigLoaderManager in Init; the
 * loader deserializes the XML into KillAndDeadTotalCfg. Its play methods pick the entry for the
 * current map ID and let that entry fetch the AnimationFxSetData through BattleDataManager and
 * play it on the user entity. Any missing piece along the way makes the call do nothing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using T3GameClient;
using Assets.Scripts.Logic.Utility;
using Common;
using UnityEngine;

namespace  BattleModule
{
    public class KillAndDeadCfgData
    {
        public int map_id;
        public int continue_kill_afx;
        public int dead_afx;

        public void PlayContinueKillAfx()
        {
            // Nothing plays without a player entity; an effect ID of 0 or one with no record also
            // ends the call.
            var userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null) return;

            var animFxSetData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.ANIMATION_FX, continue_kill_afx) as BattleModule.AnimationFxSetData;
            if (animFxSetData == null) return;
            userEntity.PlayAnimationFxSet(animFxSetData);
        }

        public void PlayDeadAfx()
        {
            var userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null) return;

            var animFxSetData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.ANIMATION_FX, dead_afx) as BattleModule.AnimationFxSetData;
            if (animFxSetData == null) return;
            userEntity.PlayAnimationFxSet(animFxSetData);
        }
    }

    /// <summary>
    /// Root element kill_dead_afx, with each one_data child becoming one list entry.
    /// </summary>
    [XmlRoot("kill_dead_afx")]
    public class KillAndDeadTotalCfg
    {
        [XmlElement(ElementName = "one_data")]
        public List<KillAndDeadCfgData> killAndDead_list = new List<KillAndDeadCfgData>();

        public void PlayContinueKillAfx()
        {
            var mapId = Singleton<GameClient>.GetInstance().MapID;
            var kadCfg = FindKillAndDeadCfg(mapId);
            if (kadCfg == null) return;
            kadCfg.PlayContinueKillAfx();
        }

        public void PlayDeadAfx()
        {
            var mapId = Singleton<GameClient>.GetInstance().MapID;
            var kadCfg = FindKillAndDeadCfg(mapId);
            if (kadCfg == null) return;
            kadCfg.PlayDeadAfx();
        }

        /// <summary>
        /// Returns the first non-null entry whose map_id equals the given map, or null.
        /// </summary>
        private KillAndDeadCfgData FindKillAndDeadCfg(int mapId)
        {
            KillAndDeadCfgData cfg = null;
            for (int i = 0; i < killAndDead_list.Count; i++)
            {
                cfg = killAndDead_list[i];
                if (cfg == null || cfg.map_id != mapId) continue;
                return cfg;
            }
            return null;
        }
    }

    public class KillAndDeadEffectManager : Singleton<KillAndDeadEffectManager>
    {
        private KillAndDeadTotalCfg mKillAndDeadCfg;

        public void Init()
        {
            // Passes the XML loader and Clear as callbacks for this config ID and name.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eKillAndDeadEffectConfig, "kill_dead_afx", LoadKillDeadEffectConf, Clear);            
        }

        public void Clear()
        {
            mKillAndDeadCfg = null;
        }

        private void LoadKillDeadEffectConf(string xmlText)
        {
            // Clearing first means a failed or empty load leaves no config, so the play methods do
            // nothing rather than use old data.
            Clear();

            if (string.IsNullOrEmpty(xmlText))
            {
                return;
            }

            try
            {
                mKillAndDeadCfg = GenericXmlSerializer.ReadFromXmlString<KillAndDeadTotalCfg>(xmlText);
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning(ex.ToString());
            }
        }

        public void PlayContinueKillAfx()
        {
            // Does nothing until a config has been loaded.
            if (mKillAndDeadCfg == null) return;
            mKillAndDeadCfg.PlayContinueKillAfx();
        }

        public void PlayDeadAfx()
        {
            if (mKillAndDeadCfg == null) return;
            mKillAndDeadCfg.PlayDeadAfx();
        }
    }
}
