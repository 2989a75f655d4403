/*
 * Keeps a per-partner log of incoming private messages, newest partner first, and tracks which
 * partner the chat panel shows. AddInfo appends a timestamped message to the matching entry, or
 * inserts a new one at the head, then updates FriendManager's recent list and raises refresh
 * events. GetNextChatInfo or GetNextChatInfoBy marks an entry as current, and ChatClear or
 * ClickFriendButtonShowSS later drop that current entry from the list. ReturnLoginClear wipes
 * everything.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace T3GameClient
{
	public class FriendChatManager : Singleton<FriendChatManager>
	{
		public string friendName = string.Empty;
		public FriendChatOpenType openType;
		public ulong curFriendFullId;
		public List<FriendChatInfo> mFriendChatInfoList = new List<FriendChatInfo>();
		/// <summary>
		/// Set only by the GetNextChatInfo lookups and by AddInfo when the open panel already shows
		/// that partner; it is the entry the clear methods remove.
		/// </summary>
		private FriendChatInfo mCurrentChatInfo;

		public void ChatClear()
		{
			openType = FriendChatOpenType.Unknow;
			curFriendFullId = 0;
			friendName = string.Empty;
			if (mCurrentChatInfo != null)
			{
				mFriendChatInfoList.Remove(mCurrentChatInfo);
				mCurrentChatInfo = null;
			}
		}

		public void ReturnLoginClear()
		{
			openType = FriendChatOpenType.Unknow;
			curFriendFullId = 0ul;
			friendName = string.Empty;
			mFriendChatInfoList.Clear();
			if (mCurrentChatInfo != null)
				mCurrentChatInfo = null;
		}

        public void ShowFriendChatPanel(FriendChatOpenType type, ulong fullId = 0 , string name = "")
		{
			openType = type;
			// With no id, falls back to the head of the list, which AddInfo keeps as the most
			// recently added partner; an empty list gives 0.
			if (fullId == 0) //private chat
			{
				if (mFriendChatInfoList.Count > 0)
				{
					curFriendFullId = mFriendChatInfoList[0].fullId;
				}
				else
				{
					curFriendFullId = 0;
				}
			}
			else
			{
				curFriendFullId = fullId;//私聊
			}
			// Compares by value, so only an empty string falls back to the head entry's name; a
			// null name is stored as null.
			if (string.Empty == name)
			{
				if (mFriendChatInfoList.Count > 0)
				{
					friendName = mFriendChatInfoList[0].name;
				}
				else
				{
					friendName = string.Empty;
				}
			}
			else
			{
				friendName = name;
			}
			// With zero or one pending partner left, the friend-chat prompt is stopped.
			if (mFriendChatInfoList.Count <= 1)//去掉好友聊天提示
			{		
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEStopFriendPrompt);
			}
		}

		public void ClickFriendButtonShowSS()
		{
			if (mFriendChatInfoList.Count > 0)
			{
				// Removes the entry last handed out but keeps mCurrentChatInfo set.
				if( mCurrentChatInfo != null)
					mFriendChatInfoList.Remove(mCurrentChatInfo);
			}
		}
		
		public void ClickFriendButtonShow()
		{
            if (mFriendChatInfoList.Count <= 0)
            {
                ClientEvent fe = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
                if (fe != null)
                {
                    fe.SetID(GameEventID.GEShowWindow);
                }
                return;
            }
		}

		public int GetChatInfoListCount()
		{
			return mFriendChatInfoList.Count;
		}

		public FriendChatInfo GetNextChatInfo()
		{
			FriendChatInfo _info = null;
			if (mFriendChatInfoList.Count > 0)
			{
				_info = mFriendChatInfoList[0];
				mCurrentChatInfo = _info;
			}
			return _info;
		}

		public FriendChatInfo GetNextChatInfoBy(ulong CharID)
		{
			FriendChatInfo _info = null;
			for (int i = 0; i < mFriendChatInfoList.Count; i++)
			{
				_info = mFriendChatInfoList[i];
				if (_info == null) continue;

				if (FriendManager.IsShortIdEqual(_info.fullId, CharID))
				{
					mCurrentChatInfo = _info;
					return _info;
				}
			}
			return null;
		}

		public string GetCurrentTime()
		{
			uint _long = Singleton<CountDownManager>.GetInstance().GetTimeNow();
			string _timeString = string.Empty;
			ClientRTextSupport.GetLocalTimeRTextEx(_long, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref _timeString);
			// The time is returned with a leading space.
			return " " + _timeString;
		}

		public void AddInfo(ulong fullId, string name, string content, string headicon = "", int role = -1, int gender = -1)
		{
			bool _isExist = false;
			FriendChatInfo _info = null;

			int lnCount = mFriendChatInfoList.Count;

			// Partners are matched with FriendManager.IsShortIdEqual rather than ==, and only the
			// first match gets the message.
			for (int i = 0, iMax = lnCount; i < iMax; ++i)
			{
				_info = mFriendChatInfoList[i];
				if (null == _info)
					continue;

				if (FriendManager.IsShortIdEqual(_info.fullId, fullId))
				{
					_isExist = true;

					_info.timeList.Add(GetCurrentTime());
					_info.contentList.Add(content);

					break;
				}
			}
			
			if (!_isExist)
			{
				_info = new FriendChatInfo();

				_info.fullId = fullId;
				_info.name = name;
				_info.timeList = new List<string>();
				_info.timeList.Add(GetCurrentTime());
				_info.contentList = new List<string>();
				_info.contentList.Add(content);
				_info.headIcon = headicon;

				// New partners go to index 0, which makes them the default for ShowFriendChatPanel
				// and GetNextChatInfo; the red-icon count is the number of partners, not of
				// messages.
				mFriendChatInfoList.Insert(0, _info);				
				var frien = new FriendDate();
				frien.char_base = new ZentaRix.PBCharFriendBase();

				frien.char_base.char_job = role;
				frien.char_base.char_gender = gender;
				frien.char_base.head_icon = headicon;
				RedIconManger.Instance.FriendMsgCount = (uint)(mFriendChatInfoList.Count);
				Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAddTalkMsgMention);
			}

			ulong charId = 0;
			// Recent contacts are matched by name here, not by id. charId stays 0 when no name
			// matches and is still sent with GERefreshPrivateChat.
			for (int i = 0; i < FriendManager.Instance.mLastList.Count; i++)
			{
			
				if(FriendManager.Instance.mLastList[i] == null || FriendManager.Instance.mLastList[i].char_base == null)
					continue;
				if(FriendManager.Instance.mLastList[i].char_base.char_name.Equals(name))
				{
					FriendManager.Instance.mLastList[i].IsChat = true;
					charId = FriendManager.Instance.mLastList[i].char_base.char_id;
					break;
				}
			}

			FriendManager.Instance.mLastList = FriendManager.Instance.LastSort(FriendManager.Instance.mLastList);
			FriendManager.Instance.mLastList = FriendManager.Instance.FriendSort(FriendManager.Instance.mLastList);
			ClientEvent _event = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshPrivateChat);
			if (_event != null)
			{
				_event.SetID(GameEventID.GERefreshPrivateChat);
				_event.AddParameter(charId);
			}
			// With the friends panel hidden, or showing a different partner, only
			// GEFriendChatChange is raised. When it shows this partner, the entry itself goes out
			// with GEAddFriendChat and becomes current.
			if (!GameUIManager.instance.IsPanelVisible("friends_panel") )
			{
				Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendChatChange);
			}
			else
			{
				if (null != _info)
				{					
					if (!FriendManager.IsShortIdEqual(_info.fullId, curFriendFullId))
					{
						Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendChatChange);
					}
					else
					{
						ClientEvent _e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAddFriendChat);
						if (_e != null)
						{
							_e.SetID(GameEventID.GEAddFriendChat);
							_e.AddParameter(_info);
						}

						mCurrentChatInfo = _info;
					}
				}
			}
		}
	}
}
