/*
 * Holds one chat partner's id, name, head icon and parallel lists of message times and contents.
 */
using System.Collections.Generic;

namespace T3GameClient
{
	public class FriendChatInfo
	{
		public ulong fullId;
		public string name;
		public string headIcon;
		public List<string> timeList;
		public List<string> contentList;
	}
}
