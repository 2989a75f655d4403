/*
 * Singleton that holds a list of rule strings and a flush flag; GetRuleInfoList returns that list,
 * or null when the field is null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace T3GameClient
{
	class RuleManager : Singleton<RuleManager>
	{
		public RuleManager()
		{
		}
		
		public bool mRuleFlush = false;
		public List<string> mRuleList = new List<string>();
		
		public List<string> GetRuleInfoList()
		{
			if (mRuleList != null)
			{
				return mRuleList;
			}
			return null;
		}
	}
}
