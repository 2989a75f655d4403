/*
 * Tracks a quest-giver state and icon position for each NPC alias, and maps quest and giver states
 * to icon names. CNPCMissionGiverDesc stores a state and whether the last update changed it.
 * QuestIconManager is a single instance created on first use. Its dictionary, keyed by NPC alias,
 * is read when a creature entity is added so that entity's quest icon can be set from the stored
 * state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
	public class CNPCMissionGiverDesc
	{
		public TNPCMissionGiverState _MissionGiverState;
		bool _HasChanged;
		public Vector2 _IconPos;		// 头像上的位置
		public CNPCMissionGiverDesc(){_MissionGiverState	= TNPCMissionGiverState.AwaitingFirstData;_HasChanged = false;}
		
		public TNPCMissionGiverState GetState(){return _MissionGiverState;}
		public bool HasChanged(){return _HasChanged;}
		public void SetChanged(bool changed){_HasChanged = changed;}
		
		/// <summary>
		/// Sets the changed flag only when the new state differs from the stored one, then
		/// overwrites the state and position and returns that flag, so repeating the same state
		/// gives false.
		/// </summary>
		public bool UpdateMissionAvailabilityForThisChar(TNPCMissionGiverState state,Vector2 pos)
		{
			_HasChanged = (state == _MissionGiverState)? false:true;
            _MissionGiverState = state;
            _IconPos = pos;
			return _HasChanged;
		}

	}

    public class QuestIconManager
    {
        private uint aliasNpc;
        private uint stateNpc;
        public static QuestIconManager Instance = null;
        public Dictionary<uint, CNPCMissionGiverDesc> MissionGiverDescList
            = new Dictionary<uint, CNPCMissionGiverDesc>();
        public void Free()
        { 
        
        }
        /// <summary>
        /// Creates the instance on the first call and returns the same one after that.
        /// </summary>
        public static QuestIconManager GetInstance()
        {
            if (Instance == null)
            {
                Instance = new QuestIconManager();
            }

            return Instance;
        }
		/// <summary>
		/// Reads the entity id from parameter 0 and the sheet id from parameter 1, and logs then
		/// returns when the sheet is unknown. Only a creature sheet whose character entity is found
		/// and whose alias has an entry gets its icon set, from the stored state cast to uint.
		/// </summary>
		void OnEntityAdded(ClientEvent eve)
		{
			byte	eid = 0	;
			uint	sheetID = 0	;
			
			eve.GetParameterByte(ref eid, 0);
			eve.GetParameterUInt32(ref sheetID, 1);
			BellaZo.EntitySheet entitySheet = SheetManager.GetInstance().GetSheetByID(sheetID);
			if(entitySheet == null)
            {
                ClientCommon.Log("can't find sheet id " + sheetID);
				return;
            }
		
			CharacterEntity entity = EntityManager.GetInstance().GetEntity(eid) as CharacterEntity;
			if(entity!=null && entitySheet.mSheetType == BellaZo.EntitySheet.ESheetType.eST_Creature)
			{
                bool find = QuestIconManager.GetInstance().MissionGiverDescList.ContainsKey(entity.GetNpcAlias());
				if(find)
                {
                    entity.SetQuestStateIcon(
                        (uint)QuestIconManager.GetInstance().MissionGiverDescList[entity.GetNpcAlias()].GetState());
                }
			}
		}
        public static uint EntityToAlias(EntityCL entity)
        {
            return entity.GetNpcAlias();
 
        }
        /// <summary>
        /// clear the list when you leave the game 
        /// </summary>
        public void clear()
        {
            MissionGiverDescList.Clear();
        }
        /// <summary>
        /// 返回任务状态图
        /// </summary>
        public string GetQuestIconImg(Common.EQuestState state)
        {
            // Returns markup wrapping the icon name for three quest states; any other state gives
            // an empty string.
            string result = string.Empty;
            if (state == Common.EQuestState.PreReqDoneNotAccept)
            {
                result = "<I=0,16,14,0>Quest_Icon_canpick</I>";
            }
            else if (state == Common.EQuestState.PreReqDoneNotCommit)
            {
                result = "<I=0,16,14,0>Quest_Icon_cancommit</I>";
            }
            else if (state == Common.EQuestState.PreReqFailRunning)
            {
                result = "<I=0,16,14,0>Quest_Icon_ing</I>";
            }
 
            return result;
        }
		public string GetQuestSymbol(TNPCMissionGiverState state)
		{
			// Maps giver states to the same icon names as GetQuestIconImg but without markup:
			// taken missions get the in-progress icon and done missions get the commit icon, and
			// any other state gives an empty string.
			string result  = string.Empty;
			if(state == TNPCMissionGiverState.ListHasAlreadyTakenMissions)
			{result = "Quest_Icon_ing";}
			else if(state == TNPCMissionGiverState.ListHasAvailableMission)
			{result = "Quest_Icon_canpick";}
			else if(state == TNPCMissionGiverState.ListHasAlreadyDoneMissions)
			{result = "Quest_Icon_cancommit";}
			return result;
		}
		public uint GetAlias()
		{
			return aliasNpc;			
		}
		public uint GetState()
		{
			return stateNpc;
		}
    }
}
