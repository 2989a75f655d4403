/*
 * Reads one DfnSpecialEffect record. In BuildSheet it collects the record's six Effect slots into
 * a compact list of strings, which GetEffectParamList returns.
 */
using System.Collections.Generic;
using ZenraLix;

namespace BellaZo
{
    public class SpecialEffectSheet : EntitySheet
    {
        private DfnSpecialEffect m2SpecialEffect = new DfnSpecialEffect();
        /// <summary>
        /// This is null until BuildSheet runs, and each BuildSheet call replaces it with a fresh
        /// list.
        /// </summary>
        List<string> _SpecialEffectList;

        public SpecialEffectSheet()
        { }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2SpecialEffect.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            _SpecialEffectList = new List<string>();

            // Slots are checked in order from 1 to 6, and null or empty ones are dropped, so list
            // positions need not match slot numbers. For example, Effect1 "a", Effect2 "" and
            // Effect3 "b" give ["a", "b"], with "b" at index 1.
            if (!string.IsNullOrEmpty(m2SpecialEffect.Effect1))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect1);
            }
            if(! string.IsNullOrEmpty(m2SpecialEffect.Effect2))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect2);
            }
            if (!string.IsNullOrEmpty(m2SpecialEffect.Effect3))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect3);
            }
            if (!string.IsNullOrEmpty(m2SpecialEffect.Effect4))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect4);
            }
            if (!string.IsNullOrEmpty(m2SpecialEffect.Effect5))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect5);
            }
            if (!string.IsNullOrEmpty(m2SpecialEffect.Effect6))
            {
                _SpecialEffectList.Add(m2SpecialEffect.Effect6);
            }

            return true;
        }

        /// <summary>
        /// Returns the list object itself, so callers share it with the sheet.
        /// </summary>
        public List<string> GetEffectParamList()
        {
            return _SpecialEffectList;
        }
    }
}
