/*
 * Builds one animation mode: the mode number plus one CStateKeySheet per state key, in record
 * order.
 */
using ZenraLix;
using BellaZo;
using UnityEngine;
namespace BellaZo
{
    public class CModeSheet
    {
        public MBEHAV.EMode mMode;
        public CStateKeySheet[] StateKeys;

        public void Build(DfnAnimationMode sheet)
        {
            if (sheet == null)
            {
                return;
            }
            this.mMode = (MBEHAV.EMode)sheet.Mode;
            // With no keys, StateKeys stays null rather than becoming an empty array.
            if (sheet.StateKey != null && sheet.StateKey.Length > 0)
            {
                int maxKeyCount = sheet.StateKey.Length;
                this.StateKeys = new CStateKeySheet[maxKeyCount];
                for (int i = 0; i < maxKeyCount; i++)
                {
                    CStateKeySheet newKey = new CStateKeySheet();
                    newKey.Build(sheet.StateKey[i]);
                    this.StateKeys[i] = newKey;
                }
            }
        }


    }
}
