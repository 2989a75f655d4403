/*
 * Wraps one activity-entry record so the rest of the client can read it as a sheet. Serial fills
 * the held DfnActivityEntry from a MemStream and then calls AfterSerial, and BuildSheet only tags
 * the sheet type. Every other member reads one record field, except GetTipIcon, which splits a
 * combined value.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class ActivityEntrySheet : EntitySheet
    {
        /// <summary>
        /// Counter types of an entry (GetCounterType), in the numbers of T3GameClient.ECounterType.
        /// Nothing numbers the time-cycled organised activities, so they take the next free value
        /// after ECounterType's members (36).
        /// </summary>
        public enum enCounter
        {
            /// <summary>
            /// Arena entries reuse the client's own counter number, so GetCounterType results can
            /// be compared directly with these members.
            /// </summary>
            e_Counter_DuetsArena = T3GameClient.ECounterType.counter_arena,
            e_Counter_TupleOrganized = 36,
        }

        /// <summary>
        /// Created at construction, so getters return defaults rather than failing before Serial
        /// runs. Serial then fills this same object.
        /// </summary>
        DfnActivityEntry mActivityEntry = new DfnActivityEntry();

        public override bool Serial(ref MemStream memStream)
        {
            mActivityEntry.Serial(ref memStream);
            // Called only once the record has been read, so any post-processing sees populated
            // fields.
            AfterSerial();
            return true;
        }
        
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_ActivityEntry;

            return true;
        }

        public string GetName()
        {
            return mActivityEntry.Name;
        }

        public string GetDescription()
        {
            return mActivityEntry.Description;
        }

        public string GetPicAtlas()
        {
            return mActivityEntry.Atlas;
        }

        public string GetTagAtlas()
        {
            return mActivityEntry.TagAtlas;
        }

        public string GetJoinParam()
        {
            return mActivityEntry.JoinParam;
        }

        public string GeTagName()
        {
            return mActivityEntry.TagName;
        }

        public string GetPicIconName()
        {
            return mActivityEntry.Icon;
        }

        public uint GetID()
        {
            return mActivityEntry.ID;
        }

        public uint GetEscapePlate()
        {
            return mActivityEntry.EscapePlate;
        }

        public uint GetSortWeight()
        {
            return mActivityEntry.SortWeight;
        }

        public bool GetIsStatePush()
        {
            return mActivityEntry.IsStatePush;
        }

        public bool GetIsShowMulti()
        {
            return mActivityEntry.IsShowMulti;
        }
        public bool GetIsEscapeDone()
        {
            return mActivityEntry.IsEscapeDone;
        }

        public bool GetShowFinish()
        {
            return mActivityEntry.IsShowFinish;
        }

        public DfnOpenWeekDay GetOpenWeekDay()
        {
            return mActivityEntry.OpenWeekDay;
        }

        public string[] GetAwardSheetNames()
        {
            return mActivityEntry.Reward;
        }

        public DfnActiveTime[] GetActiveOpenTime()
        {
            return mActivityEntry.OpenTime;
        }

        public DfnActiveLiveness[] GetActiveLiveness()
        {
            return mActivityEntry.ActiveLivenessArray;
        }

        public DfnMulAward[] GetMulAward()
        {
            return mActivityEntry.MulAwardArray;
        }

        /// <summary>
        /// Returned as a raw int. Compare it against enCounter values cast to int.
        /// </summary>
        public int GetCounterType()
        {
            return mActivityEntry.CounterType;
        }
        
        public string GetCounterParam()
        {
            return mActivityEntry.CounterParam;
        }
        
        public uint GetActForm()
        {
            return mActivityEntry.ActForm;
        }

        public string GetAwardName()
        {
            return mActivityEntry.AwardName;
        }

        public DfnMountCostItem GetCostItem()
        {
            return mActivityEntry.CostItem;
        }

        /// <summary>
        /// TipIcon holds "atlas:sprite", for example "ui_main:tip_new", which gives atlasName
        /// "ui_main" and spriteName "tip_new". On an empty value, or one without ':', both ref
        /// arguments are left unchanged, so callers must preset their defaults. Parts after the
        /// second are ignored.
        /// </summary>
        public void GetTipIcon(ref string atlasName, ref string spriteName)
        {
            string icon = mActivityEntry.TipIcon;
            if (string.IsNullOrEmpty(icon))
            {
                return;
            }
            string[] arr = icon.Split(':');
            if (arr == null || arr.Length < 2)
            {
                return;
            }
            atlasName = arr[0];
            spriteName = arr[1];
        }

        public uint GetBtnNum()
        {
            return mActivityEntry.BtnNum;
        }

        public bool GetIsFreshTime()
        {
            return mActivityEntry.IsFreshTime;
        }

        public int GetOpenLevel()
        {
            return mActivityEntry.OpenLevel;
        }
    }
}
