using T3GameClient;
using UnityEngine;
using Xunit;

// The server's updates of the player's database (DATABASE:UPDATE_PLR, read by DBRoot.ReadDelta)
// reaching the user: its level on the main screen, its experience bar.
[Collection("Engine")]
public class Database_Tests
{
    static string MainScreenLabel(string path)
    {
        return GameUIManager.instance.GetWindow("battle_interface_panel").transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void LevelUpdateShowsOnTheMainScreen()
    {
        TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        // Entered, the user has the level of the server's record of its character.
        Assert.Equal(1, user.GetLevelValue());
        try
        {
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 12));
            Assert.Equal(12, user.GetLevelValue());
            Assert.Equal("12", MainScreenLabel("head_panel/HAnchor/Window/l3"));
        }
        finally
        {
            ServerDatabase.Send(("CHARACTER_INFO:LEVEL", 1));
        }
    }

    [Fact]
    public void OneUpdateOfTwoLeavesReachesBothObservers()
    {
        TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        try
        {
            ServerDatabase.Send(("CHARACTER_INFO:MAX_EXP", 1000), ("CHARACTER_INFO:EXP", 250));
            Assert.Equal(1000, user.GetMaxExpValue());
            Assert.Equal(250, user.GetExpValue());
            Assert.Equal("25%", MainScreenLabel("head_panel/EAnchor/Window/Label"));
        }
        finally
        {
            ServerDatabase.Send(("CHARACTER_INFO:MAX_EXP", 0), ("CHARACTER_INFO:EXP", 0));
        }
    }
}

// The server's update of the player's database, sent through the stand-in server, then frames for
// the observers to pass it on.
static class ServerDatabase
{
    public static void Send(params (string path, long value)[] changes)
    {
        Assert.True(TestSupport.EnterWorld().SendDatabase(changes));
        TestSupport.Steps(30);
    }
}
