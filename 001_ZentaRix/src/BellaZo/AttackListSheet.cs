/*
 * Reads a raw attack-list definition from a stream and builds typed per-entry sheets from it.
 * Serial fills the raw definition and then calls AfterSerial. BuildSheet pairs each raw entry's
 * attack data with its ID data, building a CAttackSheet and a CAttackIDSheet for each, in the raw
 * list's order.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
namespace BellaZo
{
	public class CAttackListSheetEntry
	{
		public CAttackIDSheet ID;
		public CAttackSheet Attack;
	}

	public class AttackListSheet : EntitySheet
	{
		private DfnAttackList m2AttackList = new DfnAttackList();
		public List<CAttackListSheetEntry> Attacks;

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2AttackList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
		{
			if (this.m2AttackList.Attacks != null && this.m2AttackList.Attacks.Length > 0)
			{
				// Attacks is created only here, so it stays null when the raw list is null or
				// empty, and callers must allow for that.
				this.Attacks = new List<CAttackListSheetEntry>();
				int attackCount = this.m2AttackList.Attacks.Length;
				for (int i = 0; i < attackCount; i++)
				{
					CAttackListSheetEntry entry = new CAttackListSheetEntry();
					entry.Attack = new CAttackSheet();
					// Each entry gets fresh sheets built from the raw sub-definitions, through the
					// BuildSheet(SheetDfn) overloads.
					entry.Attack.BuildSheet(this.m2AttackList.Attacks[i].Attack);
					entry.ID = new CAttackIDSheet();
					entry.ID.BuildSheet(this.m2AttackList.Attacks[i].ID);
					this.Attacks.Add(entry);
				}
			}
			return true;
		}
	}
}
