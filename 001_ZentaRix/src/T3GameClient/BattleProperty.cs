/*
 * Keeps one battle stat in step with a leaf of the DBRoot data tree. Build finds the :VALUE leaf
 * under a branch, registers a BattlePropertyDBObserver on that branch and reads the value once.
 * From then on each observer Update calls UpdateChanges, which rereads the leaf as a 32-bit value
 * and passes this object to OnUpdateChanges. The observer is created by Init, which the
 * constructor runs, so Build relies on Init having run since the last Reset.
 */
using Common;
using ZenraLix;

namespace T3GameClient
{
    public class BattlePropertyDBObserver : IPropertyObserver
    {
        /// <summary>
        /// Forwards every branch update to one parameterless callback; the node argument is not
        /// used.
        /// </summary>
        public delegate void UpdateChanges();
        public UpdateChanges OnUpdateChanges = null;

        public BattlePropertyDBObserver() { }

        override public void Update(long node)
        {
            if (null != OnUpdateChanges)
                OnUpdateChanges();
        }

        /// <summary>
        /// Drops the callback so later updates do nothing.
        /// </summary>
        override public void Clear()
        {
            OnUpdateChanges = null;
        }
    }

    public class BattleProperty
    {
        //变量

        public BattlePropertyType type;
        public int value;

        //------------------------------------------------------------
        //--变量赋值--START --
        //------------------------------------------------------------
        public string showName;
        //------------------------------------------------------------
        //--变量赋值--END--	
        //------------------------------------------------------------
        private BattlePropertyDBObserver battlePropertyOBserver = null;

        /// <summary>
        /// Handle of the :VALUE leaf; stays 0 until Build finds a valid branch.
        /// </summary>
        private long mNodeValue;

        public delegate void DelegateUpdateChanges(BattleProperty battleProperty);
        public DelegateUpdateChanges OnUpdateChanges;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BattleProperty()
        {
            Init();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            //初始化观察者
            battlePropertyOBserver = new BattlePropertyDBObserver();

            InitCommon();
        }

        /// <summary>
        ///  ***重置
        /// </summary>
        public void Reset()
        {
            // Drops the observer without replacing it; Init must run again before Build.
            battlePropertyOBserver = null;
            InitCommon();
        }
        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearData()
        {
            // Zeroes only the value; type, name and leaf handle stay as they are.
            value = 0;
        }
        /// <summary>
        /// 初始化公用信息
        /// </summary>
        private void InitCommon()
        {
            type = BattlePropertyType.UnKnow;
            value = 0;
            showName = string.Empty;
            mNodeValue = 0L;
        }
        /// <summary>
        ///  ***组建DB结构
        /// </summary>
        /// <param name="nodeBranch"></param>
        /// <param name="battlePropertyType"></param>
        public void Build(long nodeBranch, BattlePropertyType battlePropertyType)
        {
            //属性
            if (DBRoot.CheckBranchNode(nodeBranch))
            {
                // Only a valid branch gets a leaf handle and observer; otherwise value keeps its
                // old content and only type and name are set below.
                mNodeValue = DBRoot.GetInstance().GetLeaf(nodeBranch, ":VALUE");

                //属性
                battlePropertyOBserver.OnUpdateChanges = UpdateChanges;
                DBRoot.GetInstance().AddBranchObserver(nodeBranch, battlePropertyOBserver);

                // Reads the current value now instead of waiting for the first change.
                UpdateChanges();
            }

            type = battlePropertyType;
            // The display name is the enum member's name.
            showName = battlePropertyType.ToString();


        }
        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateChanges()
        {
            // An invalid leaf leaves value unchanged and skips the callback.
            if (!DBRoot.CheckLeafNode(mNodeValue))
            {
                return;
            }

            value = DBRoot.GetInstance().GetValue32(mNodeValue);

            if (null != OnUpdateChanges)
            {
                OnUpdateChanges(this);
            }
        }
    }
}
