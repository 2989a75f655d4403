using T3GameClient;
using Xunit;
using ZenraLix;

// The player's guild as the guild messages fill GroupManager: the guild info the server sends,
// the capital change the fortune labels listen to, the guild level the shop conditions ask for,
// and an applicant leaving the approve list once handled.
public class Guild_Tests
{
    [Fact]
    public void GuildInfoAndCapitalChangeReachTheListeners()
    {
        GroupManager manager = Singleton<GroupManager>.GetInstance();
        manager.Clear();
        manager.SetHasIU(false);

        // SEND_IU_INFO: level, the player's capital, the guild's capital, the PK limit.
        BitMemStream info = new BitMemStream(false);
        uint level = 3;
        int capital = 120;
        int capitalSum = 5000;
        int pkLimit = 10;
        info.Serial(ref level);
        info.Serial(ref capital);
        info.Serial(ref capitalSum);
        info.Serial(ref pkLimit);
        info.Invert();
        manager.mGroupInfo.SerialInfo(ref info);

        // Without a guild the player has no guild info and guild level 0.
        Assert.Null(manager.getMyGroupInfo());
        Assert.Equal(0u, manager.getGroupLevel());
        manager.SetHasIU(true);
        Assert.Equal(3u, manager.getGroupLevel());
        Assert.Equal(5000, manager.getMyGroupInfo().capitalSum);

        // CHANGE_GROUP_CAPITAL: the new capital, then the registered listeners are called.
        int told = 0;
        GroupManager.CapitalChangedDelegate onChanged = delegate { told++; };
        manager.RegisterGroupCapitcalChanged(onChanged);
        BitMemStream change = new BitMemStream(false);
        int newSum = 4200;
        change.Serial(ref newSum);
        change.Invert();
        manager.GroupCapticalChanged(ref change);
        manager.UnRegisterGroupCapitcalChanged(onChanged);
        Assert.Equal(1, told);
        Assert.Equal(4200, manager.mGroupInfo.capitalSum);

        // An approved or refused applicant leaves the approve list; the others stay.
        ApproveMemberInfo a = new ApproveMemberInfo();
        a.playerId = 11;
        ApproveMemberInfo b = new ApproveMemberInfo();
        b.playerId = 12;
        manager.mApproveMemberList.Add(a);
        manager.mApproveMemberList.Add(b);
        manager.removeApproveMember(11);
        Assert.Single(manager.mApproveMemberList);
        Assert.Equal(12ul, manager.mApproveMemberList[0].playerId);

        manager.Clear();
        manager.SetHasIU(false);
    }
}
