/*
 * Loads the guild blessing sheet. GuildBlessSheet hands the stream to one DfnGuildBless, which
 * reads a list of DfnBlessItem entries, and then runs AfterSerial to finish loading and drop the
 * stream.
 */
using UnityEngine;
using ZenraLix;

namespace BellaZo
{
	public class GuildBlessSheet:EntitySheet
	{
		DfnGuildBless guildBless = new DfnGuildBless();
		
		public GuildBlessSheet()
		{
		}
		
		override public bool Serial(ref MemStream memStream)
		{
			guildBless.Serial(ref memStream);
			AfterSerial();
			// Reports success whatever was read.
			return true;
		}
		
		public DfnBlessItem[] BlessItemList
		{
			get
			{
				return guildBless.BlessItemList;
			}
		}
	}
	
	public class DfnGuildBless:SheetDfn
	{
		private DfnBlessItem[] m_BlessItemList;
		
		public DfnGuildBless()
		{
		}
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialList<DfnBlessItem>(ref memStream, ref m_BlessItemList);
		}
		
		public DfnBlessItem[] BlessItemList
		{
			get
			{
				return m_BlessItemList;
			}
		}
	}
}
