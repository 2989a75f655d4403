/*
 * Plain data holders for a friend-list entry and a recommended-friend entry. The fields are
 * public, and the classes have no methods that check or derive values.
 */
using UnityEngine;

using ZentaRix;
namespace T3GameClient
{
    /// <summary>
    /// 好友数据
    /// </summary>
    public class FriendDate
    {

        /// <summary>
        /// A reference type with no initializer, so it stays null until assigned.
        /// </summary>
        public PBCharFriendBase char_base;           //基本信息
        /// <summary>
        /// String fields start empty rather than null, so display code can use them before they are
        /// filled.
        /// </summary>
        public string char_sign = string.Empty;      //个性签名
        public int focus_state;                      //为0代表对方不关注，1代表对方关注
        public int friend_val;                       //好友度
        /// <summary>
        /// New entries start as EFriendType_Positive unless set otherwise.
        /// </summary>
        public EFriendType type = EFriendType.EFriendType_Positive;//0代表关注列表；1代表粉丝列表
        public uint gather_status;                   //代表收取体力状态
        public int gather_energy;                    //收取体力天赋等级
        public uint give_status;                     //代表赠送体力状态
        public int give_energy;                      //赠送体力天赋等级
        public ulong guild_id;                       //公会id
        public bool IsChat;                          //是否为聊天添加
        public int mPrivate;                         //保密等级
    	public int mEnergySortWeight;
    }

    /// <summary>
    /// 推荐好友数据
    /// </summary>
    public class RecommonFriend
    {
        public ulong char_id;          //角色ID
        public string char_name = string.Empty;     //角色名称
        public int char_level;         //角色等级
        public int char_job;           //角色职业
        public int char_gender;        //角色性别
        public int char_head;          //角色头像
        /// <summary>
        /// Stored as a long; the shown code does not define its unit.
        /// </summary>
        public long add_time;          //添加时间
		public uint char_state;
        public string headIcon = string.Empty; // 角色头像名
        public int power;
        public int camp_type;
    }
}
