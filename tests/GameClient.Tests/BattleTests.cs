using System;
using System.IO;
using Player;
using UnityEngine;
using Entity = UnityGameFramework.Runtime.Entity;
using Xunit;
using Zalvevex.RPG.GameClient;
using EventId = Zalvevex.RPG.GameClient.EventId;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// A chapter's battle, from the main city, against the game server stand-in with the shipped
    /// replies file: the battle scene is built as the scene holds it, and the game server's log
    /// (standard output) tells what the game sent.
    /// </summary>
    public sealed class BattleTests : IDisposable
    {
        /// <summary>
        /// The writer in place before the test, put back in Dispose so later output is not captured
        /// into a dead log.
        /// </summary>
        private readonly TextWriter m_Out = Console.Out;
        private readonly StringWriter m_Log = new StringWriter();
        private readonly StartedGame m_Game;
        private GameObject m_Scene;

        public BattleTests()
        {
            // Wrapped with TextWriter.Synchronized so that writes made from other threads are
            // serialized while the test reads the log.
            Console.SetOut(TextWriter.Synchronized(m_Log));
            m_Game = new StartedGame();
        }

        public void Dispose()
        {
            Console.SetOut(m_Out);
            UnityEngine.Object.DestroyImmediate(m_Scene);
            m_Game.Dispose();
        }

        /// <summary>
        /// The game server's log line for the request sent on route, or null.
        /// </summary>
        private string Received(string route, int nth = 0)
        {
            // Rescans the whole capture on each call, so a line logged after an earlier miss is
            // found by a later call.
            foreach (string line in m_Log.ToString().Split('\n'))
            {
                // The trailing space stops a route from matching a longer one that starts with it;
                // nth only counts down on matching lines, so nth 1 skips the first match (1
                // becomes 0) and returns the second.
                if (line.StartsWith("recv " + route + " ", StringComparison.Ordinal) && nth-- == 0)
                {
                    return line;
                }
            }

            return null;
        }

        /// <summary>
        /// The battle scene's objects: the stage's scenery, the fighters' marks, the camera, the
        /// black page, and the fighters' bar in the UI. The caller destroys the scene's root.
        /// </summary>
        internal static GameObject BuildBattleScene()
        {
            GameObject scene = new GameObject("BattleScene");
            foreach (string path in new[] { "stage/1", "stage/2", "stage/3", "stance", "StancePos", "Own_01", "Enemy_01", "CameraPos", "Camera/MainCamera", "ScreenBlack" })
            {
                LaunchScene.Child(scene, path);
            }

            // These positions are the ones the tests later expect the hero, the monster and the
            // camera's core to take.
            GameObject.Find("Own_01").transform.position = new Vector3(-5f, 0f, 0f);
            GameObject.Find("Enemy_01").transform.position = new Vector3(5f, 0f, 0f);
            GameObject.Find("CameraPos").transform.position = new Vector3(0f, 8f, -10f);
            GameObject.Find("CameraPos").AddComponent<CameraControllerData>();
            GameObject.Find("MainCamera").AddComponent<Camera>();
            GameObject.Find("Camera").AddComponent<CameraController>();
            GameObject.Find("ScreenBlack").AddComponent<ScreenBlackPage>();
            // Parented under the UI root so the fighters' bar sits among the open screens rather
            // than in the scene, and so is not destroyed with it.
            new GameObject("selfBar").transform.SetParent(GameEntry.UI.InstanceRoot);
            return scene;
        }

        private static CharacterInBattle Fighter(int entityId)
        {
            Entity entity = GameEntry.Entity.GetEntity(entityId);
            // Null when no entity has that id or its logic is not a CharacterInBattle.
            return entity == null ? null : entity.Logic as CharacterInBattle;
        }

        [Fact]
        public void ChoosingAStageEntersItAndShowsBothSides()
        {
            m_Scene = BuildBattleScene();

            // The payload names chapter 99 and phase 9901, which the enter request below must
            // carry.
            GameEntry.Event.Fire(EventId.ChapterStageSelect, new CommonEventArgs((int)EventId.ChapterStageSelect, "99,9901"));
            // Reaching the skill-use procedure means the stage was entered and both sides spawned.
            TestGame.RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureBattleUseSkill);

            Assert.Contains("\"ChapterId\":99,\"PhaseId\":9901,\"SectionId\":0,\"TeamId\":1", Received("battle.enter.phase"));
            Assert.True(m_Scene.transform.Find("stage/2").gameObject.activeSelf);
            Assert.False(m_Scene.transform.Find("stage/1").gameObject.activeSelf);
            Assert.Equal(new Vector3(0f, 8f, -10f), CameraController.instance.coreTransform.position);

            CharacterInBattle monster = Fighter(11);
            Assert.Equal("Enemy", monster.Entity.EntityGroup.Name);
            Assert.Equal(new Vector3(5f, 0f, 0f), monster.transform.position);
            Assert.Equal(200, monster.HP);
            Assert.True(GameEntry.Entity.HasEntity(20));

            CharacterInBattle hero = Fighter(1);
            Assert.Equal("Friend", hero.Entity.EntityGroup.Name);
            Assert.Equal(new Vector3(-5f, 0f, 0f), hero.transform.position);
            Assert.Equal("10001", hero.aiplayer);
            Assert.Equal(new[] { 99101, 99102 }, hero.skilldatas.ConvertAll(s => s.Tid).ToArray());
            Assert.Equal(3, GameEntry.Data.BattleData.SelfCrystal);
        }

        [Fact]
        public void AnAutoFighterStartsChoosesItsSkillAndEndsItsTurn()
        {
            m_Scene = BuildBattleScene();

            // The hero runs the tree that its "herocommon" row names (Hero_Normal).
            GameEntry.Event.Fire(EventId.ChapterStageSelect, new CommonEventArgs((int)EventId.ChapterStageSelect, "99,9901"));
            // Runs until the hero's turn has closed, so the start, choose and end requests are all
            // logged.
            TestGame.RunUntil(() => Received("battle.action.end") != null);

            Assert.Contains("\"SkillId\":0,\"Source\":1", Received("battle.action.start"));
            Assert.Equal(1, GameEntry.Data.ActionStartData.SourceId);
            // Three crystals pay for the skill in slot 2; the server answers with the plain attack.
            Assert.Contains("\"skillId\":99102,\"source\":1", Received("battle.choose.skill"));
            Assert.Equal(99101, GameEntry.Data.ChooseSkillData.SkillId);
            Assert.Contains("\"SkillId\":99101,\"Source\":1", Received("battle.action.end"));
        }

        [Fact]
        public void ClearingTheLastStageEndsTheBattleWithItsResult()
        {
            m_Scene = BuildBattleScene();
            int endEvents = 0;
            bool won = false;
            GameEntry.Event.Subscribe(EventId.EndBattleResponse, (s, e) =>
            {
                endEvents++;
                // Records the result carried by the latest end event; the test expects it to be
                // true.
                won = (bool)((CommonEventArgs)e).objectData;
            });

            GameEntry.Event.Fire(EventId.ChapterStageSelect, new CommonEventArgs((int)EventId.ChapterStageSelect, "99,9902"));
            // Waits for both the end event and the return to the main procedure, since the end
            // event alone may come before the battle's entities are removed.
            TestGame.RunUntil(() => endEvents > 0 && GameEntry.Procedure.CurrentProcedure is ProcedureMain);

            // Two stages: the second is entered once the first one's monster has fallen.
            Assert.Contains("\"SectionId\":1", Received("battle.enter.phase", 1));
            // The second section switches the scenery to the third stage object.
            Assert.True(m_Scene.transform.Find("stage/3").gameObject.activeSelf);
            Assert.Contains("\"ChapterId\":99,\"PhaseId\":9902,\"TeamId\":1,\"result\":true", Received("battle.end.phase"));
            Assert.True(won);
            PBItemInfo reward = Assert.Single(GameEntry.Data.BattleEndData.AttachItems);
            Assert.Equal(1, reward.Tid);
            Assert.Equal(2, reward.Count);
            // Neither fighter's entity remains once the battle has ended and the game is back in
            // the main procedure.
            Assert.False(GameEntry.Entity.HasEntity(1));
            Assert.False(GameEntry.Entity.HasEntity(11));
            // Form 1000 in the "Default" group is the main screen that StartedGame also waits for.
            Assert.True(GameEntry.UI.HasUIForm(1000, "Default"));
        }
    }
}
