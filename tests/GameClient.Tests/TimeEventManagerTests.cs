using System.Collections.Generic;
using GameFramework.Event;
using UnityEngine;
using Player;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    public class TimeEventManagerTests
    {
        [Fact]
        public void CountdownFiresUpdatesThenItsEndOnce()
        {
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            GameEntry.Data.Time.serverTime = 1000000;

            TimeEventManager timers = new TimeEventManager();
            List<object> updates = new List<object>();
            List<object> ends = new List<object>();
            timers.SubTimeUpdatescribe(7, (s, e) => updates.Add(((CommonEventArgs)e).objectData));
            timers.SubTimeEndscribe(7, (s, e) => ends.Add(((CommonEventArgs)e).objectData));

            timers.ResetUpdateTimes(7, 1000000 + 100000000);
            timers.Update();
            timers.Update(0f, 0f);
            Assert.Single(updates);
            Assert.Equal("1D_UI_Common_Day3D_UI_Common_Hour", updates[0]);
            Assert.Empty(ends);

            timers.ResetUpdateTimes(7, 999000);
            timers.Update();
            timers.Update();
            timers.Update(0f, 0f);
            Assert.Equal(new object[] { 999000L }, ends);
            Assert.Single(updates);
            Object.DestroyImmediate(root);
        }
    }
}
