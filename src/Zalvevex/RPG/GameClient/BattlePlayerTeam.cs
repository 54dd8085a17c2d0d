/*
 * Builds a player team from server data and keeps one crystal pool for the whole team, not per
 * card. Each action start adds 1 to engergy, and each action end calls resumeCrystal, which turns
 * at least 5 energy into crystal before the base end-of-action handling runs. initCrystal grants
 * starting crystal from CRYSTAL mechanism buffs on the cards. Every addition is clamped between 0
 * and para1 of System model entry 3.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class BattlePlayerTeam : BattleTeam
    {
        public BattlePlayerTeam(PBBattleTeam team)
        {
            this.id = team.id;
            this.crystal = team.crystal;
            this.engergy = team.crystalProgress;

            // Cards are keyed by position in both dictionaries, so a duplicate position throws.
            foreach (PBBattleHero pbCard in team.heroes)
            {
                BattleCard card = BattleCard.create(pbCard);
                card.setTeam(this);
                this.battleCards.Add(card.getPos(), card);
                this.startingBattleCards.Add(card.getPos(), card);
            }
        }

        public override void initCrystal()
        {
            // Within each buff group only the highest value1 across all cards counts, and the
            // group maxima are then added. Example: group A with values 2 and 3 and group B with
            // value 1 add 3 + 1 = 4 crystal.
            IDictionary<int, int> crystalBuffValues = new Dictionary<int, int>();
            foreach (BattleCard card in battleCards.Values)
            {
                List<BattleBuff> buffs = card.getBuffs(BattleBuff.BUFF_TYPE_MECHANISM, (int)BattleBuff.EnumMechanismSub.CRYSTAL);
                if(buffs != null && buffs.Count > 0)
                {
                    foreach(BattleBuff buff in buffs)
                    {
                        int crystalValue = 0;
                        if (crystalBuffValues.ContainsKey(buff.getGroup()))
                        {
                            crystalValue = crystalBuffValues[buff.getGroup()];
                        }

                        int value1 = (int)buff.getValue1();
                        // Because crystalValue starts at 0, a value1 of 0 or below never adds an
                        // entry for its group.
                        if (value1 > crystalValue)
                        {
                            if (crystalBuffValues.ContainsKey(buff.getGroup()))
                            {
                                crystalBuffValues[buff.getGroup()] = value1;
                            }
                            else
                            {
                                crystalBuffValues.Add(buff.getGroup(), value1);
                            }
                        }
                    }
                }
            }

            foreach (int value in crystalBuffValues.Values)
            {
                // The card is null because the pool is shared; each group's maximum goes through
                // the same clamp.
                addCrystal(null, value);
            }
        }

        public override void addCrystal(BattleCard card, int crystal)
        {
            // The card argument is ignored. The value is clamped to 0 first, then capped at para1
            // of System model entry 3, parsed with int.Parse on every call.
            this.crystal = Mathf.Max(0, this.crystal + crystal);
            SystemModel sysModel = GameEntry.Model.getModel<SystemModel>(DataCate.System, 3);
            this.crystal = Mathf.Min(this.crystal, int.Parse(sysModel.getPara1()));
        }

        public override int getCrystal(BattleCard card)
        {
            return this.crystal;
        }

        protected override int resumeCrystal()
        {
            // Below 5 energy nothing is produced.
            if (engergy < 5)
                return 0;
            int generateCrystal = 0;
            SystemModel systemMode = GameEntry.Model.getModel<SystemModel>(DataCate.System, 3);
            // para3 lists the amount for each resume in turn, indexed by how many resumes have
            // happened, and past the end the last amount repeats. Example: amounts 1, 2 and 3 give
            // 1, 2, 3, 3 and so on.
            string[] rules = systemMode.getPara3().Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            if (crystalResumeTimes >= rules.Length)
            {
                generateCrystal = int.Parse(rules[rules.Length - 1]);
            }
            else
            {
                generateCrystal = int.Parse(rules[crystalResumeTimes]);
            }
            addCrystal(null, generateCrystal);
            // Energy resets to 0, so any energy above 5 is lost.
            engergy = 0;
            crystalResumeTimes++;

            return generateCrystal;
        }

        public override void battleActionStart(BattleCard card)
        {
            engergy++;
        }

        public override void battleActionEnd(BattleCard card)
        {
            // Crystal is resumed before the base end-of-action handling runs.
            resumeCrystal();
            base.battleActionEnd(card);
        }
    }
}
