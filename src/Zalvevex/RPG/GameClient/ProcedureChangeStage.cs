/*
 * Moves a battle from one stage to the next inside a procedure state machine. OnEnter fades the
 * screen to black and arms the static step counter ChangeModelsStage, which OnUpdate advances one
 * step per frame: hide the old scene pieces, send the battle request, fade back in, then wait
 * until every spawned entity has reported ShowEntitySuccess. Only then does it store the new stage
 * data and switch to ProcedureBattlePrepare. The battle response comes either as an event or
 * replayed by OnUpdate from GameEntry.Data.BattleProtos, and its handler places the characters and
 * spawns the heroes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using GameFramework.Event;
using GameFramework.Procedure;
using UnityGameFramework.Runtime;
using GameFramework.Fsm;
using System;
using UnityEngine.UI;
using GameFramework.Resource;
using Zalvevex.RPG.GameClient;

namespace Zalvevex.RPG.GameClient
{
    public class ProcedureChangeStage : ProcedureBase
    {
        private IFsm<IProcedureManager> m_Owner;
        private Camera uiCam;

        /// <summary>
        /// Stage being moved to, one above the owner's CurrentStageId; it is static, so other code
        /// shares it and it keeps its value after this procedure leaves.
        /// </summary>
        public static int newStage = 0;
        private GameObject stage;

        /// <summary>
        /// Ids that were asked to be shown and not yet confirmed by a ShowEntitySuccess event; the
        /// last step waits until this list is empty.
        /// </summary>
        List<int> showEntityList;

        List<int> CharacterInBattleList = new List<int>();

        /// <summary>
        /// Steps run by OnUpdate: -1 waits for the fade to black, 1 hides the old scene, 2 sends
        /// the request, 0 waits and replays a buffered response, 3 starts the fade back in, 4
        /// finishes once all entities are shown. The fade callbacks set 1 and 4.
        /// </summary>
        public static int ChangeModelsStage = -1;

        protected internal override void OnEnter(IFsm<IProcedureManager> Owner)
        {
            base.OnEnter(Owner);

            m_Owner = Owner;
            int currentStage = m_Owner.GetData<VarInt>("CurrentStageId").Value;

            // For example, a CurrentStageId of 2 gives newStage 3. The request then uses section 2
            // and scene index 2, and the last step stores 3 back as CurrentStageId.
            int nextStage = currentStage + 1;
            newStage = nextStage;
            ChangeModelsStage = -1;

            // No step runs until this callback sets the counter to 1, because OnUpdate has no
            // branch for -1.
            ScreenBlackPage.instance.FadeIn(() => { ChangeModelsStage = 1; },0.5f);

            GameObject selfBar = GameEntry.UI.InstanceRoot.FindChild("selfBar").gameObject;
            selfBar.SetActive(false);

            if (GameEntry.UI.HasUIForm(1004, "Default"))
            {
                GameEntry.UI.CloseUIForm(GameEntry.UI.GetUIForm(1004, "Default"));
            }

            // A new list on each entry, so ids left over from an earlier transition cannot hold up
            // the last step.
            showEntityList = new List<int>();


            // The response handler unsubscribes itself, so it runs once per entry;
            // ShowEntitySuccess stays subscribed until OnLeave.
            GameEntry.Event.Subscribe(EventId.EnterBattleResponse, onEnterBattleResponse);
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);


            stage = GameObject.Find("stage");
        }

        /// <summary>
        /// Handles the battle entry response, whether the event system fires it or OnUpdate replays
        /// it from BattleProtos. It snaps existing battle entities to their stance slots, spawns
        /// one battle character per hero, stores who acts next and sets the counter to 3.
        /// </summary>
        private void onEnterBattleResponse(object sender, GameFramework.GameFrameworkEventArgs e)
        {
            GameEntry.Event.Unsubscribe(EventId.EnterBattleResponse, onEnterBattleResponse);

            GameEntry.Loading.AddMaxProgress(0.3f);

            string[] prefabStr = {"Demo_dreadknight_inbattle.prefab","Demo_bloodmage.prefab", "Demo_nvfashi.prefab",
                        "Demo_evilarmor.prefab", "Demo_nvfashi.prefab","Demo_hackbuteer.prefab"}; //角色

            string preStr = "Assets/Main/Prefabs/Characters/";

            //设置人物站位
            GameObject stance = GameObject.Find("stance");
            if (stance != null)
            {
                int childCount = stance.transform.childCount;
                // Each stance slot should hold exactly one child named after an entity id, and
                // that entity is moved to the child's position. Children whose names do not parse,
                // or whose entity does not exist, are skipped.
                for (int i = 0; i < childCount; i++)
                {
                    Transform pos = stance.transform.GetChild(i);
                    if (pos.childCount != 1)
                    {
                        Debug.LogError("stance 有问题, " + pos.name + " 下有多个节点");
                    }

                    Transform entity = pos.GetChild(0);
                    int entityId = 0;
                    if (int.TryParse(entity.name, out entityId) && GameEntry.Entity.HasEntity(entityId))
                    {
                        CharacterInBattle characterInBattle = GameEntry.Entity.GetEntity(entityId).Logic as CharacterInBattle;
                        characterInBattle.transform.position = entity.position;
                    }
                }
            }

            List<BattleHero> heroList = GameEntry.Data.BattleData.BattleHeros;
            for (int i = 1; i <= heroList.Count; i++)
            {

                // A hero's Pos maps to entity id Pos + 10. For example, Pos 3 gives id 13 and the
                // scene objects Own_03 and Enemy_03, while Pos 6 uses Own_Char and Enemy_Char
                // instead.
                GameEntry.Data.BattleData.OnPos.Add(heroList[i - 1].Pos+10);
                string objName_own = "Own_0" + heroList[i - 1].Pos.ToString();
                string objName_enemy = "Enemy_0" + heroList[i - 1].Pos.ToString();
                if (heroList[i - 1].Pos == 6)
                {
                    objName_own = "Own_Char";
                    objName_enemy = "Enemy_Char";
                }

                MonsterModel mm = GameEntry.Model.getModel<MonsterModel>("Monster", heroList[i - 1].Tid);
                // Boss models change their enemy slot here, before its position is read below.
                if (mm.getMod().Equals("Boss_Dragon"))
                {
                    Vector3 v = GameObject.Find(objName_enemy).transform.position;
                    (GameObject.Find(objName_enemy).transform.FindChild("16")).transform.localScale = new Vector3(3, 3, 5);
                    GameObject.Find(objName_enemy).transform.position = new Vector3(v.x, v.y + 5, v.z);
                }
                if (mm.getMod().Contains("Boss_Juren"))
                {
                    Vector3 v = GameObject.Find(objName_enemy).transform.position;
                    (GameObject.Find(objName_enemy).transform.FindChild("16")).transform.localScale = new Vector3(12, 12, 12);
                }
                Vector3 targetPosition = GameObject.Find(objName_own).transform.position;
                Vector3 position = GameObject.Find(objName_enemy).transform.position;
                // The dragon's spawn point is read after the slot was raised by 5 and is then
                // lowered by 10, so it ends 5 below the slot's first height; for example, a y of 0
                // ends at -5.
                if (mm.getMod().Equals("Boss_Dragon"))
                {
                    position = new Vector3(position.x, position.y - 10, position.z);
                }


                // Entity 20 is shown only for the first hero, and only if it is absent. It goes at
                // that hero's spawn position and is tracked like the heroes.
                if (i == 1 && !GameEntry.Entity.HasEntity(20))
                {
                    GameEntry.Entity.ShowEntity<Empty>(20, "Assets/Main/Prefabs/Empty.prefab", "Enemy", position);
                    showEntityList.Add(20);
                }
                // 添加英雄


                ShowBattleCharacterData showData = new ShowBattleCharacterData();
                showData.Id = 10 + heroList[i - 1].Pos;
                showData.Position = position;
                showData.Camp = 2;
                showData.TargetPosition = targetPosition;
                showData.IsAuto = true;
                showData.dataTabel = heroList[i - 1];
                showData.Type = (GameEnum.CharacterType)heroList[i - 1].Type;
                showData.Skills = heroList[i - 1].Skills;



                // Non-monster heroes take their prefab from the fixed list by loop index. Monsters
                // use their model name instead, for example
                // Assets/Main/Prefabs/Characters/Boss_Dragon.prefab.
                string prefab =preStr + prefabStr[i - 1];
                if (showData.Type == GameEnum.CharacterType.MONSTER_TYPE)
                {

                    MonsterModel monsterModel = GameEntry.Model.getModel<MonsterModel>("Monster", heroList[i - 1].Tid);
                    prefab =preStr + monsterModel.getMod() + ".prefab";

                }
                Log.Info(prefab);

                // An entity still alive under the same id is removed, with a warning, before a new
                // one is shown under that id.
                if (GameEntry.Entity.HasEntity(showData.Id))
                {
                    CharacterInBattle characterInBattle = GameEntry.Entity.GetEntity(showData.Id).Logic as CharacterInBattle;
                    characterInBattle.RemoveCharacter();
                    Log.Warning("上一场战斗的英雄还没来得及移除啊啊~~~~~~");
                }
                GameEntry.Entity.ShowEntity<CharacterInBattle>(showData.Id, prefab, "Enemy", showData);
                CharacterInBattleList.Add(showData.Id);
                showEntityList.Add(showData.Id);
            }


            // The response's integer payload is stored as NextActionHero for the next procedure,
            // and the counter then moves to 3.
            CommonEventArgs eventArgs = e as CommonEventArgs;
            VarInt data = new VarInt();
            data.SetValue(eventArgs.intData);
            m_Owner.SetData<VarInt>("NextActionHero", data);

            Log.Info("ProcedureChangeStage.ChangeModelsStage = 3;::::" + eventArgs.intData);
            ChangeModelsStage = 3;
        }


        /// <summary>
        /// Removes confirmed ids from the pending list; it ignores ids that other code shows.
        /// </summary>
        private void onShowEntitySuccess(object sender, GameFramework.GameFrameworkEventArgs e)
        {
            UnityGameFramework.Runtime.ShowEntitySuccessEventArgs ne = e as UnityGameFramework.Runtime.ShowEntitySuccessEventArgs;

            if (showEntityList.Contains(ne.Entity.Id))
            {
                showEntityList.Remove(ne.Entity.Id);
            }
        }
        protected internal override void OnUpdate(IFsm<IProcedureManager> Owner, float elapseSeconds, float realElapseSeconds)
        {
            base.OnUpdate(Owner, elapseSeconds, realElapseSeconds);

            // Each branch runs within a single frame and moves the counter on, so the steps happen
            // in successive updates.
            if (ChangeModelsStage == 1)
            {
                ChangeModelsStage = 2;

                stage.transform.FindChild("1").gameObject.SetActive(false);
                stage.transform.FindChild("3").gameObject.SetActive(false);
                Log.Info("开始删除原模型");
            }
            else if (ChangeModelsStage == 2)
            {
                // Setting the counter back to 0 first means this request is sent only once; the
                // last branch then waits for the response.
                ChangeModelsStage = 0;
                string gameData = m_Owner.GetData("ChapterData").ToString();
                CSEnterChapterBattle chapterBattle = new CSEnterChapterBattle();
                // ChapterData is a comma-separated string whose first field is the chapter id and
                // second is the phase id. int.Parse throws if either one is missing or not a
                // number.
                string[] texts = gameData.Split(',');



                chapterBattle.ChapterId = int.Parse(texts[0]);
                chapterBattle.PhaseId = int.Parse(texts[1]);
                chapterBattle.SectionId = newStage - 1;
                chapterBattle.TeamId = 1;
                if (GameEntry.Data.BattleData.BattleRoom != null)
                {
                    chapterBattle.local = true;
                }


                PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("phase", chapterBattle.PhaseId);
                // The phase's scene list is indexed by newStage - 1, so stage 3 turns on the stage
                // child named by the third entry.
                string sceneStage = phaseModel.getScene()[newStage - 1];
                // Entities 7 and 17, if present, are told to die before the new battle.
                if (GameEntry.Entity.HasEntity(7))
                {
                    CharacterInBattle characterInBattle = GameEntry.Entity.GetEntity(7).Logic as CharacterInBattle;
                    characterInBattle.Die();
                }
                if (GameEntry.Entity.HasEntity(17))
                {
                    CharacterInBattle characterInBattle = GameEntry.Entity.GetEntity(17).Logic as CharacterInBattle;
                    characterInBattle.Die();
                }

                string monsterId = m_Owner.GetData<VarString>("RoundData").Value;//当前的怪群分组
                int roundId = int.Parse(monsterId);
                stage.transform.FindChild(sceneStage).gameObject.SetActive(true);
                GameObject stance = GameObject.Find("stance");
                GameObject stancePos = GameObject.Find("StancePos");
                if (stance == null || stancePos == null)
                {
                    Debug.LogError("没有找到 stance 或 StancePos");
                }
                else
                {
                    // The stance root is moved and turned onto the new scene's StancePos, so the
                    // slots the response handler reads line up with the new scene.
                    stance.transform.position = stancePos.transform.position;
                    stance.transform.eulerAngles = stancePos.transform.eulerAngles;
                }
                GameObject cameraPosition = GameObject.Find("CameraPos");

                if (cameraPosition != null)
                {
                    CameraController.instance.SetData(cameraPosition.GetComponent<CameraControllerData>());
                }
                else
                {
                    Debug.LogError("can not find CameraPos");
                }

                int battleType = GameEntry.Data.BattleData.BattleType;



                // Battle type 2 sends a team fight request, and only the team leader sends it;
                // other team members send nothing here.
                if (battleType == 2)
                {
                    // EnterTeamFight
                    // EnterTeamBattlePhase
                    CSEnterTeamFight teamFight = new CSEnterTeamFight();
                    teamFight.TeamId = GameEntry.Data.PVETeam.Id;
                    if (GameEntry.Data.BattleData.TeamLeader.Equals(GameEntry.Data.User.UserId))
                    {
                        GameEntry.Network.Send<CSEnterTeamFight>("battle.enter.team.fight", teamFight);
                    }
                }
                else
                {
                    GameEntry.Network.Send<CSEnterChapterBattle>("battle.enter.phase", chapterBattle);
                }

                Log.Info("开始加载新模型   " + newStage);
            }
            else if (ChangeModelsStage == 3)
            {
                Log.Info("点亮屏幕");
                // The counter becomes 0 now, and the fade callback sets it to 4 later.
                ScreenBlackPage.instance.FadeOut(() => { ChangeModelsStage = 4; },0.5f);
                ChangeModelsStage = 0;
            }
            else if (ChangeModelsStage == 4)
            {
                // Step 4 stays put until every entity requested by the response handler has been
                // confirmed as shown.
                if (showEntityList.Count > 0)
                {
                    return;
                }

                Log.Info("点亮屏幕完成");  
                ChangeModelsStage = 0;


                GameObject selfBar = GameEntry.UI.InstanceRoot.FindChild("selfBar").gameObject;
                selfBar.SetActive(true);



                VarInt newGameStageId = new VarInt();
                newGameStageId.SetValue(newStage);
                // For example, newStage 3 stores CurrentStageId 3 and CurrentStageIndex 2, with
                // the phase id taken from the second ChapterData field.
                m_Owner.SetData<VarInt>("CurrentStageId", newGameStageId); //更新游戏场次
                string gameData = m_Owner.GetData("ChapterData").ToString();
                CSEnterChapterBattle chapterBattle = new CSEnterChapterBattle();
                string[] texts = gameData.Split(',');
                int phaseId = int.Parse(texts[1]);
                m_Owner.SetData<VarInt>("CurrentPhaseId", phaseId);
                m_Owner.SetData<VarInt>("CurrentStageIndex", (newStage - 1));

                GameEntry.Data.BattleProtos.Clear();
                ChangeState<ProcedureBattlePrepare>(m_Owner);
                
            }
            else if(ChangeModelsStage == 0 && GameEntry.Data.BattleProtos.ContainsKey(EventId.EnterBattleResponse.ToString())){
                // A response stored in BattleProtos while step 0 waits is fired as the event and
                // then removed, so it is handled only once.
                GameEntry.Event.Fire(EventId.EnterBattleResponse, GameEntry.Data.BattleProtos[EventId.EnterBattleResponse.ToString()]);
                GameEntry.Data.BattleProtos.Remove(EventId.EnterBattleResponse.ToString());
            }
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> Owner, bool isShutDown)
        {
            // EnterBattleResponse is not unsubscribed here, because its handler removes itself
            // when it runs.
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);


            base.OnLeave(Owner, isShutDown);
        }

    }
}
