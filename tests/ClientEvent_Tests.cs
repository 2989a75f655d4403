using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;

// The client event queue: events raised with AddEvent and their parameters reach the
// functions registered for their id when GameStateManager's frame calls OnUpdate, as the panels
// rely on; delayed events wait for their time; countdowns end on time.
[Collection("Engine, own setup")]
public class ClientEvent_Tests
{
    // Frames until the given time has passed since start, each followed by the manager's update as
    // the game's main loop calls it.
    static void StepUntil(float start, float seconds, System.Action update)
    {
        while (Time.time - start < seconds)
        {
            Engine.Step();
            update();
        }
    }

    [Fact]
    public void RaisedEventReachesRegisteredHandlerWithItsParameters()
    {
        ClientEventManager manager = Singleton<ClientEventManager>.GetInstance();
        List<string> seen = new List<string>();
        ClientEventManager.VoidDelegate handler = delegate (ClientEvent eve)
        {
            string name = string.Empty;
            int count = 0;
            bool flag = false;
            eve.GetParameterString(ref name, 0);
            eve.GetParameterInt32(ref count, 1);
            eve.GetParameterBool(ref flag, 2);
            seen.Add(eve.GetID() + ":" + name + ":" + count + ":" + flag + ":" + eve.GetParametersCout());
        };
        manager.AddProcessFunction(GameEventID.GEFlushBagPage, handler);
        try
        {
            ClientEvent evt = manager.AddEvent(GameEventID.GEFlushBagPage);
            evt.AddParameter("bag");
            evt.AddParameter(3);
            evt.AddParameter(true);
            Assert.Empty(seen);

            manager.OnUpdate();
            Assert.Equal(new[] { "GEFlushBagPage:bag:3:True:3" }, seen);

            // A handled event is gone: the next frame hands out nothing.
            manager.OnUpdate();
            Assert.Single(seen);
        }
        finally
        {
            manager.RemoveProcessFunction(GameEventID.GEFlushBagPage, handler);
        }
    }

    [Fact]
    public void TimeLapseHoldsEventUntilItsTime()
    {
        ClientEventManager manager = Singleton<ClientEventManager>.GetInstance();
        int calls = 0;
        ClientEventManager.VoidDelegate handler = delegate (ClientEvent eve) { calls++; };
        manager.AddProcessFunction(GameEventID.GELoadSceneEnd2, handler);
        try
        {
            ClientEvent evt = manager.AddEvent(GameEventID.GELoadSceneEnd2);
            evt.SetTimeLapse(0.5f);
            float start = Time.time;
            StepUntil(start, 0.45f, manager.OnUpdate);
            Assert.Equal(0, calls);
            StepUntil(start, 0.55f, manager.OnUpdate);
            Assert.Equal(1, calls);
        }
        finally
        {
            manager.RemoveProcessFunction(GameEventID.GELoadSceneEnd2, handler);
        }
    }

    [Fact]
    public void CountDownReportsSecondsAndEndsOnTime()
    {
        CountDownManager manager = Singleton<CountDownManager>.GetInstance();
        List<float> ticks = new List<float>();
        bool ended = false;
        manager.RegisterCountDown(2f, delegate (float remain) { ticks.Add(remain); }, delegate { ended = true; },
            CountDownManager.TimeChangeType.Second, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
        float start = Time.time;
        StepUntil(start, 1.9f, manager.Update);
        Assert.False(ended);
        StepUntil(start, 2.1f, manager.Update);
        Assert.True(ended);
        // A report as each whole second is crossed, the last one at 0.
        Assert.True(ticks.Count >= 2);
        Assert.Equal(0f, ticks[ticks.Count - 1]);
    }

    [Fact]
    public void ClearedCountDownCallsNothingAtItsEnd()
    {
        // DungeonStatPanel releases its countdown with Clear when it is removed: the handlers
        // must not run against the removed panel afterwards.
        CountDownManager manager = Singleton<CountDownManager>.GetInstance();
        int calls = 0;
        CountDownManager.CountDonwRegisterInfo info = manager.RegisterCountDown(0.3f, delegate (float remain) { calls++; }, delegate { calls++; },
            CountDownManager.TimeChangeType.EveryFrame, 0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
        info.Clear();
        float start = Time.time;
        StepUntil(start, 0.5f, manager.Update);
        Assert.Equal(0, calls);
    }
}
