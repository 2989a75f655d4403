/*
 * Turns a DfnVItem record into consumption rules. BuildSheet wraps its MainConsume and each
 * ReplaceConsume entry in a VItemConsumeSheet, which casts the raw consume type to
 * Common.TConsumeType and turns the Confirm string into a bool through
 * SheetSerialCommon.StringToBoolean. Callers then read the main rule or index into the replacement
 * rules, and get null or 0 when none were built.
 */
using ZenraLix;

namespace BellaZo
{
    public class VItemConsumeSheet
    {
        private Common.TConsumeType _ConsumeType;     //消费类型， 比如铜币、元宝、银币之类的
        private bool _NeedConfirm = false;            //是否需要用户做再次确认
        private DfnConsume _Dfn;                      //非网络交互数据

        public VItemConsumeSheet()
        {

        }

        public void Build(DfnConsume dfn)
        {
            // A null record returns early and leaves the defaults: ConsumeType at the enum's zero
            // value and the confirm flag false.
            if (dfn == null)
            {
                return;
            }

            _Dfn = dfn;
            _ConsumeType = (Common.TConsumeType)_Dfn.ConsumeType;
            _NeedConfirm = SheetSerialCommon.StringToBoolean(_Dfn.Confirm);
        }

        public Common.TConsumeType ConsumeType { get { return _ConsumeType; } }
        /// <summary>
        /// Exposes the confirmation flag parsed from Confirm.
        /// </summary>
        public bool NeedConsume { get { return _NeedConfirm; } }
    }

    /// <summary>
    /// 虚拟物品splite
    /// </summary>
    public class VItemSheet : EntitySheet
    {
        private VItemConsumeSheet _MainConsume;      //主消费,总消费类型
        private VItemConsumeSheet[] _ReplaceConsume;    //替代消费带

        private DfnVItem m2Vitem = new DfnVItem();

        public VItemSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2Vitem.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            // Without a MainConsume record, _MainConsume stays null, so GetmainConsume returns
            // null.
            if (m2Vitem.MainConsume != null)
            {
                _MainConsume = new VItemConsumeSheet();
                _MainConsume.Build(m2Vitem.MainConsume);
            }

            if (m2Vitem.ReplaceConsume != null && m2Vitem.ReplaceConsume.Length > 0)
            {
                // The wrappers mirror the source array one to one by index. A null element still
                // gets a wrapper, which Build leaves at its defaults.
                _ReplaceConsume = new VItemConsumeSheet[m2Vitem.ReplaceConsume.Length];
                for (int i = 0; i < m2Vitem.ReplaceConsume.Length; i++)
                {
                    _ReplaceConsume[i] = new VItemConsumeSheet();
                    _ReplaceConsume[i].Build(m2Vitem.ReplaceConsume[i]);
                }
            }

            return true;
        }

        public VItemConsumeSheet GetmainConsume()
        {
            return _MainConsume;
        }

        public int GetReplaceConsumeCount()
        {
            if (_ReplaceConsume == null)
            {
                return 0;
            }

            return _ReplaceConsume.Length;
        }

        public VItemConsumeSheet GetReplaceConsume(int index)
        {
            int count = GetReplaceConsumeCount();
            // An index at or past the count returns null. With no replacement list the count is 0,
            // so every such index returns null.
            if (index >= count)
            {
                return null;
            }

            return _ReplaceConsume[index];
        }
    }
}
