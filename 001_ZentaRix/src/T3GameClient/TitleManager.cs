using System.Collections.Generic;
using BellaZo;
using Common;
using LorvoNor;
using UnityEngine;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The titles the player owns, as the server reports them one by one (TITLE:ACTIVE), with the
    /// time left on timed titles, and the title sheets sorted by category for the title panel.
    /// Only one title is worn at a time.
    /// </summary>
    public class TitleManager : Singleton<TitleManager>
    {
        private Dictionary<uint, TitleStateInfo> mStates = new Dictionary<uint, TitleStateInfo>();
        private List<TitleSheet>[] mTypeSheetsMap;

        /// <summary>
        /// Reads one title's state: sheet id, active flag, worn flag and the seconds left (0: no
        /// limit). Raises GETitleStateChange with the sheet id.
        /// </summary>
        public void ChangeTitleStateInfo(ref BitMemStream impulse)
        {
            uint sheetId = 0;
            bool isActive = false;
            bool isUse = false;
            uint remainTime = 0;
            impulse.Serial(ref sheetId);
            impulse.Serial(ref isActive);
            impulse.Serial(ref isUse);
            impulse.Serial(ref remainTime);

            TitleStateInfo info;
            if (!mStates.TryGetValue(sheetId, out info))
            {
                info = new TitleStateInfo();
                info.mSheetId = sheetId;
                mStates[sheetId] = info;
            }
            info.mIsActive = isActive;
            info.mIsUse = isUse;
            info.mEndTime = remainTime > 0 ? Time.realtimeSinceStartup + remainTime : 0f;
            if (isUse)
            {
                foreach (TitleStateInfo other in mStates.Values)
                {
                    if (other != info)
                    {
                        other.mIsUse = false;
                    }
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETitleStateChange, sheetId);
        }

        /// <summary>
        /// Null for a title the player does not own.
        /// </summary>
        public TitleStateInfo GetTitleStateInfoBySheetId(uint sheetId)
        {
            TitleStateInfo info;
            mStates.TryGetValue(sheetId, out info);
            return info;
        }

        /// <summary>
        /// Seconds left on a timed title; 0 for a title without a limit, run out or not owned.
        /// </summary>
        public double GetRemainTime(uint sheetId)
        {
            TitleStateInfo info = GetTitleStateInfoBySheetId(sheetId);
            if (info == null || info.mEndTime <= 0f)
            {
                return 0;
            }
            return Mathf.Max(0f, info.mEndTime - Time.realtimeSinceStartup);
        }

        /// <summary>
        /// A timed title whose time has run out becomes inactive and is taken off.
        /// </summary>
        public void OnUpdate()
        {
            float now = Time.realtimeSinceStartup;
            foreach (TitleStateInfo info in mStates.Values)
            {
                if (info.mIsActive && info.mEndTime > 0f && info.mEndTime <= now)
                {
                    info.mIsActive = false;
                    info.mIsUse = false;
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETitleStateChange, info.mSheetId);
                }
            }
        }

        /// <summary>
        /// Wears or takes off the title; the server answers with its new state.
        /// </summary>
        public void SendMsg(uint sheetId)
        {
            MsgTitle.SendUseOrUnuseTitle(sheetId);
        }

        /// <summary>
        /// Sorts the title sheets into the panel's categories, indexed by EPropertyTitleType.
        /// </summary>
        public void InitTitleManager()
        {
            mTypeSheetsMap = new List<TitleSheet>[4];
            for (int i = 0; i < mTypeSheetsMap.Length; i++)
            {
                mTypeSheetsMap[i] = new List<TitleSheet>();
            }
            List<EntitySheet> sheets = Singleton<SheetManager>.GetInstance().GetAllSheets((SheetType)EntitySheet.ESheetType.eST_Title);
            if (sheets == null)
            {
                return;
            }
            for (int i = 0; i < sheets.Count; i++)
            {
                TitleSheet sheet = sheets[i] as TitleSheet;
                if (sheet == null)
                {
                    continue;
                }
                EPropertyTitleType type;
                switch (sheet.GetTitleType())
                {
                    case ETitleType.GrowUp: type = EPropertyTitleType.EPropertyTitleType_CZ; break;
                    case ETitleType.Achievement: type = EPropertyTitleType.EPropertyTitleType_CJ; break;
                    case ETitleType.Honour: type = EPropertyTitleType.EPropertyTitleType_RY; break;
                    default: type = EPropertyTitleType.EPropertyTitleType_OTHER; break;
                }
                mTypeSheetsMap[(int)type].Add(sheet);
            }
        }

        public List<TitleSheet>[] GetTypeSheetsMap()
        {
            return mTypeSheetsMap;
        }

        public void Clear()
        {
            mStates.Clear();
        }
    }
}
