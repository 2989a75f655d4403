/*
 * Holds mount sheet data. DfnMount describes one mount: its tier, name, type, level-up and
 * class-up table keys, a list of DfnMountShow forms, and a minimum class-up level. Each
 * DfnMountShow carries display assets, a nested DfnBodyToBone record, and fashion and refinement
 * fields. DfnMount.Serial fills the show list through SerialList, and each show fills its one
 * nested record through SerialDfn, so one pass over the stream covers the whole mount. Every
 * string getter here returns the stored string unchanged, without a KeyToValue lookup.
 */
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// One form of a mount. Its fifteen fields are declared in the same order Serial visits them;
    /// keep both aligned, though only the Serial order defines the stream layout.
    /// </summary>
    public class DfnMountShow : SheetDfn
    {
        private string mIcon;
        private string mMeshName;
        private uint mShowType;
        private string mBuyRuleTable;
        private string mTextureName;
        private string mAnimConfig;
        private string mAttachPoint;
        private string mFx;
        private string mIconAtlas;
        private DfnBodyToBone mLocalisation;
        private string mName;  //形态名称
        private uint mFashionType;  //时装类型
        private uint mConvertCount;  //洗炼消耗的非绑定道具的数量
        private string mConverMaterial;  //洗炼消耗的非绑定道具的Sheet名
        private uint mFashionClass; //时装分类

        public DfnMountShow()
        {
        }

        /// <summary>
        /// The nested DfnBodyToBone record is the tenth item, so any change to the nine calls
        /// before it shifts where that nested record starts reading.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref mIcon, true);
            SheetSerialCommon.SerialString(ref memStream, ref mMeshName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref mShowType);
            SheetSerialCommon.SerialString(ref memStream, ref mBuyRuleTable, true);
            SheetSerialCommon.SerialString(ref memStream, ref mTextureName, true);
            SheetSerialCommon.SerialString(ref memStream, ref mAnimConfig, true);
            SheetSerialCommon.SerialString(ref memStream, ref mAttachPoint, true);
            SheetSerialCommon.SerialString(ref memStream, ref mFx, true);
            SheetSerialCommon.SerialString(ref memStream, ref mIconAtlas, true);
            // SerialDfn handles a single nested record, while SerialList handles arrays.
            // mLocalisation is the only nested object in this class.
            SheetSerialCommon.SerialDfn<DfnBodyToBone>(ref memStream, ref mLocalisation);
            SheetSerialCommon.SerialString(ref memStream, ref mName, true);
            // The last five values follow the nested record, so they are reached only after
            // DfnBodyToBone has taken its own fields from the stream.
            SheetSerialCommon.SerialUInt32(ref memStream, ref mFashionType);
            SheetSerialCommon.SerialUInt32(ref memStream, ref mConvertCount);
            SheetSerialCommon.SerialString(ref memStream, ref mConverMaterial, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref mFashionClass);
        }

        public string Icon
        {
            get
            {
                // Returned as stored, with no KeyToValue conversion, unlike the string getters in
                // DfnCallPet or DfnFormation.
                return mIcon;
            }
        }

        public string MeshName
        {
            get
            {
                return mMeshName;
            }
        }

        public uint ShowType
        {
            get
            {
                return mShowType;
            }
        }

        public string BuyRuleTable
        {
            get
            {
                return mBuyRuleTable;
            }
        }

        public string TextureName
        {
            get
            {
                return mTextureName;
            }
        }

        public string AnimConfig
        {
            get
            {
                return mAnimConfig;
            }
        }

        public string AttachPoint
        {
            get
            {
                return mAttachPoint;
            }
        }

        public string Fx
        {
            get
            {
                return mFx;
            }
        }

        public string IconAtlas
        {
            get
            {
                return mIconAtlas;
            }
        }

        /// <summary>
        /// Returns the nested record object itself, so changes made through it affect this show
        /// entry.
        /// </summary>
        public DfnBodyToBone Localisation
        {
            get
            {
                return mLocalisation;
            }
        }

        public string Name
        {
            get { return mName; }
        }

        public uint FashionType
        {
            get { return mFashionType; }
        }

        public uint ConvertCount
        {
            get { return mConvertCount; }
        }

        public string ConverMaterial
        {
            get { return mConverMaterial; }
        }

        public uint FashionClass
        {
            get { return mFashionClass; }
        }
    }

    /// <summary>
    /// 坐骑Sheet
    /// </summary>
    public class DfnMount : SheetDfn
    {
        private uint mClassType;//坐骑阶
        private string mName;//坐骑名称
        private uint mMountType;//坐骑类型(骑乘坐骑,战斗坐骑)
        private string mLevelUpTable;//坐骑升级表TableRef

        private string mClassUpTable;//坐骑进阶表TableRef
        private DfnMountShow[] mMountShowList;//坐骑10种形态列表
        private int mClassUpMinLevel;//进阶最小等级

        public DfnMount()
        {
        }

        /// <summary>
        /// The show list is visited before mClassUpMinLevel, so that level is the final Int32 and
        /// follows however many show records the list holds.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialUInt32(ref memStream, ref mClassType);
            SheetSerialCommon.SerialString(ref memStream, ref mName, true);
            SheetSerialCommon.SerialUInt32(ref memStream, ref mMountType);
            SheetSerialCommon.SerialString(ref memStream, ref mLevelUpTable, true);
            SheetSerialCommon.SerialString(ref memStream, ref mClassUpTable, true);
            // The number of shows comes from the stream; nothing in this class checks it against
            // the count named in the field comment.
            SheetSerialCommon.SerialList<DfnMountShow>(ref memStream, ref mMountShowList);
            SheetSerialCommon.SerialInt32(ref memStream, ref mClassUpMinLevel);
        }

        public uint ClassType
        {
            get
            {
                return mClassType;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }

        public uint MountType
        {
            get
            {
                return mMountType;
            }
        }

        public string LevelUpTable
        {
            get
            {
                return mLevelUpTable;
            }
        }

        public string ClassUpTable
        {
            get
            {
                return mClassUpTable;
            }
        }

        /// <summary>
        /// Returns the stored array, so edits by a caller reach every other reader of this mount.
        /// </summary>
        public DfnMountShow[] MountShowList
        {
            get
            {
                return mMountShowList;
            }
        }

        /// <summary>
        /// An int, while tier and type are uint. This matches the SerialInt32 call above, so keep
        /// the getter type and the Serial call in step if either changes.
        /// </summary>
        public int ClassUpMinLevel
        {
            get
            {
                return mClassUpMinLevel;
            }
        }
    }
}
