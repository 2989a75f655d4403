/*
 * Holds the stat changes an item applies: four lists of modifier records (characteristics, battle,
 * score and special) followed by two single DfnItemPropMod records for the physical and magic
 * resistance bounds. Serial reads the lists first and the two single records last, in that order.
 * Getters return the stored arrays and objects directly.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItemCharacterPropMod : SheetDfn
    {
        private DfnItemCharacteristicsMod[] _CharacteristicsList;
        private DfnItemBattleMod[] _BattleList;
        private DfnItemScoreMod[] _ScoreList;
        private DfnItemSpecialPropMod[] _SpceialPropList;
        private DfnItemPropMod _ResistPhyBound;
        private DfnItemPropMod _ResistMagBound;

        public DfnItemCharacterPropMod()
        {
            ;
        }

        /// <summary>
        /// The order of calls is the layout. Each list's length is taken from the stream, so the
        /// start of each later read depends on the lists before it.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnItemCharacteristicsMod>(ref memStream, ref _CharacteristicsList);
            SheetSerialCommon.SerialList<DfnItemBattleMod>(ref memStream, ref _BattleList);
            SheetSerialCommon.SerialList<DfnItemScoreMod>(ref memStream, ref _ScoreList);
            SheetSerialCommon.SerialList<DfnItemSpecialPropMod>(ref memStream, ref _SpceialPropList);
            // The two resistance bounds share one type. Swapping these calls would exchange the
            // physical and magic values, and no type mismatch would reveal it.
            SheetSerialCommon.SerialDfn<DfnItemPropMod>(ref memStream, ref _ResistPhyBound);
            SheetSerialCommon.SerialDfn<DfnItemPropMod>(ref memStream, ref _ResistMagBound);
        }

        public DfnItemCharacteristicsMod[] CharacteristicsList
        {
            get { return _CharacteristicsList; }
        }

        public DfnItemBattleMod[] BattleList
        {
            get { return _BattleList; }
        }

        public DfnItemScoreMod[] ScoreList
        {
            get { return _ScoreList; }
        }

        public DfnItemSpecialPropMod[] SpceialPropList
        {
            get { return _SpceialPropList; }
        }

        public DfnItemPropMod ResistPhyBound
        {
            get { return _ResistPhyBound; }
        }

        public DfnItemPropMod ResistMagBound
        {
            get { return _ResistMagBound; }
        }
    }
}
