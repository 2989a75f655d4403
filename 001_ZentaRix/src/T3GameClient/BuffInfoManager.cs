/*
 * Tracks the player's active buffs, stored as slot branches under a server data branch, and tells
 * listeners when that branch changes. BuffsManager.OnInit builds one BuffInfo per existing slot
 * and attaches a BuffInfoDBObserver to the branch. It routes the observer's updates into
 * UpdateBonusChanged, which refreshes each entry, hands the list to the subscriber and posts a
 * buff icon event. BuffInfo keeps node handles rather than values, so its data properties read the
 * current tree on every access. PlayerBuffManager is a lazily created instance bound to
 * "MODIFIERS" that also filters buffs down to those listed in the client settings.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Common;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// Adapts branch notifications to a parameterless delegate; the node passed to Update is
    /// ignored.
    /// </summary>
    public class BuffInfoDBObserver : ZenraLix.IPropertyObserver
    {
        public delegate void UpdateChanges();

        public UpdateChanges OnUpdateChanges = null;

        public override void Update(long node)
        {
            if (null != OnUpdateChanges)
            {
                OnUpdateChanges();
            }
        }

        public override void Clear()
        {
            OnUpdateChanges = null;
        }

    }

    public class BuffInfo
    {
        private int mBuffID = 0;
        private short mSlot = 0;
        private string mAtlas = string.Empty;
        private string mIcon = string.Empty;
        private string mBuffName = string.Empty;
        private string mBuffExplain = string.Empty;

        /// <summary>
        /// Leaf handles filled in by Build. The matching properties below read through DBRoot on
        /// each access, so values are never cached here.
        /// </summary>
        private long mSheetID = 0;
        // 是否禁用
        private long mDisabled = 0;
        private long mDisabledTime = 0;
        private long mLayers = 0;

        #region Property
        public int BuffID
        {
            get { return mBuffID; }
        }

        public short Slot
        {
            get { return mSlot; }
        }

        public string Atlas
        {
            get
            {
                return mAtlas;
            }
        }

        public string Icon
        {
            get
            {
                return mIcon;
            }
        }

        public string BuffName
        {
            get
            {
                return mBuffName;
            }
        }

        public string BuffExplain
        {
            get
            {
                return mBuffExplain;
            }
        }

        public uint SheetID
        {
            get
            {
                return (uint)(Singleton<DBRoot>.GetInstance().GetValue32(mSheetID));
            }
        }

        public bool Disabled
        {
            get
            {
                return Singleton<DBRoot>.GetInstance().GetValueBool(mDisabled);
            }
        }

        public int DisabledTime
        {
            get
            {
                return Singleton<DBRoot>.GetInstance().GetValue32(mDisabledTime);
            }
        }

        /// <summary>
        /// Read as a signed byte; zero layers makes Invalid report the buff as invalid.
        /// </summary>
        public sbyte Layers
        {
            get
            {
                return Singleton<DBRoot>.GetInstance().GetValue8(mLayers);
            }
        }
        #endregion
        /// <summary>
        /// Only an empty sheet is handled here: atlas and icon are blanked, and any other sheet
        /// leaves them as they are.
        /// </summary>
        public void OnChange()
        {
            if (0u == SheetID)
            {
                mAtlas = string.Empty;
                mIcon = string.Empty;
                return;
            }
        }

        /// <summary>
        /// Handles must be resolved before OnChange, which reads SheetID through them. index is the
        /// slot number, kept even when earlier slots were missing.
        /// </summary>
        public void Build(long nodeBranch, int index)
        {
            mSheetID = Singleton<DBRoot>.GetInstance().GetLeaf(nodeBranch, ":SHEET");
            mDisabled = Singleton<DBRoot>.GetInstance().GetLeaf(nodeBranch, ":DISABLED");
            mDisabledTime = Singleton<DBRoot>.GetInstance().GetLeaf(nodeBranch, ":DISABLED_TIME");
            mLayers = Singleton<DBRoot>.GetInstance().GetLeaf(nodeBranch, ":MAXLAYERSCNT");

            OnChange();

            mSlot = ((short)(index));
        }

        // 取消自身
        public void OnSpring()
        {
            LorvoNor.MsgPhrase.SendCancelBuff((ushort)mBuffID);
        }

        // 无效的数据
        public bool Invalid()
        {
            // A buff is invalid when its sheet, buff ID or layer count is zero; a sheet of 12 with
            // 0 layers is still invalid.
            if (0 == SheetID || 0 == mBuffID)
            {
                return true;
            }

            if (Layers == 0)
            {
                return true;
            }

            return false;
        }
    }

    // 玩家所有的buff都存在这个地方。
    public class BuffsManager
    {
        public delegate void BonusChanged(List<BuffInfo> buffList);
        public BonusChanged OnBonusChanged = null;
        private BuffInfoDBObserver mBonusDBObserver = new BuffInfoDBObserver();
        public static Shader msGrayShader = null;

        /// <summary>
        /// OnInit appends to this list without clearing it, so calling OnInit twice without Clear
        /// adds every slot again.
        /// </summary>
        public List<BuffInfo> mBonus = new List<BuffInfo>();
        public static int mBuffShowNum = 5;

        public void OnInit(string branchName)
        {
            StringBuilderEx infoBuilder = new StringBuilderEx(32);

            // For branchName "MODIFIERS" the branch is "MODIFIERS:BONUS".
            long nodeBonusBranch = Singleton<DBRoot>.GetInstance().GetServerDBBranch(String.Format("{0}:BONUS", branchName));

            if (DBRoot.CheckBranchNode(nodeBonusBranch))
            {
                for (int i = 0; i < DBNodeCount.MODIFIERS_BONUS__COUNT; ++i)
                {
                    infoBuilder.Length = 0;
                    // Slots are named by bare index, such as "0" and "1". Missing ones are
                    // skipped, so list positions and Slot values can differ.
                    infoBuilder.AppendFormat("{0}", i.ToString());

                    long slotBranchID = Singleton<DBRoot>.GetInstance().GetBranch(nodeBonusBranch, infoBuilder.ToString());
                    if (DBRoot.CheckBranchNode(slotBranchID))
                    {
                        BuffInfo info = new BuffInfo();
                        info.Build(slotBranchID, i);

                        mBonus.Add(info);
                    }
                }

                // The observer is attached only when the branch exists; otherwise
                // UpdateBonusChanged is never triggered by the tree.
                Singleton<DBRoot>.GetInstance().AddBranchObserver(nodeBonusBranch, mBonusDBObserver);
                mBonusDBObserver.OnUpdateChanges = this.UpdateBonusChanged;
            }
        }

        public void UpdateBonusChanged()
        {
            if (null != mBonus)
            {
                for (int i = 0; i < mBonus.Count; ++i)
                {
                    if (null != mBonus[i])
                    {
                        // Entries refresh before listeners run. A buff whose sheet became zero
                        // therefore already has blank icon data when the subscriber and the icon
                        // event see it.
                        mBonus[i].OnChange();
                    }
                }
            }

            if (null != OnBonusChanged)
            {
                OnBonusChanged(mBonus);
            }

            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBuffIconChange);
        }

        public static Shader GetGrayShader()
        {
            if (null != msGrayShader)
            {
                return msGrayShader;
            }

            // Shader.Find returns null when the shader isn't available. Then nothing is cached,
            // and the lookup repeats on the next call.
            msGrayShader = Shader.Find("Unlit/Transparent Colored(GrayClip)");

            return msGrayShader;
        }

        /// <summary>
        /// Empties the list and removes the subscriber; the observer attached in OnInit stays on
        /// the branch.
        /// </summary>
        public virtual void Clear()
        {
            mBonus.Clear();
            OnBonusChanged = null;
        }
    }

    /// <summary>
    /// The player's own buff list, reached through GetInstance rather than a Singleton base; the
    /// instance is created on the first call.
    /// </summary>
    public class PlayerBuffManager :  BuffsManager
    {
        public bool                      mIsInit = false;

        private static PlayerBuffManager mInstance = null;

        public static PlayerBuffManager GetInstance()
        {
            if (null == mInstance)
            {
                mInstance = new PlayerBuffManager();
            }

            return mInstance;
        }

        /// <summary>
        /// 之所以不在构造函数里面初始化是因为DBRoot可能还没有被初始化。
        /// </summary>
        public void Init()
        {
            // Clearing first keeps repeated Init calls from duplicating entries, since OnInit only
            // appends.
            Clear();
            Load();
        }

        private void Load()
        {
            OnInit("MODIFIERS");
        }

        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Builds a new list on each call: invalid entries are dropped first, then anything the
        /// settings don't list.
        /// </summary>
        public List<BuffInfo> GetShowBuffInfoList()
        {
            if (null == mBonus)
            {
                return null;
            }

            List<BuffInfo> tmpList = new List<BuffInfo>();

            foreach (BuffInfo info in mBonus)
            {
                if (info.Invalid())
                {
                    continue;
                }

                {
                    if (!CheckNeedShow(info.BuffID))
                    {
                        continue;
                    }
                    tmpList.Add(info);
                }
            }

            return tmpList;
        }
        
        private bool CheckNeedShow(int id)
        {
            // An empty or missing setting lets no buff pass, so GetShowBuffInfoList returns an
            // empty list.
            if (string.IsNullOrEmpty(xyjClient.Setting.BuffsNeedToShow))
            {
                return false;
            }
            // The setting is split again on every call. With "101,205" and id 205, the second
            // token matches and true is returned.
            string[] numbers = xyjClient.Setting.BuffsNeedToShow.Split(new char[]{','});

            for (int i = 0; numbers != null && i < numbers.Length; ++i)
            {
                try
                {
                    int tmp = Convert.ToInt32(numbers[i]);
                    if (tmp == id)
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // A token that doesn't parse is logged and skipped, and the remaining tokens
                    // are still checked.
                    Debug.LogWarning("CheckNeedShow::ConvertBuffID Error tell Mark" + e);
                }
            }
            return false;
        }
    }
}
