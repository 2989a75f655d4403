using UnityEngine;
using Xunit;

// The dungeon statistics: the time left that the server reports counts down with the
// engine's clock until the next report, as the dungeon timer panels read it.
[Collection("Engine, own setup")]
public class DungeonStatistics_Tests
{
    [Fact]
    public void TimeRemainingCountsDownFromTheLastReportAndStopsAtZero()
    {
        DungeonStatistics stat = new DungeonStatistics();
        stat.SetTimeRemaining(1f);
        float start = Time.time;
        while (Time.time - start < 0.5f)
        {
            Engine.Step();
        }
        float left = stat.GetTimeRemaining();
        Assert.InRange(left, 0.4f, 0.55f);

        while (Time.time - start < 1.2f)
        {
            Engine.Step();
        }
        Assert.Equal(0f, stat.GetTimeRemaining());

        // A new report starts again from its own time.
        stat.SetTimeRemaining(30f);
        Assert.InRange(stat.GetTimeRemaining(), 29.9f, 30f);
    }
}
