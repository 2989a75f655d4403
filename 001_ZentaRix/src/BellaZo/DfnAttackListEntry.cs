/*
 * Pairs an attack id with its attack settings. Serial handles the id record first and the nested
 * DfnAttackEntry second, and both are exposed read-only.
 */
namespace BellaZo
{
	public class DfnAttackListEntry : SheetDfn
	{
		private DfnAttackId _ID;
		public DfnAttackId ID { get { return _ID; } }
		private DfnAttackEntry _Attack;
		public DfnAttackEntry Attack { get { return _Attack; } }

		public override void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialDfn<DfnAttackId>(ref memStream, ref _ID);
			SheetSerialCommon.SerialDfn<DfnAttackEntry>(ref memStream, ref _Attack);
		}
	}
}
