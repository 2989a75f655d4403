/*
 * Holds a login cookie as three 32-bit values (user address, key, id). They are either parsed from
 * a hex text token "addr|key|uid" or given directly, and are serialized to a BitMemStream in that
 * order. Only the string constructor keeps the raw token.
 */
using System;
using System.Net.Sockets;
using ZenraLix;

namespace ZenraLix
{
	//===============================================
	//Cookie信息
	public class LoginCookie
	{
		public uint m_UserAddr;	//user address
		public uint m_UserKey;	//key
		public uint m_UserId;	//id
		private string m_StrTokenString;	//token字符串

		public LoginCookie(string cookie)
		{
			SetFromString(cookie);
            // The token is kept even if parsing returned early, in which case the fields stay
            // zero.
            m_StrTokenString = cookie;
		}

		public LoginCookie(uint addr, uint key, uint uid)
		{
			this.m_UserAddr = addr;
			this.m_UserKey = key;
			this.m_UserId = uid;
		}

        public uint UserID
        {
            get
            {
                return m_UserId;
            }
            set
            {
                m_UserId = value;
            }
        }

		//设置cookie的各个字段
		private void SetCookie(uint addr, uint key, uint uid)
		{
			m_UserAddr = addr;
			m_UserKey = key;
			m_UserId = uid;

			ClientCommon.Log("m_UserAddr:" + m_UserAddr.ToString() + "m_UserId:" + m_UserId.ToString());
		}

        public void Serial(ref BitMemStream s)
        {
            // The order of these calls sets the serialized layout.
            s.Serial(ref m_UserAddr);
            s.Serial(ref m_UserKey);
            s.Serial(ref m_UserId);
        }

		//从字符串中解析cookie
		//cookie字符格式：addr|key|uid（十六进制）
		public void SetFromString(string cookie)
		{
			// A null or empty string, or fewer than three '|'-separated parts, leaves the fields
			// unchanged with no error; parts after the third are ignored.
			if (string.IsNullOrEmpty(cookie))
				return;

			string[] tabIndex = null;
			tabIndex = cookie.Split('|');
			if (tabIndex == null || tabIndex.Length < 3)
				return;

			string strUserIP = null;
			if (tabIndex[0] != null)
				strUserIP = tabIndex[0];
			else
			{
				ClientCommon.Log("bad cookie, no userAddr");
				return;
			}
			
			string strUserKey = null;
			if (tabIndex[1] != null)
				strUserKey = tabIndex[1];
			else
			{
				ClientCommon.Log("bad cookie, no userKey");
				return;
			}
			
			string strUserId = null;
			if (tabIndex[2] != null)
				strUserId = tabIndex[2];
			else
			{
				ClientCommon.Log("bad cookie, no noUserId");
				return;
			}
			// Each part is parsed as base 16: "0A|FF|10" gives addr 10, key 255, id 16. Non-hex
			// text throws FormatException, and values past 32 bits throw OverflowException.
			SetCookie(Convert.ToUInt32(strUserIP, 16), Convert.ToUInt32(strUserKey, 16), Convert.ToUInt32(strUserId,16));
		}

        public string TokenString
        {
            get
            {
                return m_StrTokenString;
            }
            set
            {
                m_StrTokenString = value;
            }
        }
	}
}
