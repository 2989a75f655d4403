/*
 * Routes the server's rank messages on the client. The character, guild and own-position rank
 * responses pass the raw stream straight to the RankNewManager singleton, which parses and caches
 * them. The top-player login notice is decoded here and turned into a broadcast line.
 * RequireRankList sends the request for one scope and rank type.
 */
namespace LorvoNor
{
    internal class MsgNewRank : MsgSuperFather
    {
        public MsgNewRank()
        {

        }

        /// <summary>
        /// Each message id gets exactly one handler. Decoding of the four rank responses lives in
        /// RankNewManager, not in this class.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_CharRank_Response, ImpulseRankChangedChar);
			AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildRank_Response, ImpulseRankChangedGuild);
			AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_CharMineRank_Response, ImpulseCharMineRank);
			AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMineRank_Response, ImpulseGuildMineRank);
            //新增排行榜公告
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_RankTopPlayerLogin, OnRankTopPlayerLoginNotice);
        }

		//排行榜
		void ImpulseRankChangedChar(ref ZenraLix.BitMemStream msg)
		{
			T3GameClient.Singleton<RankNewManager>.GetInstance().RecievedCharRankList(ref msg);
		}

		void ImpulseRankChangedGuild(ref ZenraLix.BitMemStream msg)
		{
			T3GameClient.Singleton<RankNewManager>.GetInstance().ReceivedGuildRankList(ref msg);
		}

		void ImpulseCharMineRank(ref ZenraLix.BitMemStream msg)
		{
			T3GameClient.Singleton<RankNewManager>.GetInstance().ReceivedCharMineRankList(ref msg);
        }

        void ImpulseGuildMineRank(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<RankNewManager>.GetInstance().ReceivedGuildMineRankList(ref msg);
        }

        //查排行榜，通用
        public static void RequireRankList(ZentaRix.ERankScope scopeType, ZentaRix.ERankType rankType)
        {
            // The enums go out as plain ints in rank_scope and rank_ty, the same field names
            // RankNewManager range-checks on the responses.
            ZentaRix.PBMsgRankInfoRequest req = new ZentaRix.PBMsgRankInfoRequest();
            req.rank_scope = (int)scopeType;
            req.rank_ty = (int)rankType;

            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_RankInfo_Request, req);
        }

		#region 排行榜公告

		/// <summary>
		/// 全服公告
		/// </summary>
		/// <param name="msg"></param>
		public static void OnRankTopPlayerLoginNotice(ref ZenraLix.BitMemStream msg)
		{
			ZentaRix.PBRankTopPlayerLoginNotice res = msg.ReadPB<ZentaRix.PBRankTopPlayerLoginNotice>();

			// A null parse result drops the notice silently, with no log.
			if (res != null)
			{
				string str = string.Empty;
				// The template key is the fixed prefix plus rank_order, so rank_order 2 looks up
				// "WorldTopPlayerNotice2". An order with no string, or an empty one, shows
				// nothing.
				T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStrEx("WorldTopPlayerNotice" + res.rank_order, out str);

				if (!string.IsNullOrEmpty(str))
				{
					ResolveRankNotice(res, str);
				}
			}
		}

		/// <summary>
		/// 释放公告
		/// </summary>
		/// <param name="res"></param>
		/// <param name="str"></param>
		public static void ResolveRankNotice(ZentaRix.PBRankTopPlayerLoginNotice res, string str)
		{
			// The same null and empty checks are repeated here because the method is public and
			// can be called without OnRankTopPlayerLoginNotice.
			if (string.IsNullOrEmpty(str) || null == res)
			{
				return;
			}

			string campName = GetCurCampName((int)res.char_camp);
			uint order = res.rank_order;
			string name = res.char_name;
            ushort mapId = (ushort)res.map_id;
			uint lineId = res.line_id;
			string mapName = T3GameClient.Singleton<T3GameClient.CMapManager>.GetInstance().GetSceneShowName(mapId);

			try
			{
				// The template gets the camp name as {0} and the character name as {1}. A template
				// that uses a higher placeholder or has unbalanced braces makes string.Format
				// throw FormatException, which is caught below; only its stack trace is logged and
				// no notice appears.
				var notice = string.Format(str, campName, name);

				if (!string.IsNullOrEmpty(notice))
				{
					T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(notice, string.Empty);
				}
			}
			catch (System.Exception e)
			{
				Common.DebugLog.LogError(e.StackTrace);
			}
		}

		/// <summary>
		/// 获取当前阵营名称
		/// </summary>
		/// <param name="camp"></param>
		/// <returns></returns>
		public static string GetCurCampName(int camp)
		{
			// Camp values 1 to 3 map to the keys SSCamp1 to SSCamp3. Zero, negatives and anything
			// above 3 fall back to the "Non" key.
			switch (camp)
			{
				case 1:
					return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp1");
				case 2:
					return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp2");
				case 3:
					return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp3");
				default:
					return GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non");
			}
		}

		#endregion
	}
}
