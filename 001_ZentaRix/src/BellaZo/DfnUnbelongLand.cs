/*
 * Defines group building data. DfnBuildTable holds DfnGroupBuilding rows, and each row has name
 * and description keys, lists of DfnBenifits and DefCost entries, a building type, atlas and
 * sprite keys, and a list of LoveTreeItemDfn entries. Each LoveTreeItemDfn wraps another
 * DfnBenifits list. DfnGroupBuilding mixes private fields behind KeyToValue getters with public
 * fields that Serial fills directly by ref.
 */
using System.Collections.Generic;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// Wraps one DfnBenifits list so that a building can hold a list of such lists. Its layout is
    /// just that list.
    /// </summary>
    public class LoveTreeItemDfn : SheetDfn
    {
        private DfnBenifits[] _ItemList;
        public LoveTreeItemDfn()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnBenifits>(ref memStream, ref _ItemList);
        }

        public DfnBenifits[] ItemList
        {
            get
            {
                return _ItemList;
            }
        }
    }

    public class DfnGroupBuilding : SheetDfn
    {
        /// <summary>
        /// 建筑名称,本地化
        /// </summary>
        private string _Name;

        /// <summary>
        /// 建筑描述,本地化
        /// </summary>
        private string _Description;

        /// <summary>
        /// 建筑物的Atlas
        /// </summary>
        private string _Atlas;

        /// <summary>
        /// 建筑物对应的图标
        /// </summary>
        private string _Sprite;
        


        /// <summary>
        /// 建筑物的效益
        /// </summary>
        public DfnBenifits[] BuildingBenifits;

        /// <summary>
        /// 建筑物需要消耗的资源
        /// </summary>
        public DefCost[] BuildingCosts;

        /// <summary>
        /// 建筑Type
        /// </summary>
        public int BuildingType;

        /// <summary>
        /// 心愿树奖励列表
        /// </summary>
        public LoveTreeItemDfn[] LoveTreeRewardList;

        public DfnGroupBuilding()
        {
        }
        /// <summary>
        /// The Serial order differs from the declarations: atlas and sprite come after the building
        /// type, and LoveTreeRewardList closes the record. Keep this order so the data lines up.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Description, true);
            // The public arrays go straight to SerialList by ref, and any later reassignment by
            // other code changes what this building exposes, since no getter stands in between.
            SheetSerialCommon.SerialList<DfnBenifits>(ref memStream, ref BuildingBenifits);
            SheetSerialCommon.SerialList<DefCost>(ref memStream, ref BuildingCosts);
            // BuildingType is a raw Int32 read between the cost list and the atlas key.
            SheetSerialCommon.SerialInt32(ref memStream, ref BuildingType);
            SheetSerialCommon.SerialString(ref memStream, ref _Atlas, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Sprite, true);
            SheetSerialCommon.SerialList<LoveTreeItemDfn>(ref memStream, ref LoveTreeRewardList);
        }

        public string Name
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Name);
            }
        }

        public string Description
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Description);
            }
        }

        public string Atlas
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Atlas);
            }
        }
        public string Sprite
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Sprite);
            }
        }
    }

    /// <summary>
    /// An item key then an Int32 count, the same layout as DefCost.
    /// </summary>
    public class DfnBenifits : SheetDfn
    {
        private string _Item;
        private int _Count;

        public DfnBenifits()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Item, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
        }

        public string Item
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Item);
            }
        }

        public int Count
        {
            get
            {
                return _Count;
            }
        }
    }

    /// <summary>
    /// Has the same fields and Serial order as DfnBenifits, so the two read identical bytes; only
    /// their position in DfnGroupBuilding.Serial sets their role.
    /// </summary>
    public class DefCost : SheetDfn
    {
        private string _Item;
        private int _Count;

        public DefCost()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Item, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
        }

        public string Item
        {
            get
            {
                return SheetSerialCommon.KeyToValue(_Item);
            }
        }

        public int Count
        {
            get
            {
                return _Count;
            }
        }
    }

    /// <summary>
    /// Top-level building table. Its layout is the one list of DfnGroupBuilding rows, and List
    /// returns that array as stored.
    /// </summary>
    public class DfnBuildTable : SheetDfn
    {
        private DfnGroupBuilding[] _List;
        public DfnBuildTable()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnGroupBuilding>(ref memStream, ref _List);
        }

        public DfnGroupBuilding[] List
        {
            get
            {
                return _List;
            }
        }
    }
}
