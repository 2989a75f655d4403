using System.Collections.Generic;
using SimpleAI.Planning;
using T3GameClient;
using UnityEngine;
using Xunit;

// The game's own path planner (SimpleAI.Planning.AStarPlannerEx, as PathManager runs it) on the
// grid map of SimpleWorld, loaded from a block file the way the scene loader hands it over.
[Collection("Engine, own setup")]
public class PathPlanning_Tests
{
    const int Side = 8;

    // Block file: 2-byte little-endian side, then one byte a cell, row by row (offset 2 + row * side + col).
    static byte[] BlockFile(int wallCol, int openRow, byte wallValue)
    {
        byte[] file = new byte[Side * Side + 2];
        file[0] = Side;
        file[1] = 0;
        for (int row = 0; row < Side; ++row)
        {
            if (row != openRow)
            {
                file[2 + row * Side + wallCol] = wallValue;
            }
        }
        return file;
    }

    static AStarPlannerEx Plan(Vector3 from, Vector3 to)
    {
        AStarPlannerEx planner = new AStarPlannerEx();
        planner.StartANewPlan(from, to);
        for (int i = 0; i < 100 && !planner.HasPlanCompleted(); ++i)
        {
            planner.Update(50);
        }
        return planner;
    }

    [Fact]
    public void FindsAWayAroundAWall()
    {
        SimpleWorld world = SimpleWorld.GetInstance();
        SimpleWorld.Flying = false;
        // A wall down column 4 with one gap at row 7.
        world.LoadBlockFile(BlockFile(4, 7, 1));

        Vector3 start = new Vector3(1.5f, 0f, 3f);
        Vector3 goal = new Vector3(6.5f, 0f, 3f);
        AStarPlannerEx planner = Plan(start, goal);

        Assert.True(planner.HasPlanSucceeded());
        List<PathNode> path = planner.Solution;
        Assert.Equal(world.GetIndexByPos(start), path[0].Index);
        Assert.Equal(world.GetIndexByPos(goal), path[path.Count - 1].Index);
        bool throughGap = false;
        for (int i = 0; i < path.Count; ++i)
        {
            Assert.False(world.IsBlocked(path[i].Index, false));
            if (i > 0)
            {
                int dc = System.Math.Abs(world.GetColumn(path[i].Index) - world.GetColumn(path[i - 1].Index));
                int dr = System.Math.Abs(world.GetRow(path[i].Index) - world.GetRow(path[i - 1].Index));
                Assert.Equal(1, dc + dr);
            }
            if (world.GetColumn(path[i].Index) == 4)
            {
                Assert.Equal(7, world.GetRow(path[i].Index));
                throughGap = true;
            }
        }
        Assert.True(throughGap);
    }

    // A block file whose header names another side than its cells hold (9, over 8 x 8 cells) is
    // refused: the map loaded before stays, and the way still goes through its gap.
    [Fact]
    public void ABlockFileOfTheWrongLengthLeavesTheLoadedMap()
    {
        SimpleWorld world = SimpleWorld.GetInstance();
        SimpleWorld.Flying = false;
        world.LoadBlockFile(BlockFile(4, 7, 1));
        byte[] wrong = BlockFile(4, 7, 1);
        wrong[0] = Side + 1;
        world.LoadBlockFile(wrong);

        AStarPlannerEx planner = Plan(new Vector3(1.5f, 0f, 3f), new Vector3(6.5f, 0f, 3f));

        Assert.True(planner.HasPlanSucceeded());
        Assert.Contains(planner.Solution, n => world.GetColumn(n.Index) == 4 && world.GetRow(n.Index) == 7);
    }

    [Fact]
    public void FailsWhenTheWallIsClosed()
    {
        SimpleWorld.Flying = false;
        SimpleWorld.GetInstance().LoadBlockFile(BlockFile(4, -1, 1));

        AStarPlannerEx planner = Plan(new Vector3(1.5f, 0f, 3f), new Vector3(6.5f, 0f, 3f));

        Assert.True(planner.HasPlanFailed());
    }

    [Fact]
    public void FlyingCrossesGroundOnlyBlocks()
    {
        // Cells of value 2 block walkers only: flying, the plan goes straight through the wall.
        SimpleWorld.GetInstance().LoadBlockFile(BlockFile(4, -1, 2));
        SimpleWorld.Flying = true;
        try
        {
            AStarPlannerEx planner = Plan(new Vector3(1.5f, 0f, 3f), new Vector3(6.5f, 0f, 3f));
            Assert.True(planner.HasPlanSucceeded());
            Assert.Equal(6, planner.Solution.Count);
        }
        finally
        {
            SimpleWorld.Flying = false;
        }
    }
}
