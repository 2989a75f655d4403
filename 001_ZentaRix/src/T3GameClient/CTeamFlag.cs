using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// Whether the user is in a team, and the team slots of the leader and of the user (the slots
    /// TeamManager gives the role ids the server sends).
    /// </summary>
    public class CTeamFlag
    {
        public bool mIsInTeam;
        public byte mLeaderIndex = TeamManager.ConstInvalidTeamIndex;
        public byte mMyIndex = TeamManager.ConstInvalidTeamIndex;

        public void Init(PBMsgTeamFlagUpdateNotice notice)
        {
            mIsInTeam = notice.is_in_team;
            mLeaderIndex = (byte)TeamManager.GetInstance().GetIndexByRoleId(notice.leader_id);
            mMyIndex = (byte)TeamManager.GetInstance().GetIndexByRoleId(notice.my_id);
        }
    }
}
