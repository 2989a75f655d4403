/*
 * Routes incoming messages to callbacks: ExecuteDalrotecMessage reads a uint type, reads an int
 * code into MessageCode only if bit 14 or 15 of the type is set (otherwise zeroes it), then
 * invokes the callback registered under that exact type, flag bits included.
 */
using System.Collections.Generic;

using T3GameClient;
using ZenraLix;

public class DalrotecMessageManager: Singleton<DalrotecMessageManager>
{
	private Dictionary<uint, MsgHeaderDelegate> m_DalrotecMessageHandlerMap = new Dictionary<uint, MsgHeaderDelegate>();
	protected int m_MessageCode = 0;
	public int MessageCode { get { return m_MessageCode; } }
	public DalrotecMessageManager()
	{
	}
	
	public void AddDalrotecMessageHandler(uint msgId, MsgHeaderDelegate callback)
	{
		// The first registration for an id wins; later ones are ignored.
		if (m_DalrotecMessageHandlerMap.ContainsKey(msgId))
		{
			return;
		}
		
		m_DalrotecMessageHandlerMap.Add(msgId, callback);
	}
	
	public void ExecuteDalrotecMessage(BitMemStream msg)
	{
		uint msgType = 0;
		msg.Serial(ref msgType);
		const uint WithMessageCodeMask = 0xC000u;
		if ((msgType & WithMessageCodeMask) != 0)
		{
			msg.Serial(ref m_MessageCode);
		}
		else
		{
			m_MessageCode = 0;
		}
		MsgHeaderDelegate handler = null;
		if (!m_DalrotecMessageHandlerMap.TryGetValue(msgType, out handler))
		{
			return;
		}
		
		if (handler == null)
		{
			return;
		}
		
		handler(ref msg);
	}
};
