/*
 * Holds an item's client-side display data. DfnItemClient carries UI text, icon, mesh, drop,
 * effect and style settings, plus a list of DfnClothColor entries; each entry pairs a role string
 * with a list of DfnRGBA colors. Reading nests three levels: DfnItemClient.Serial reads the cloth
 * color list, each entry reads its role and its color list, and each color reads four integers.
 * Nearly all string getters go through KeyToValue, but DfnClothColor.Role returns its string as
 * read.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    /// <summary>
    /// The four color channels are kept as int and not range-checked here, so a value outside 0 to
    /// 255 passes through unchanged.
    /// </summary>
    public class DfnRGBA : SheetDfn
    {
        private int _ColorR;
        private int _ColorG;
        private int _ColorB;
        private int _ColorA;

        public DfnRGBA()
        {
            ;
        }

        /// <summary>
        /// The stream order is R, G, B, A. The getters below list A before B, but each returns its
        /// own field.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _ColorR);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ColorG);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ColorB);
            SheetSerialCommon.SerialInt32(ref memStream, ref _ColorA);
        }

        public int ColorR
        {
            get { return _ColorR; }
        }

        public int ColorG
        {
            get { return _ColorG; }
        }

        public int ColorA
        {
            get { return _ColorA; }
        }

        public int ColorB
        {
            get { return _ColorB; }
        }

    }

    public class DfnClothColor : SheetDfn
    {
        private string _Role;
        private DfnRGBA[] _Color;

        public DfnClothColor()
        {
            ;
        }

        /// <summary>
        /// The role is read before the color list; a swap would misalign both.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Role, true);
            SheetSerialCommon.SerialList<DfnRGBA>(ref memStream, ref _Color);
        }

        public DfnRGBA[] Color
        {
            get { return _Color; }
        }

        /// <summary>
        /// Returns _Role as stored, without KeyToValue.
        /// </summary>
        public string Role
        {
            get { return _Role; }
        }
    }

    public class DfnItemClient : SheetDfn
    {
        private string _UIName;
        private string _Description;
        private string _Icon;
        private string _Atlas;
        private int _AttachPoint;
        private string _AssetName;
        private string _ItemMesh;
        private string _ItemColor;
        private string _DropItemMesh;
        private string _DropItemColor;
        private string _DropItemFx;
        private string _ShowType;
        private string _BkgDes;
        private string _AnimCfg;
        private string _NeedDesigner;
        private string _ToolTipsStyle;
        private string _Effect;
        private int _EnchantRange;
        /// <summary>
        /// Named _Color here but exposed through the ClothColor property.
        /// </summary>
        private DfnClothColor[] _Color;

        private uint _StyleId;

        /// <summary>
        /// Read with the non-generic SerialList overload and returned as stored. No KeyToValue is
        /// applied to its entries.
        /// </summary>
        private string[] _SelectableGiftList;

        /// <summary>
        /// A string that goes through KeyToValue, separate from the numeric _StyleId.
        /// </summary>
        private string _StyleIdEx;

        private uint _DyaPart;

        public DfnItemClient()
        {
            ;
        }

        /// <summary>
        /// Most values are strings, with integers at AttachPoint (right after Atlas) and
        /// EnchantRange (right after Effect), then the color list and the trailing style, gift and
        /// dye fields. The sequence is the layout, so every call must keep its place.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _UIName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Icon, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _AttachPoint);
            SheetSerialCommon.SerialString(ref memStream, ref _AssetName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ItemMesh, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ItemColor, true);
            SheetSerialCommon.SerialString(ref memStream, ref _DropItemMesh, true);
            SheetSerialCommon.SerialString(ref memStream, ref _DropItemColor, true);
            SheetSerialCommon.SerialString(ref memStream, ref _DropItemFx, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ShowType, true);
            SheetSerialCommon.SerialString(ref memStream, ref _BkgDes, true);
            SheetSerialCommon.SerialString(ref memStream, ref _AnimCfg, true);
            SheetSerialCommon.SerialString(ref memStream, ref _NeedDesigner, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ToolTipsStyle, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Effect, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _EnchantRange);
            SheetSerialCommon.SerialList<DfnClothColor>(ref memStream, ref _Color);

            SheetSerialCommon.SerialUInt32(ref memStream, ref _StyleId);

            SheetSerialCommon.SerialList(ref memStream, ref _SelectableGiftList);

            SheetSerialCommon.SerialString(ref memStream, ref _StyleIdEx, true);

            // DyaPart is read last as an unsigned value; new fields added after it do not disturb
            // earlier reads.
            SheetSerialCommon.SerialUInt32(ref memStream, ref _DyaPart);
        }

        public string UIName
        {
            get { return SheetSerialCommon.KeyToValue(_UIName); }
        }

        public string Description
        {
            get { return SheetSerialCommon.KeyToValue(_Description); }
        }

        public string Icon
        {
            get { return SheetSerialCommon.KeyToValue(_Icon); }
        }

        public string Atlas
        {
            get { return SheetSerialCommon.KeyToValue(_Atlas); }
        }

        public int AttachPoint
        {
            get { return _AttachPoint; }
        }

        public string AssetName
        {
            get { return SheetSerialCommon.KeyToValue( _AssetName); }
        }

        public string ItemMesh
        {
            get { return SheetSerialCommon.KeyToValue(_ItemMesh); }
        }

        public string ItemColor
        {
            get { return SheetSerialCommon.KeyToValue(_ItemColor); }
        }

        public string DropItemMesh
        {
            get { return SheetSerialCommon.KeyToValue(_DropItemMesh); }
        }

        public string DropItemColor
        {
            get { return SheetSerialCommon.KeyToValue(_DropItemColor); }
        }

        public string DropItemFx
        {
            get { return SheetSerialCommon.KeyToValue(_DropItemFx);}
        }

        public string ShowType
        {
            get { return SheetSerialCommon.KeyToValue(_ShowType); }
        }

        public string BkgDes
        {
            get { return SheetSerialCommon.KeyToValue(_BkgDes); }
        }

        public string AnimCfg
        {
            get { return SheetSerialCommon.KeyToValue(_AnimCfg); }
        }

        public string NeedDesigner
        {
            get { return SheetSerialCommon.KeyToValue(_NeedDesigner); }
        }

        public string ToolTipsStyle
        {
            get { return SheetSerialCommon.KeyToValue(_ToolTipsStyle); }
        }

        public string Effect
        {
            get { return SheetSerialCommon.KeyToValue(_Effect); }
        }

        public int EnchantRange
        {
            get { return _EnchantRange; }
        }

        public uint StyleId
        {
            get { return _StyleId; }
        }

        public DfnClothColor[] ClothColor
        {
            get { return _Color; }
        }

        public string[] SelectableGiftList
        {
            get { return _SelectableGiftList; }
        }

        public string StyleIdEx
        {
            get { return SheetSerialCommon.KeyToValue(_StyleIdEx); }
        }

        public uint DyaPart
        {
            get { return _DyaPart; }
        }

    }
}
