/*
 * Checks the battle rules on the shipped sheets: card stats and buffs, team crystals, summons,
 * protobuf round trips and the battle message handlers. Hero builds a PBBattleHero with fixed
 * stats (hp 500, atk 100, def 20, cri "0.1"), skills 99101 and 99102 and any buffs given, and Team
 * wraps heroes with crystal 3. Most tests work on the rule objects inside a TestGame; the later
 * ones answer a server route with TestGame.Example messages and then read the client's data or its
 * next request. EnterStage selects stage 9901 of chapter 99, takes the entry request and answers
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using EventId = Zalvevex.RPG.GameClient.EventId;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// The battle's rules, on the shipped sheets: buffs, crystals, summons, passive skills, the
    /// battle messages, and a fighter's damage and control.
    /// </summary>
    public class BattleRulesTests
    {
        /// <summary>
        /// newPos % 10 is the slot on its side: 11 gives Pos 1. Values sent as strings, such as
        /// Speed, atk, cri and critDamage, are written with dots, which the comma-decimal checks
        /// rely on.
        /// </summary>
        private static PBBattleHero Hero(int newPos, int tid, int type, params int[] buffs)
        {
            PBBattleHero hero = new PBBattleHero
            {
                id = "7", Hp = 500, maxHp = 500, Speed = "100", Tid = tid, Pos = newPos % 10, newPos = newPos, Type = type,
                owner = "10001", aiPlayer = "10001", accuracy = "0", atk = "100", def = "20", cri = "0.1", critDamage = "1.5",
                critReduce = "0", resistance = "0", distance = 250, level = 10, group = 1, validUnit = true,
            };
            hero.Skills.Add(new PBSkillInfo { Id = "1", order = 1, Tid = 99101, Level = 1 });
            hero.Skills.Add(new PBSkillInfo { Id = "2", order = 2, Tid = 99102, Level = 1 });
            foreach (int buff in buffs)
            {
                // Each buff given is added with Round -1 and kind 0.
                hero.Buffs.Add(new PBBuffInfo { Tid = buff, Round = -1, kind = 0 });
            }

            return hero;
        }

        private static PBBattleTeam Team(params PBBattleHero[] heroes)
        {
            PBBattleTeam team = new PBBattleTeam { id = "10001", crystal = 3, crystalProgress = 0 };
            team.heroes.AddRange(heroes);
            return team;
        }

        /// <summary>
        /// Chooses stage 9901 of chapter 99 and answers its entry as the game server does.
        /// </summary>
        private static void EnterStage(TestGame game)
        {
            // The event data is "chapter,stage".
            GameEntry.Event.Fire(EventId.ChapterStageSelect, new CommonEventArgs((int)EventId.ChapterStageSelect, "99,9901"));
            game.Request<CSEnterChapterBattle>("battle.enter.phase");
            game.Reply("battle.enter.phase", TestGame.Example<PBBattleInfo>("battle.enter.phase"));
        }

        [Fact]
        public void BuffsChangeStatsUntilTheirRoundsRunOut()
        {
            using (new TestGame())
            {
                BattleCard card = BattleCard.create(Hero(1, 1, 1));

                card.addBuffByTid(99201);
                card.addBuffByTid(99202);
                // Attack starts at 100 and is 120 with 99201 alone, as read later, so 99202 takes
                // away 10 while it lasts: 110.
                Assert.Equal(110, card.getAtk(), 6);
                Assert.True(card.hasDeBuff());

                // The impairment counts its two rounds at the end (2) of its holder's actions.
                card.decBuffRound(card, 2);
                // A call naming a different card leaves this card's rounds as they were, so attack
                // stays 110 until the second call for the card itself.
                card.decBuffRound(BattleCard.create(Hero(2, 1, 1)), 2);
                Assert.Equal(110, card.getAtk(), 6);
                card.decBuffRound(card, 2);
                Assert.Equal(120, card.getAtk(), 6);
                Assert.False(card.hasDeBuff());
            }
        }

        [Fact]
        public void AForbiddingBuffKeepsDebuffsOffAndAGroupKeepsItsLatestBuff()
        {
            using (new TestGame())
            {
                BattleCard card = BattleCard.create(Hero(1, 1, 1));

                card.addBuffByTid(99207);
                // Once 99207 is on, adding 99202 is refused and returns null.
                Assert.Null(card.addBuffByTid(99202));

                card.addBuffByTid(99203);
                // 99203 and 99204 are both in the crystal mechanism group; only the later one,
                // 99204, remains.
                card.addBuffByTid(99204);
                BattleBuff crystal = Assert.Single(card.getBuffs(BattleBuff.BUFF_TYPE_MECHANISM, (int)BattleBuff.EnumMechanismSub.CRYSTAL));
                Assert.Equal(99204, crystal.getTid());
            }
        }

        [Fact]
        public void ACritSpeedBuffGivesItsSourceTheSpeed()
        {
            using (new TestGame())
            {
                BattleCard source = BattleCard.create(Hero(1, 1, 1));
                BattleCard target = BattleCard.create(Hero(2, 1, 1));

                BattleBuff buff = target.addBuff(new BattleBuff(99205, source));

                Assert.Equal(0.05, buff.getValue(), 6);
                // The source gets a CRIT_SPD attribute buff, found by the tid getBuffTid builds
                // from type and subtype, with the same 0.05.
                Assert.Equal(0.05, source.getBuff(BattleBuff.getBuffTid(BattleBuff.BUFF_TYPE_ATTR, (int)BattleBuff.EnumAttrSub.CRIT_SPD)).getValue(), 6);
            }
        }

        [Fact]
        public void APlayersTeamSharesItsCrystalAndEarnsItBackEveryFiveActions()
        {
            using (new TestGame())
            {
                // The heroes bring crystal buffs 99203 and 99204.
                BattlePlayerTeam team = new BattlePlayerTeam(Team(Hero(1, 1, 1, 99203), Hero(2, 1, 1, 99204)));
                BattleCard card = BattleCard.create(Hero(1, 1, 1));

                // Only the greatest crystal buff of a group counts.
                team.initCrystal();
                // A null card reads the team's shared crystal.
                Assert.Equal(6, team.getCrystal(null));
                team.addCrystal(card, 20);
                // Adding 20 to 6 gives 10, so the pool stops at 10; the -20 after it takes the
                // pool back down before the loop.
                Assert.Equal(10, team.getCrystal(card));
                team.addCrystal(card, -20);

                List<int> resumed = new List<int>();
                // Each round runs five action starts and then one end, and records what the end
                // added: 1, then 2, then 3, and 3 again, so the gain grows by one a round up to 3.
                for (int i = 0; i < 4; i++)
                {
                    for (int action = 0; action < 5; action++)
                    {
                        team.battleActionStart(card);
                    }

                    int before = team.getCrystal(card);
                    team.battleActionEnd(card);
                    resumed.Add(team.getCrystal(card) - before);
                }

                Assert.Equal(new[] { 1, 2, 3, 3 }, resumed);
            }
        }

        [Fact]
        public void AnNpcEarnsACrystalEachActionUpToItsMonstersCap()
        {
            using (new TestGame())
            {
                BattleNpcTeam team = new BattleNpcTeam(Team(Hero(11, 99001, 3)));
                BattleCard monster = BattleCard.create(Hero(11, 99001, 3));

                for (int i = 0; i < 7; i++)
                {
                    team.battleActionStart(monster);
                }

                // Seven action starts leave the monster at 5, its cap; the null read gives 0
                // because an NPC team has no shared crystal.
                Assert.Equal(5, team.getCrystal(monster));
                Assert.Equal(0, team.getCrystal(null));
            }
        }

        [Fact]
        public void ASummonTakesItsStatsFromItsSummonerAndItsPassiveSkillsBuffs()
        {
            using (new TestGame())
            {
                BattleCard source = BattleCard.create(Hero(1, 1, 1));

                BattleCard summon = BattleCard.createSummonCard(99401, 3, source);

                Assert.Equal(BattleCard.CARD_TYPE_SUMMONED, summon.getType());
                Assert.Same(source, summon.getMainCard());
                // From the summoner's hp 500, def 20 and cri 0.1, summon 99401's row gives hp 350,
                // def 10 and cri 0.1; skill 99101 is at position 1.
                Assert.Equal(350, summon.getMaxHp());
                Assert.Equal(350, summon.getHp());
                Assert.Equal(10, summon.getDef(), 6);
                Assert.Equal(0.1, summon.getCri(), 6);
                Assert.Equal(1, summon.getSkillPos(99101));
                // 100 * 0.5 + 20, with the passive skill's 20 % on top; clearing keeps it.
                Assert.Equal(84, summon.getAtk(), 6);
                summon.clearBuffs();
                Assert.Equal(84, summon.getAtk(), 6);
                // Clearing the buffs leaves the summon a valid unit.
                Assert.True(summon.isValidUnit());

                // A passive skill whose first buff forbids debuffs keeps its own later debuff off.
                BattleCard guarded = BattleCard.createSummonCard(99402, 4, source);
                // The guarding buff 99207 comes on as SKILL kind from the passive skill.
                Assert.Equal(BattleBuff.BuffKind.SKILL, guarded.getBuff(99207).getKind());
                Assert.Null(guarded.getBuff(99202));

                // The first summon again, on a device whose locale writes decimals with a comma.
                summon = TestGame.WithCommaDecimals(() => BattleCard.createSummonCard(99401, 3, source));

                Assert.Equal(350, summon.getMaxHp());
                Assert.Equal(0.1, summon.getCri(), 6);
                Assert.Equal(84, summon.getAtk(), 6);
            }
        }

        [Fact]
        public void AStagesEndMessageWritesTheIdsItIsToldToHold()
        {
            SCEndChapterBattle end = new SCEndChapterBattle { win = true, ChapterId = 99 };
            end.ChapterIdSpecified = false;
            end.PhaseIdSpecified = true;

            // The *Specified flags decide whether protobuf-net writes a field, so the copy shows
            // what was written: ChapterId 99 isn't written and comes back unspecified, and PhaseId
            // 0 is written and comes back specified.
            SCEndChapterBattle back = ProtoBuf.Serializer.DeepClone(end);

            Assert.False(back.ChapterIdSpecified);
            Assert.True(back.PhaseIdSpecified);
            Assert.Equal(0, back.PhaseId);

            SCEndChapterBattleV2 endV2 = new SCEndChapterBattleV2 { PhaseId = 9902 };
            endV2.ChapterIdSpecified = true;
            endV2.PhaseIdSpecified = false;

            // The reverse case: ChapterId is written as 0 though only PhaseId was set, and PhaseId
            // 9902 isn't written.
            SCEndChapterBattleV2 backV2 = ProtoBuf.Serializer.DeepClone(endV2);

            Assert.True(backV2.ChapterIdSpecified);
            Assert.Equal(0, backV2.ChapterId);
            Assert.False(backV2.PhaseIdSpecified);
        }

        [Fact]
        public void ACardGoesToAndFromItsBattleMessage()
        {
            using (new TestGame())
            {
                // A monster at newPos 11 with buff 99201 and a pet with one skill.
                PBBattleHero pbHero = Hero(11, 99001, 3, 99201);
                pbHero.pet = new PBPetInfo { id = "5", tid = 2, level = 3 };
                pbHero.pet.Skills.Add(new PBSkillInfo { Id = "9", order = 1, Tid = 99101, Level = 1 });

                PBBattleHero back = BattleCard.create(pbHero).toProtoBuf();

                Assert.Equal(1, back.Pos);
                Assert.Equal(11, back.newPos);
                // Pos 1 comes from 11 % 10, newPos 11 is kept, and ActProgress 75 is filled in by
                // the card since the input sets none.
                Assert.Equal(75, back.ActProgress);
                Assert.Equal(500, back.maxHp);
                Assert.Equal(new[] { 99101, 99102 }, back.Skills.ConvertAll(s => s.Tid).ToArray());
                Assert.Equal(99201, Assert.Single(back.Buffs).Tid);
                Assert.Equal("5", back.pet.id);
                Assert.Equal(99101, Assert.Single(back.pet.Skills).Tid);

                // The server writes decimals with a dot, whatever the device's locale.
                BattleCard card = TestGame.WithCommaDecimals(() => BattleCard.create(pbHero));
                Assert.Equal(0.1, card.getCri(), 6);
                Assert.Equal(1.5, card.getCritDamage(), 6);
            }
        }

        [Fact]
        public void AFighterTakesDamageIsControlledByItsBuffsAndDies()
        {
            using (new TestGame())
            {
                // The fighter's data is the first self hero from an update with a one-hero team.
                GameEntry.Data.BattleData.Update(new PBBattleInfo { selfTeam = Team(Hero(1, 1, 1)) });
                BattleHero hero = GameEntry.Data.BattleData.SelfHeros[0];
                GameEntry.Entity.ShowEntity<CharacterInBattle>(1, "Assets/Main/Prefabs/Characters/Hero.prefab", "Friend",
                    new ShowBattleCharacterData { Id = 1, dataTabel = hero, Skills = hero.Skills, IsAuto = true });
                CharacterInBattle fighter = (CharacterInBattle)GameEntry.Entity.GetEntity(1).Logic;
                List<int> dead = new List<int>();
                GameEntry.Event.Subscribe(EventId.EntityDead, (s, e) => dead.Add(((CommonEventArgs)e).intData));

                // 150 off 500 leaves 350 and plays "hurt".
                fighter.Damage(150, false, 0, 1);
                Assert.Equal(350, fighter.HP);
                Assert.True(fighter.IsPlaying("hurt"));
                TestGame.RunUntil(() => !fighter.IsPlaying("hurt"));
                // Negative damage heals: 350 plus 500 would be 850, but HP stops at the maximum of
                // 500.
                fighter.Damage(-500, false, 0, 1);
                Assert.Equal(500, fighter.HP);

                // Buff image 99208 puts the fighter under control, and removing it frees the
                // fighter.
                fighter.AddBuffImage(99208, 11, 0);
                Assert.True(fighter.BeControlled);
                fighter.RemoveBuffImage(99208);
                Assert.False(fighter.BeControlled);

                // 600 against 500 HP starts the dying and the "die" animation, but the entity is
                // only gone after Die and a frame, which fire EntityDead once with id 1.
                fighter.Damage(600, true, 0, 1);
                Assert.True(fighter.isDieing);
                Assert.True(fighter.IsPlaying("die"));
                fighter.Die();
                Engine.Frame(0f);
                Assert.Equal(new[] { 1 }, dead);
                Assert.False(GameEntry.Entity.HasEntity(1));
            }
        }

        [Fact]
        public void AnActionsResultWaitsUnderItsSequence()
        {
            using (TestGame game = new TestGame())
            {
                int fired = 0;
                GameEntry.Event.Subscribe(EventId.BattleActionResponse, (s, e) => fired = ((CommonEventArgs)e).intData);

                // The sample action reply is stored in BACProtos under key 3, the same value the
                // event carries as intData.
                game.Reply("battle.action", TestGame.Example<SCBattleAction>("battle.action"));

                Assert.Equal(2, GameEntry.Data.BACProtos[3].crystalCost);
                Assert.Equal(3, fired);
            }
        }

        [Fact]
        public void TheLeadersTargetChoiceWaitsForTheFighterItIsFor()
        {
            using (TestGame game = new TestGame())
            {
                bool chosen = false;
                GameEntry.Event.Subscribe(EventId.LeaderChooseTarget, (s, e) => chosen = true);

                game.Reply("battle.choose.targets", TestGame.Example<SCChooseTargets>("battle.choose.targets"));

                // The choice is stored under a key built from the source id, "ChooseTarget11", and
                // the event fires.
                Assert.Equal(11, GameEntry.Data.ChooseTargetData.SourceId);
                Assert.Equal(1, ((CommonEventArgs)GameEntry.Data.BattleProtos["ChooseTarget11"]).intData);
                Assert.True(chosen);
            }
        }

        [Fact]
        public void ATurnsStartGoesOnPastTheSlotsOfFallenFighters()
        {
            using (TestGame game = new TestGame(12))
            {
                // The scene is destroyed in finally so a failed assert doesn't leave it for the
                // next test.
                GameObject scene = BattleTests.BuildBattleScene();
                try
                {
                    EnterStage(game);
                    game.Request<CSBattleActionStart>("battle.action.start");

                    // Slots 2 and 12 name fighters that have already fallen.
                    SCBattleActionStartV2 start = TestGame.Example<SCBattleActionStartV2>("battle.action.start");
                    // Zero-damage entries for slots 2 and 12 are added to the sample start; the
                    // client must still go on and ask for skill 99102.
                    start.Resumes.Add(new PBDamage { Target = 2, Damage = 0 });
                    start.Damages.Add(new PBDamage { Target = 12, Damage = 0 });
                    game.Reply("battle.action.start", start);

                    Assert.Equal(99102, game.Request<CSChooseSkill>("battle.choose.skill").skillId);
                }
                finally
                {
                    Object.DestroyImmediate(scene);
                }
            }
        }

        [Fact]
        public void AnAiChangeHandsAShownFighterToAnotherPlayer()
        {
            using (TestGame game = new TestGame(12))
            {
                GameObject scene = BattleTests.BuildBattleScene();
                try
                {
                    EnterStage(game);
                    // Fighter 1 is shown over later frames, so the test waits for it before
                    // reading its AI player.
                    TestGame.RunUntil(() => GameEntry.Entity.HasEntity(1));
                    CharacterInBattle hero = (CharacterInBattle)GameEntry.Entity.GetEntity(1).Logic;
                    Assert.Equal("10001", hero.aiplayer);

                    // The sample change moves the AI player from 10001 to 20002, in both the
                    // battle data and the shown fighter.
                    game.Reply("battle.ai.change", TestGame.Example<PBBattleInfo>("battle.ai.change"));

                    Assert.Equal("20002", GameEntry.Data.BattleData.SelfHeros[0].AiPlayer);
                    Assert.Equal("20002", hero.aiplayer);
                }
                finally
                {
                    Object.DestroyImmediate(scene);
                }
            }
        }
    }
}
