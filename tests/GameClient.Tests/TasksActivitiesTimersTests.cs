/*
 * Exercises tasks, the training trial, activity and AR replies, countdowns, delayed calls,
 * CommonUtils and event delivery. Some tests run the whole game through StartedGame, others sign
 * in through TestGame and inject replies. The timer and event tests build only the launch scene
 * with a version URL on port 1. Time moves only where a test steps it with Engine.Frame or
 * RunUntil, because events, countdowns and delayed calls advance on updates.
 */
using System;
using System.Collections.Generic;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;
using Object = UnityEngine.Object;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// Tasks, the training trial, activities, countdowns, delayed calls and the utilities, as the
    /// game reaches them.
    /// </summary>
    public class TasksActivitiesTimersTests
    {
        /// <summary>
        /// The status argument takes an eTaskStatus value cast to int, and progress defaults to
        /// "0".
        /// </summary>
        private static PBTaskInfo Task(int id, int status, string progress = "0")
        {
            return new PBTaskInfo { taskId = id, status = status, progress = progress };
        }

        /// <summary>
        /// The trial entry whose widget at that path is showing.
        /// </summary>
        private static Transform TaskItemShowing(string widget)
        {
            // Returns null while the trial form is not open, so RunUntil can poll before the form
            // exists.
            GameObject grid = Find("UI_TeachTask/Tasks/Grid");
            if (grid == null)
            {
                return null;
            }

            foreach (Transform item in grid.transform)
            {
                // Inactive entries are skipped; the first active entry whose named child is active
                // is returned, so when several match the grid order decides.
                if (item.gameObject.activeSelf && item.Find(widget).gameObject.activeSelf)
                {
                    return item;
                }
            }

            return null;
        }

        [Fact]
        public void TrialOpensFromTheMainScreenAndItsButtonsAcceptClaimAndPreview()
        {
            using (new StartedGame())
            {
                // Waits until the trial data counts four tasks before driving the form.
                RunUntil(() => GameEntry.UI.HasUIForm(1000, "Default") && GameEntry.Data.TeachTaskData.TotleCount == 4);

                // The main screen's tutorial step "T_MS_TeachTaskPress" opens the trial.
                TutorialModel step = new TutorialModel();
                // The action key sits at index 2 of the row, after the empty cell and the id 1;
                // firing TutorialActionResponse with this step is how the main screen opens the
                // trial.
                step.initModel(new[] { string.Empty, "1", "T_MS_TeachTaskPress", string.Empty });
                GameEntry.Event.Fire(EventId.TutorialActionResponse, new CommonEventArgs((int)EventId.TutorialActionResponse, step));
                RunUntil(() => TaskItemShowing("Accept") != null);

                Assert.Equal("D_Task_Name_3001", TaskItemShowing("Reward").Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("D_Task_Name_3002", TaskItemShowing("Progress").Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("D_Trial_Subtitle1", Text("UI_TeachTask/Progress/Title"));
                Assert.Equal(0.25f, Find("UI_TeachTask/Progress/Bar").GetComponent<UIProgressBar>().value);

                // Accepting 3003 moves it into Doing and leaves no entry showing Accept.
                TaskItemShowing("Accept").Find("Accept").gameObject.SendMessage("OnClick");
                RunUntil(() => GameEntry.Data.TeachTaskData.Doing.Contains(3003) && TaskItemShowing("Accept") == null);

                // Claiming 3001's reward records it as rewarded, and its entry switches to
                // Finished.
                TaskItemShowing("Reward").Find("Reward").gameObject.SendMessage("OnClick");
                RunUntil(() => GameEntry.Data.TeachTaskData.Rewarded.Contains(3001) && TaskItemShowing("Finished") != null);
                Assert.Equal("D_Task_Name_3001", TaskItemShowing("Finished").Find("Name").GetComponent<UILabel>().text);
                // Each rebuild sorts the tasks afresh: 3004 is still the one task not yet acceptable.
                Assert.Equal(new[] { 3004 }, GameEntry.Data.TeachTaskData.UnAcceptable);

                Click("UI_TeachTask/Progress/Reward1");
                // The milestone's sprite turns grey at once, before the reply adds 101 to
                // Completion.
                Assert.Equal(UIBasicSprite.EffectType.Grayscale, Find("UI_TeachTask/Progress/Reward1").GetComponent<UISprite>().effectType);
                RunUntil(() => GameEntry.Data.TeachTaskData.Completion.Contains(101));

                Click("UI_TeachTask/Progress/Reward2");
                // Reward2 cannot be claimed yet, so the click opens the preview with two entries
                // instead of claiming 102.
                Assert.True(Find("UI_TeachTask/RewardInfo").activeSelf);
                Assert.Equal(2, Find("UI_TeachTask/RewardInfo/Scroll/Table").transform.childCount);
                Assert.DoesNotContain(102, GameEntry.Data.TeachTaskData.Completion);

                // Another milestone's preview, with the first one still open, shows its own counts.
                Click("UI_TeachTask/Progress/Reward3");
                // The preview table reuses its rows: after Reward3 shows the counts 2 and 3,
                // reopening Reward2 must reactivate its second row and rewrite its count to 2.
                Transform table = Find("UI_TeachTask/RewardInfo/Scroll/Table").transform;
                Assert.Equal(2, table.childCount);
                Assert.Equal("2", table.GetChild(0).Find("Num").GetComponent<UILabel>().text);
                Assert.Equal("3", table.GetChild(1).Find("Num").GetComponent<UILabel>().text);
                Click("UI_TeachTask/RewardInfo/Close");
                Click("UI_TeachTask/Progress/Reward2");
                Assert.True(table.GetChild(1).gameObject.activeSelf);
                Assert.Equal("2", table.GetChild(1).Find("Num").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void TaskListFillsTheTasksAndTheMainScreensTaskDot()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                int tips = 0;
                GameEntry.Event.Subscribe(EventId.UpdateMainUITips, (s, e) => tips++);
                SCTaskList list = new SCTaskList();
                list.tasks.Add(Task(1002, (int)eTaskStatus.DOING, "1"));
                list.tasks.Add(Task(1001, (int)eTaskStatus.COMPLETED, "1"));

                game.Reply("task.list", list);

                Assert.True(GameEntry.Data.TaskData.Init);
                // The reply raises UpdateMainUITips once, which is what drives the main screen's
                // task dot.
                Assert.Equal(1, tips);
                // The one COMPLETED task gives a Task complement count of 1, and there are no
                // achievements.
                Assert.Equal(1, TaskUtility.GetTaskComplementCount(eTaskType.Task));
                Assert.Equal(0, TaskUtility.GetTaskComplementCount(eTaskType.Achievement));
                TaskModel quest = GameEntry.Model.getModel<TaskModel>("task", 1002);
                TaskItemData doing = GameEntry.Data.TaskData.GetItemData(1002);
                // The progress "1" of task 1002 is read against a maximum of 3 taken from its
                // sheet row.
                Assert.Equal(1, TaskUtility.GetTaskCurrentProgress(quest, doing));
                Assert.Equal(3, TaskUtility.GetTaskMaxProgress(quest));
            }
        }

        [Fact]
        public void TasksAreOrderedCompletedThenDoingThenRewardedByIndexThenLowerId()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                SCTaskList list = new SCTaskList();
                list.tasks.Add(Task(2001, (int)eTaskStatus.REWARDED));
                list.tasks.Add(Task(1001, (int)eTaskStatus.DOING));
                list.tasks.Add(Task(3001, (int)eTaskStatus.COMPLETED));
                list.tasks.Add(Task(1002, (int)eTaskStatus.DOING));
                list.tasks.Add(Task(3002, (int)eTaskStatus.DOING));
                game.Reply("task.list", list);

                // 1002 and 3002 have Index 2, 1001 has Index 1; among equals the lower id leads.
                List<int> order = GameEntry.Data.TaskData.Tasks.ConvertAll(t => t.ID);
                // COMPLETED comes first, then DOING with the higher Index leading, then REWARDED.
                Assert.Equal(new[] { 3001, 1002, 3002, 1001, 2001 }, order);

                // A task that changes state moves to its new place.
                SCTaskList change = new SCTaskList();
                change.tasks.Add(Task(1001, (int)eTaskStatus.COMPLETED));
                // The change list holds only 1001, so the reply merges into the existing tasks
                // instead of replacing them; the now COMPLETED 1001 sorts ahead of 3001.
                game.Reply("task.list", change);
                Assert.Equal(new[] { 1001, 3001, 1002, 3002, 2001 }, GameEntry.Data.TaskData.Tasks.ConvertAll(t => t.ID));
            }
        }

        [Fact]
        public void ActivityAndARRepliesReachTheirHandlersWhichUpdateTheDataAndFire()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                List<int> fired = new List<int>();
                foreach (EventId id in new[] { EventId.ActivityListResponse, EventId.ActivityRewardResponse, EventId.UpdatePlayerData, EventId.FaceDetectEnter, EventId.AccelerationEnter, EventId.PlayBuyItemResponse, EventId.ARActivityDataRefresh })
                {
                    // Every handler records e.Id, so the expected list below is the numeric ids in
                    // the order the events arrive.
                    GameEntry.Event.Subscribe(id, (s, e) => fired.Add(e.Id));
                }

                game.Reply("activity.list", new SCActivityList());
                game.Reply("activity.reward", new SCActivityReward { playerInfo = new PBPlayerInfo { UserId = "10001", nick = "Aria", level = 13, country = "FR" } });
                // The reward's player info replaces the user level with 13.
                Assert.Equal(13, GameEntry.Data.User.UserLevel);
                game.Reply("aract.event", new SCArActEvent { result = 1, eventId = 1 });
                game.Reply("aract.event", new SCArActEvent { result = 1, eventId = 2 });
                game.Reply("aract.event", new SCArActEvent { result = 0, eventId = 1 });
                game.Reply("aract.times", new SCArActTimes { times = 2 });
                Assert.Equal(2, GameEntry.Data.User.ARActivityTimes);
                game.Reply("aract.reward", new SCArActReward { result = 0 });

                Assert.Equal(new[] { 162, 163, 108, 194, 199, 204, 205 }, fired);
            }
        }

        [Fact]
        public void CountdownOnTheServerClockUpdatesThenFiresItsEndOnce()
        {
            using (TestGame game = new TestGame())
            {
                GameEntry.Data.Time.serverTime = 1000000000000;
                List<string> updates = new List<string>();
                List<object> ends = new List<object>();
                // Both handlers are keyed by timer id 3, which ResetUpdateTimes then starts.
                GameEntry.Event.TimeEvent.SubTimeUpdatescribe(3, (s, e) => updates.Add(((CommonEventArgs)e).stringData));
                GameEntry.Event.TimeEvent.SubTimeEndscribe(3, (s, e) => ends.Add(((CommonEventArgs)e).objectData));

                // 90.5 seconds on the server clock, in milliseconds: a begun second counts.
                GameEntry.Event.TimeEvent.ResetUpdateTimes(3, 1000000000000 + 90500);
                Engine.Frame(0.02f);
                // 90500 ms left rounds up to 91 s, shown as 1 min 31 s.
                Assert.Equal("1D_UI_Common_Min 31D_UI_Common_Second", updates[updates.Count - 1]);
                GameEntry.Data.Time.serverTime = 1000000000000 + 89501;
                Engine.Frame(0.02f);
                // At +89501 the remaining 999 ms is a begun second and still shows 1 second, and
                // the end has not fired.
                Assert.Equal("1D_UI_Common_Second", updates[updates.Count - 1]);
                Assert.Empty(ends);

                GameEntry.Data.Time.serverTime = 1000000000000 + 90500;
                // At +90500 nothing remains; five frames past the end must still fire it only
                // once.
                for (int i = 0; i < 5; i++)
                {
                    Engine.Frame(0.02f);
                }

                // The end event's objectData is the end time itself.
                Assert.Equal(new object[] { 1000000000000 + 90500 }, ends);
            }
        }

        [Fact]
        public void DelayedCallsRunAfterTheirSecondsFramesOrAtTheEndOfTheFrame()
        {
            // A version URL on port 1 still builds the game root that the timer helpers and the
            // frame loop need.
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                List<string> calls = new List<string>();
                new GameObject("Seconds").AddComponent<TimerUtilityWaitSecondsHelper>().Init(0.1f, data => calls.Add((string)data), "seconds");
                new GameObject("Frames").AddComponent<TimerUtilityWaitFramesHelper>().Init(3, data => calls.Add((string)data), "frames");
                new GameObject("EndOfFrame").AddComponent<TimerUtilityWaitEndOfFrameHelper>().Init(data => calls.Add((string)data), "end of frame");
                ITimerUtilityHelper interrupted = new GameObject("Interrupted").AddComponent<TimerUtilityWaitFramesHelper>().Init(1, data => calls.Add((string)data), "interrupted");
                // Interrupted before any frame, its callback never appears in calls.
                interrupted.Interrupt();

                Engine.Frame(0.03f);
                // The end-of-frame call runs in the first frame, whose time neither counting
                // helper uses.
                Assert.Equal(new[] { "end of frame" }, calls);
                Engine.Frame(0.03f);
                Engine.Frame(0.03f);
                Assert.Equal(new[] { "end of frame" }, calls);
                Engine.Frame(0.03f);
                // The frames helper fires on the fourth frame, after counting the three frames
                // that followed the first.
                Assert.Equal(new[] { "end of frame", "frames" }, calls);
                Engine.Frame(0.03f);
                // The seconds helper fires on the fifth frame: four counted frames of 0.03 give
                // 0.12 s, the first total past 0.1, while three gave only 0.09.
                Assert.Equal(new[] { "end of frame", "frames", "seconds" }, calls);
                Engine.Frame(0.03f);
                // One more frame after they ran, each fired helper's GameObject has been
                // destroyed.
                Assert.Null(GameObject.Find("Seconds"));
                Assert.Null(GameObject.Find("Frames"));
                Assert.Null(GameObject.Find("EndOfFrame"));
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void CommonUtilsReadsTheServerClockWritesDurationsAndKeepsLocalData()
        {
            using (TestGame game = new TestGame())
            {
                // 2024-01-05 00:00:00 UTC, in milliseconds.
                GameEntry.Data.Time.serverTime = 1704412800000;
                // TimeToYMD writes month and day unpadded, while TimeToYMDValue pads them into
                // eight digits.
                Assert.Equal("2024-1-5", CommonUtils.TimeToYMD((long)GameEntry.Data.Time.serverTime));
                Assert.Equal("20240105", CommonUtils.TimeToYMDValue((long)GameEntry.Data.Time.serverTime));
                // RemainingServerTime measures from the server clock, so 7200000 ms ahead is
                // exactly two hours.
                Assert.Equal(TimeSpan.FromHours(2), CommonUtils.RemainingServerTime(1704412800000 + 7200000));
                // On a device eight hours east of UTC, 2024-01-04 20:00 UTC is already the 5th.
                string zone = Environment.GetEnvironmentVariable("TZ");
                // TZ is changed and the cache cleared so that TimeZoneInfo.Local is read afresh;
                // the finally restores both even when an assert fails.
                Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
                TimeZoneInfo.ClearCachedData();
                try
                {
                    // Four hours before the server timestamp is the previous UTC day, but eight
                    // hours east of UTC it is already the same day as before, so TimeToYMD uses
                    // the device's local zone.
                    Assert.Equal("2024-1-5", CommonUtils.TimeToYMD(1704412800000 - 4 * 3600000));
                    long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                    // RemainingTime uses the device clock instead, so two hours ahead reads
                    // between 119 minutes and two hours once the test's own delay is allowed for.
                    Assert.InRange(CommonUtils.RemainingTime(now + 7200000), TimeSpan.FromMinutes(119), TimeSpan.FromHours(2));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TZ", zone);
                    TimeZoneInfo.ClearCachedData();
                }
                // 3725 s is 1 h 2 min 5 s, and the seconds are dropped once hours are shown; hours
                // and minutes are joined by a space.
                Assert.Equal("1D_UI_Common_Hour 2D_UI_Common_Min", CommonUtils.TimeSpanDesc(3725));
                Assert.Equal("2D_UI_Common_Min", CommonUtils.TimeSpanDesc(120));
                // A span of one day, five hours and thirty minutes shows days and hours with no
                // space between them and drops the minutes.
                Assert.Equal("1D_UI_Common_Day5D_UI_Common_Hour", CommonUtils.TimeSpanDesc(new TimeSpan(1, 5, 30, 0)));

                // An unset key returns the default given, and values that have been set are read
                // back with their own type.
                Assert.True(CommonUtils.GetLocalData("trial.tips.show", true));
                CommonUtils.SetLocalData("trial.tips.show", false);
                CommonUtils.SetLocalData("trial.tips.day", "2024-1-5");
                Assert.False(CommonUtils.GetLocalData("trial.tips.show", true));
                Assert.Equal("2024-1-5", CommonUtils.GetLocalData("trial.tips.day", string.Empty));
            }
        }

        [Fact]
        public void EventsSubscribedByTheGamesIdsArriveOnTheNextUpdateUntilUnsubscribed()
        {
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                List<object> got = new List<object>();
                EventHandler<GameFramework.Event.GameEventArgs> handler = (s, e) => got.Add(((CommonEventArgs)e).objectData);
                GameEntry.Event.Subscribe(EventId.TeachTaskInfoResponse, handler);
                Assert.True(GameEntry.Event.Check(EventId.TeachTaskInfoResponse, handler));

                GameEntry.Event.Fire(EventId.TeachTaskInfoResponse, new CommonEventArgs((int)EventId.TeachTaskInfoResponse, "info"));
                // Fire only queues the event, so nothing arrives until the next frame runs.
                Assert.Empty(got);
                Engine.Frame(0f);
                Assert.Equal(new object[] { "info" }, got);

                GameEntry.Event.Unsubscribe(EventId.TeachTaskInfoResponse, handler);
                // After Unsubscribe the handler is gone, and the event fired next is not delivered
                // to it.
                Assert.False(GameEntry.Event.Check(EventId.TeachTaskInfoResponse, handler));
                GameEntry.Event.Fire(EventId.TeachTaskInfoResponse, new CommonEventArgs((int)EventId.TeachTaskInfoResponse, "again"));
                Engine.Frame(0f);
                Assert.Single(got);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
