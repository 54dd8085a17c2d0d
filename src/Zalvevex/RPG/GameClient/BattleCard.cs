/*
 * Holds one combatant's base stats, buffs and skills for the battle client, and works out its live
 * stats by folding its non-expired attribute buffs into the base values on every read. Cards are
 * built from server data by create, or from a summoning card by createSummonCard, and are written
 * back out by toProtoBuf. addBuff applies blocking and same-group replacement before it stores a
 * buff, and decBuffRound, the removeBuff overloads, checkBuffBySrcCardDead and clearBuffs age and
 * drop buffs. addDistance and addCrystal look up their caps in the loaded game data models on each
 * call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
	public class BattleCard
    {
        /// <summary>
        /// Values kept in type; createSummonCard sets CARD_TYPE_SUMMONED, and create copies the
        /// type from server data.
        /// </summary>
        public const int CARD_TYPE_LEADER = 0;
        public const int CARD_TYPE_HERO = 1;
        public const int CARD_TYPE_SKILL = 2;
        public const int CARD_TYPE_MONSTER = 3;
        public const int CARD_TYPE_SUMMONED = 4;

        public const int PRINCE_COVER = 100100;

        private long id;
        private int tid;
        private int group;
        private int level;
        /// <summary>
        /// atk through resistance are base values; the matching getters add the effects of
        /// non-expired buffs, so read them through the getters when the buffed value is wanted.
        /// </summary>
        private double atk;
        private double def;
        private double spd;
        private double cri;
        private double critDamage;
        private double critReduce;
        private double accuracy;
        private double resistance;
        /// <summary>
        /// Base maximum; getMaxHp scales it by buffs, and addHp caps at that buffed result.
        /// </summary>
        private int maxHp;
        private int hp;
        /// <summary>
        /// addDistance keeps this between 0 and a cap taken from System model entry 4; toProtoBuf
        /// turns it into a progress percentage against the same cap.
        /// </summary>
        private int distance;
        /// <summary>
        /// Per-card crystal, capped in addCrystal by the Monster data row for tid. BattleNpcTeam
        /// reads and adds crystal here, while BattlePlayerTeam keeps its own team pool.
        /// </summary>
        private int crystal;
        private bool validUnit;
        private long owner;
        private long aiPlayer;
        /// <summary>
        /// toProtoBuf sends pos % 10 as Pos and the full value as newPos; both team classes key
        /// their card dictionaries by it.
        /// </summary>
        private int pos;
        private int round;
        private int bornRound;
        /// <summary>
        /// createSummonCard sets this to 0; create copies it from server data.
        /// </summary>
        private int skinId;
        private int type;
        private bool revived;
        private BattleTeam team;
        //元素之灵，主将； 化身，图腾 , 卡片
        private BattleCard mainCard;
        /// <summary>
        /// Expired buffs stay in the list until something removes them; every stat getter and
        /// lookup here skips buffs for which isExpired is true.
        /// </summary>
        private List<BattleBuff> buffs = new List<BattleBuff>();
        /// <summary>
        /// Keyed by skill tid, so a card cannot hold two skills with the same tid; Dictionary.Add
        /// throws on a duplicate.
        /// </summary>
        private IDictionary<int, BattleSkill> skills = new Dictionary<int, BattleSkill>();
        /// <summary>
        /// Stays null unless the server data carried a pet.
        /// </summary>
        private BattlePet pet;

        public BattleCard()
        {
           
        }

        public long getId()
        {
            return this.id;
        }

        public void setId(long id)
        {
            this.id = id;
        }

        public int getTid()
        {
            return this.tid;
        }

        public void setTid(int tid)
        {
            this.tid = tid;
        }

        public int getGroup()
        {
            return group;
        }

        public void setGroup(int group)
        {
            this.group = group;
        }

        public int getLevel()
        {
            return level;
        }

        public void setLevel(int level)
        {
            this.level = level;
        }

        public int getHp()
        {
            return this.hp;
        }

        public void setHp(int hp)
        {
            // Stores the value as given, with no clamping; only addHp clamps.
            this.hp = hp;
        }

        public void addHp(int hp)
        {
            // Clamped to 0 and then to the buffed getMaxHp, not the base maxHp. Example: hp 90
            // with a buffed max of 100, addHp(30) gives 100 and addHp(-120) gives 0.
            this.hp = Mathf.Max(0, this.hp + hp);
            this.hp = Mathf.Min(getMaxHp(), this.hp);
        }

        public bool isDead()
        {
            // Any hp of 0 or less counts as dead; addHp never goes below 0, but setHp can store a
            // negative value.
            return this.hp <= 0;
        }

        public int getMaxHp()
        {
            // MAXHP buffs add their value1 as a fraction and IMPAIRED_MAXHP buffs subtract theirs;
            // the scaled result is truncated to int. Example: maxHp 1000 with +0.2 and -0.05 gives
            // 1000 * 1.15 = 1150.
            double per = 0;

            for(int i=0;i<buffs.Count;++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.MAXHP)
                    {
                        per += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_MAXHP)
                    {
                        per -= buff.getValue1();
                    }
                }
                
            }

            return (int)(this.maxHp * (1+per));
        }

        public void setMaxHp(int maxHp)
        {
            this.maxHp = maxHp;
        }

        public double getAtk()
        {
            // Same percentage pattern as getMaxHp, without truncation. Example: atk 200 with one
            // ATK buff of 0.3 gives 260.
            double per = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.ATK)
                    {
                        per += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_ATK)
                    {
                        per -= buff.getValue1();
                    }
                }
            }

            return atk * (1+per);
        }

        public void setAtk(double atk)
        {
            this.atk = atk;
        }

        public double getDef()
        {
            // DEF and IMPAIRED_DEF value1s are summed as a fraction and applied as def * (1 +
            // per).
            double per = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.DEF)
                    {
                        per += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_DEF)
                    {
                        per -= buff.getValue1();
                    }
                }
            }

            return def * (1+per);
        }

        public void setDef(double def)
        {
            this.def = def;
        }

        public double getSpd()
        {
            // Percent buffs scale the base first and flat buffs are added afterwards, so flat
            // bonuses are not scaled. Example: spd 100 with SPD_PER 0.1 and SPD_ABS 5 gives 100 *
            // 1.1 + 5 = 115.
            double per = 0;
            double abs = 0;

            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.SPD_PER)
                    {
                        per += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_SPD_PER)
                    {
                        per -= buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.SPD_ABS)
                    {
                        abs += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_SPD_ABS)
                    {
                        abs -= buff.getValue1();
                    }
                }
            }

            return spd * (1+per) + abs;
        }

        public void setSpd(double spd)
        {
            this.spd = spd;
        }

        public double getCri()
        {
            // Crit chance is only added to, never scaled. CRI and IMPAIRED_CRI contribute value1,
            // while the two MECHANISM_CD_CRI sub-types contribute getValue instead.
            double abs = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    switch (buff.getSubType())
                    {
                        case (int)BattleBuff.EnumAttrSub.CRI:
                            abs += buff.getValue1();
                            break;
                        case (int)BattleBuff.EnumAttrSub.IMPAIRED_CRI:
                            abs -= buff.getValue1();
                            break;
                        case (int)BattleBuff.EnumAttrSub.MECHANISM_CD_CRI:
                            abs += buff.getValue();
                            break;
                        case (int)BattleBuff.EnumAttrSub.MECHANISM_CD_CRI_RED:
                            abs -= buff.getValue();
                            break;
                    }
                }
            }

            return cri + abs;
        }

        public void setCri(double cri)
        {
            this.cri = cri;
        }

        /// <summary>
        /// Crit damage is base plus the summed buff values, then scaled by the buff looked up with
        /// (BUFF_TYPE_MECHANISM, 3) when one is active.
        /// </summary>
        public double getCritDamage()
        {
            double per = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.CRITCO)
                    {
                        per += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_CRITCO)
                    {
                        per -= buff.getValue1();
                    }
                }
            }
            // From here on per holds the full crit damage, base plus the additive buff values, not
            // just the bonus.
            per = this.critDamage + per;

            //命轮之力
            BattleBuff buffMechinaism = getBuff(BattleBuff.BUFF_TYPE_MECHANISM, 3);
            if(buffMechinaism != null)
            {
                // The factor grows as hp falls. Example: hp 50 of a buffed max of 100, with value2
                // equal to value1, gives per * (1 + (1 - 0.5)) = per * 1.5; at full hp with equal
                // values the factor is 1.
                per *= (1 + (1 - (double)getHp() / getMaxHp() * buffMechinaism.getValue2() / buffMechinaism.getValue1()));
            }

            return per;
        }

        public void setCritDamage(double critDamage)
        {
            this.critDamage = critDamage;
        }

        public double getCritReduce()
        {
            return critReduce;
        }

        public void setCritReduce(double critReduce)
        {
            this.critReduce = critReduce;
        }

        public double getAccuracy()
        {
            // Flat, not scaled: HIT value1s are added to base accuracy and IMPAIRED_HIT value1s
            // are subtracted.
            double abs = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.HIT)
                    {
                        abs += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMPAIRED_HIT)
                    {
                        abs -= buff.getValue1();
                    }
                    
                }
            }

            return accuracy + abs;
        }

        public void setAccuracy(double accuracy)
        {
            this.accuracy = accuracy;
        }

        public double getResistance()
        {
            // Flat like accuracy; the reducing sub-type is IMAPIRED_RESI.
            double abs = 0;
            for (int i = 0; i < buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR)
                {
                    if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.RESI)
                    {
                        abs += buff.getValue1();
                    }else if (buff.getSubType() == (int)BattleBuff.EnumAttrSub.IMAPIRED_RESI)
                    {
                        abs -= buff.getValue1();
                    }
                }
            }

            return resistance + abs;
        }

        public void setResistance(double resistance)
        {
            this.resistance = resistance;
        }

        public int getDistance()
        {
            return distance;
        }

        public void setDistance(int distance)
        {
            this.distance = distance;
        }

        public void addDistance(int distance)
        {
            // Clamped to 0 first, then capped by para1 of System model entry 4. That text is
            // parsed with int.Parse on every call, which throws if it is not an integer.
            this.distance = Mathf.Max(0, this.distance + distance);
            SystemModel systemModel = GameEntry.Model.getModel<SystemModel>("System", 4);
            this.distance = Mathf.Min(this.distance, int.Parse(systemModel.getPara1()));
        }

        public int getCrystal()
        {
            return crystal;
        }

        public void setCrystal(int crystal)
        {
            this.crystal = crystal;
        }

        public void addCrystal(int crystal)
        {
            // Clamped to 0 first, then capped at getCrystal of the Monster data row for this
            // card's tid.
            this.crystal = Mathf.Max(0, this.crystal + crystal);
            MonsterModel monsterModel = GameEntry.Model.getModel<MonsterModel>(DataCate.Monster, this.getTid());
            this.crystal = Mathf.Min(this.crystal, monsterModel.getCrystal());
        }

        public int getRound()
        {
            return this.round;
        }

        public void setRound(int round)
        {
            this.round = round;
        }

        public int getBornRound()
        {
            return this.bornRound;
        }

        public void setBornRound(int round)
        {
            this.bornRound = round;
        }

        public int getType()
        {
            return this.type;
        }

        public void setType(int type)
        {
            this.type = type;
        }
        //户主
        public BattleCard getMainCard()
        {
            return this.mainCard;
        }

        public void setMainCard(BattleCard card)
        {
            this.mainCard = card;
        }

        public int getSkinId()
        {
            return this.skinId;
        }

        public void setSkinId(int skinId)
        {
            this.skinId = skinId;
        }

        public bool hasGroupBuff(int group)
        {
            // This and the lookups below share one rule: they only look at buffs for which
            // isExpired is false.
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getGroup() == group)
                {
                    return true;
                }
            }

            return false;
        }

        public bool hasBuffByTid(int tid)
        {
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getTid() == tid)
                {
                    return true;
                }
            }

            return false;
        }

        public bool hasBuff(int type, int actType)
        {
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    return true;
                }
            }

            return false;
        }


        public bool hasBuffByType(int type)
        {
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type)
                {
                    return true;
                }
            }

            return false;
        }

        public List<BattleBuff> getBuffs()
        {
            // Builds a new list of the non-expired buffs, so a caller can loop over it while buffs
            // are added to or removed from the card.
            List<BattleBuff> result = new List<BattleBuff>();
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                result.Add(buff);
            }

            return result;
        }

        public bool hasDeBuff()
        {
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.isDeBuff())
                {
                    return true;
                }
            }

            return false;
        }

        public List<BattleBuff> getBuffs(int type, int actType)
        {
            List<BattleBuff> result = new List<BattleBuff>();
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    result.Add(buff);
                }
            }

            return result;
        }

        public BattleBuff getBuff(int type, int actType)
        {
            // Returns the first match in insertion order, or null when there is none;
            // getCritDamage relies on the null case.
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = this.buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    return buff;
                }
            }

            return null;
        }

        public BattleBuff getBuff(int tid)
        {
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = this.buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getTid() == tid)
                {
                    return buff;
                }
            }

            return null;
        }

        public double getBuffValue(int type, int actType)
        {
            // Sums getValue of every matching buff and returns 0 when none match; getBuffValue2
            // does the same with value2.
            double result = 0;
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = this.buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    result += buff.getValue();
                }
            }
            return result;
        }

        public double getBuffValue1(int type, int actType)
        {
            double result = 0;
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = this.buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    // Poison, cut and burn value1s multiply instead of adding: result becomes 1 on
                    // the first match and each buff scales it by (1 + value1). Example: two burn
                    // buffs of 0.2 and 0.5 give 1.2 * 1.5 = 1.8. With no match the result stays 0.
                    if (type == BattleBuff.BUFF_TYPE_CONTINUE && (actType == (int)BattleBuff.EnumContinueSub.POISON
                        || actType == (int)BattleBuff.EnumContinueSub.CUT
                        || actType == (int)BattleBuff.EnumContinueSub.BURN))
                    {
                        result = result == 0 ? 1 : result;
                        result *= (1 + buff.getValue1());
                    }
                    else
                    {
                        result += buff.getValue1();
                    }
                }
            }
            return result;
        }

        public double getBuffValue2(int type, int actType)
        {
            double result = 0;
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = this.buffs[i];
                if (buff.isExpired())
                    continue;
                if (buff.getType() == type && buff.getSubType() == actType)
                {
                    result += buff.getValue2();
                }
            }

            return result;
        }

        public BattleBuff addBuffByTid(int tid)
        {
            // The new buff records this card as its source card, and the result is null when
            // addBuff rejects it.
            BattleBuff buff = new BattleBuff(tid, this);
            return addBuff(buff);
        }

        public BattleBuff addBuff(BattleBuff buff)
        {
            // Buffs of type 14 block new buffs: sub-type 2 blocks debuffs and sub-type 3 blocks
            // all other buffs. Their value1 is either -1, which blocks every group, or one group
            // number. A blocked buff is not stored and null is returned, so callers must check for
            // null.
            if (buff.isDeBuff())
            {
                List<BattleBuff> forbidBuffs = getBuffs(14, 2);
                foreach(BattleBuff fbuff in forbidBuffs)
                {
                    int value =  (int)fbuff.getValue1();
                    //-1全体，其他组
                    if (value == -1 || value == buff.getGroup())
                        return null;
                }
            }
            else
            {
                List<BattleBuff> forbidBuffs = getBuffs(14, 3);
                foreach (BattleBuff fbuff in forbidBuffs)
                {
                    int value = (int)fbuff.getValue1();
                    //-1全体，其他组
                    if (value == -1 || value == buff.getGroup())
                        return null;
                }
            }

            //同样组的buff，策划要求干掉前面的buff，如果不允许重复的话.
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                BattleBuff battleBuff = buffs[i];
                if (battleBuff.getGroup() == buff.getGroup() && !buff.canRepeat())
                {
                    buffs.RemoveAt(i);
                }
            }

            buffs.Add(buff);

            //我记得好像之前是有暴击几率就有速度加成，但现在为什么是给我一个使用过一次就消失的速度加成，没法计算速度了，只能在加一个持续性buff用来计算速度
            if (buff.getType() == BattleBuff.BUFF_TYPE_ATTR &&
                buff.getSubType() == (int)BattleBuff.EnumAttrSub.CRIT_SPD_BUFF)
            {
                // The buff's value becomes this card's crit times value1, taken after the new buff
                // is already stored. Example: crit 0.3 and value1 0.5 give 0.15. A CRIT_SPD
                // attribute buff with that value then goes to the source card through addBuff, so
                // blocking rules apply there and its result is not checked.
                buff.setValue(getCri() * buff.getValue1());
                int spdBuffTid = BattleBuff.getBuffTid(BattleBuff.BUFF_TYPE_ATTR, (int)BattleBuff.EnumAttrSub.CRIT_SPD);
                BattleBuff spdBuff = new BattleBuff(spdBuffTid, buff.getSrcCard());
                spdBuff.setValue(buff.getValue());
                buff.getSrcCard().addBuff(spdBuff);
            }
            
            return buff;
        }


        /// <summary>
        /// Counts down the expiry counter only of buffs whose round-when equals moment. Round-who 1
        /// ages a buff when this card is the acting card passed in, and round-who 2 ages it when
        /// the acting card is the buff's source. Buffs already at 0 or below are skipped, so the
        /// counter stops at 0.
        /// </summary>
        public void decBuffRound(BattleCard mainCard, int moment)
        {
            //多重判断
            for (int i = 0; i < this.buffs.Count; ++i)
            {
                BattleBuff buff = buffs[i];
                if (buff.getExpired() <= 0)
                    continue;
                int who = buff.getRoundWho();
                int when = buff.getRoundWhen();
                if (when != moment)
                    continue;
                if ((who == 1 && this == mainCard) || 
                    (who == 2 && buff.getSrcCard() == mainCard))
                {
                    buff.setExpired(buff.getExpired() - 1);
                }
            }
        }

        public void removeBuff(int buffTid)
        {
            // Removes every buff with this tid, expired or not; the backward scan keeps indexes
            // valid.
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                BattleBuff battleBuff = buffs[i];
                if (battleBuff.getTid() == buffTid)
                {
                    buffs.RemoveAt(i);
                }
            }
        }

        public void removeBuff(int buffTid, BattleCard mainCard)
        {
            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                BattleBuff battleBuff = buffs[i];
                // Matches on tid and on the source card, so copies placed by other cards stay.
                if (battleBuff.getTid() == buffTid && battleBuff.getSrcCard() == mainCard)
                {
                    buffs.RemoveAt(i);
                }
            }
        }

        public void removeBuff(BattleBuff buff)
        {
            buffs.Remove(buff);
        }

        /// <summary>
        /// Drops the buffs that srcCard placed on this card and that needClear marks for removal;
        /// buffs a card placed on itself are kept.
        /// </summary>
        public void checkBuffBySrcCardDead(BattleCard srcCard)
        {
            //buff来源是自己，则死亡也没用，除非定义死亡也不会消失
            if (this == srcCard)
                return;

            for (int i = buffs.Count - 1; i >= 0; --i)
            {
                BattleBuff battleBuff = buffs[i];
                if (battleBuff.needClear() && srcCard == battleBuff.getSrcCard())
                {
                    buffs.RemoveAt(i);
                }
            }
        }

        public void clearBuffs()
        {
			for (int i = buffs.Count - 1; i >= 0; --i)
			{
				BattleBuff battleBuff = buffs[i];
				// Only EFFICIENT buffs are dropped. Other kinds stay, including the SKILL kind
				// that initPassiveSkills gives to passive-skill buffs.
				if (battleBuff.getKind() == BattleBuff.BuffKind.EFFICIENT)
				{
					buffs.RemoveAt(i);
				}
			}
        }

        public void clearSkillsCD()
        {
            foreach(BattleSkill skill in skills.Values)
            {
                skill.setRoundCD(0);
            }
        }

        public void decSkillsCD()
        {
            foreach (BattleSkill skill in skills.Values)
            {
                // Lowers every skill's round CD by one on each call; clearSkillsCD sets them all
                // to 0.
                skill.setRoundCD(skill.getRoundCD() - 1);
            }
        }

        public bool beHardControlled()
        {
            // Hard control means sleeping, freezing, punishing or hypnosis; beControlled also
            // counts the CHOATED and SILEMCE states.
            return hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_SLEEPING)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_FREEZING)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_PUNISHING)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_HYPNOSIS);
        }


        public bool beControlled()
        {
            return hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_SLEEPING)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_FREEZING)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_PUNISHING) 
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_HYPNOSIS)
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_CHOATED) 
                || hasBuff(BattleBuff.BUFF_TYPE_STATE, (int)BattleBuff.EnumStateSub.STATE_SILEMCE);
        }

        public bool isValidUnit()
        {
            return this.validUnit;
        }

        public void setValidUnit(bool validUnit)
        {
            this.validUnit = validUnit;
        }

        public long getOwner()
        {
            return this.owner;
        }

        public void setOwner(long owner)
        {
            this.owner = owner;
        }

        public long getAiPlayer()
        {
            return aiPlayer;
        }

        public void setAiPlayer(long aiPlayer)
        {
            this.aiPlayer = aiPlayer;
        }

        public int getPos()
        {
            return this.pos;
        }

        public void setPos(int pos)
        {
            this.pos = pos;
        }

        public bool isRevived()
        {
            return revived;
        }

        public void setRevived(bool revived)
        {
            this.revived = revived;
        }

        public BattleSkill getSkillByTid(int tid)
        {
            // Returns null when no skill has this tid.
            if (this.skills.ContainsKey(tid))
            {
                return this.skills[tid];
            }
            return null;
        }

        public int getSkillPos(int tid)
        {
            // Returns the position of the skill with this tid, or -1 when there is none;
            // getSkillByPos does the reverse and returns a tid or -1.
            foreach (BattleSkill skill in skills.Values)
            {
                if (skill.getTid() == tid)
                    return skill.getPos();
            }

            return -1;
        }

        public int getSkillByPos(int pos)
        {
            foreach (BattleSkill skill in skills.Values)
            {
                if (skill.getPos() == pos)
                    return skill.getTid();
            }

            return -1;
        }

        public void addSkill(BattleSkill skill)
        {
            // Throws on a duplicate tid because the dictionary is keyed by tid.
            this.skills.Add(skill.getTid(), skill);
        }

        public bool isNormalAtkSkill(int tid)
        {
            BattleSkill skill = getSkillByTid(tid);
            if(skill != null)
            {
                // Position 1 counts as the normal attack slot; a tid this card does not hold gives
                // false.
                return skill.getPos() == 1;
            }

            return false;
        }
        public BattleTeam getTeam()
        {
            return team;
        }
        public void setTeam(BattleTeam team)
        {
            this.team = team;
        }

        /// <summary>
        /// For each skill whose Skill data is passive, splits its status text into buff tids, skips
        /// 0 entries and adds the rest as buffs sourced from this card. int.Parse throws on a
        /// non-numeric entry. The SKILL kind keeps these buffs through clearBuffs.
        /// </summary>
        private void initPassiveSkills()
        {
            foreach (BattleSkill skill in skills.Values)
            {
                SkillModel skillModel = GameEntry.Model.getModel<SkillModel>(DataCate.Skill, skill.getTid());
                if (skillModel.getPassive() == SkillModel.PASSIVE_YES)
                {
                    string[] buffs = skillModel.getStatus().Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
                    foreach(string buffStr in buffs)
                    {
                        int itemBuffTid = int.Parse(buffStr);
                        if (itemBuffTid == 0)
                            continue;
                        BattleBuff buff = addBuffByTid(itemBuffTid);
                        // addBuffByTid returns null when a blocking buff rejects the buff.
                        if (buff != null)
                            buff.setKind(BattleBuff.BuffKind.SKILL);
                    }
                }
            }
        }

        public static BattleCard createSummonCard(int tid, int pos, BattleCard srcCard)
        {
            BattleCard card = new BattleCard();
            SummonModel summonModel = GameEntry.Model.getModel<SummonModel>(DataCate.Summon, tid);
            card.id = 0;
            card.tid = tid;
            card.pos = pos;
            card.mainCard = srcCard;
            // The summon's born round is the summoner's current round, and its level is the
            // summoner's level plus the summon data's Level.
            card.bornRound = srcCard.getRound();
            card.level = srcCard.getLevel() + summonModel.Level;
            // Each stat text holds two numbers: a multiplier on the summoner's buffed stat and a
            // flat addition. Example: parts 0.5 and 10 with a summoner atk of 200 give 110.
            // Parsing is culture-invariant and throws if either part is missing or not a number.
            string[] parts = summonModel.ATK.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.atk = srcCard.getAtk() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.HP.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.maxHp = (int)(srcCard.getMaxHp()*double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture));
            parts = summonModel.DEF.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.def = srcCard.getDef() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.SPE.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.spd = srcCard.getSpd() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.CRI.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.cri = srcCard.getCri() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.CritDamage.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.critDamage = srcCard.getCritDamage() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.CritReduce.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.critReduce = srcCard.getCritReduce() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.Accuracy.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.accuracy = srcCard.getAccuracy() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            parts = summonModel.Resistance.Split(BattleLogic.ATTRIBUTE_MULTI_SPLIT);
            card.resistance = srcCard.getResistance() * double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture);
            card.validUnit = summonModel.Validity == 1 ? true : false;
            card.skinId = 0;
            card.type = BattleCard.CARD_TYPE_SUMMONED;
            // Skill slots 1 to 4 come from the summon data. The slot number is used as both the
            // BattleSkill id and its position, so slot 1 is what isNormalAtkSkill treats as the
            // normal attack.
            for (int i=1;i<=4;++i)
            {
                SkillModel skillModel = summonModel.getSkill(i);
                if (skillModel != null)
                    card.skills.Add(skillModel.getID(), new BattleSkill(i, skillModel.getID(), skillModel.getSkillLv(), i));
            }
            // Passive buffs are added before hp is set, so MAXHP passives count in the starting hp
            // taken from getMaxHp.
            card.initPassiveSkills();
            card.hp = card.getMaxHp();
            return card;
        }

        /// <summary>
        /// Text fields are read with long.Parse or double.Parse (decimals with a dot, whatever the
        /// device's locale) and throw on empty or bad input.
        /// Buffs are added directly, with no blocking or group replacement.
        /// </summary>
        public static BattleCard create(PBBattleHero hero)
        {
            BattleCard card = new BattleCard();
            card.id = long.Parse(hero.id);
            card.hp = hero.Hp;
            card.maxHp = hero.maxHp;
            card.spd = double.Parse(hero.Speed, CultureInfo.InvariantCulture);
            card.tid = hero.Tid;
            card.pos = hero.newPos;
            card.type = hero.Type;
            card.crystal = hero.Crystal;
            card.owner = long.Parse(hero.owner);
            card.aiPlayer = long.Parse(hero.aiPlayer);
            card.skinId = hero.skinId;
            card.accuracy = double.Parse(hero.accuracy, CultureInfo.InvariantCulture);
            card.atk = double.Parse(hero.atk, CultureInfo.InvariantCulture);
            card.group = hero.group;
            card.level = hero.level;
            card.def = double.Parse(hero.def, CultureInfo.InvariantCulture);
            card.cri = double.Parse(hero.cri, CultureInfo.InvariantCulture);
            card.critDamage = double.Parse(hero.critDamage, CultureInfo.InvariantCulture);
            card.critReduce = double.Parse(hero.critReduce, CultureInfo.InvariantCulture);
            card.resistance = double.Parse(hero.resistance, CultureInfo.InvariantCulture);
            card.distance = hero.distance;
            card.validUnit = hero.validUnit;

            // Skills are keyed by tid, so a duplicate tid in the data throws; skill ids are parsed
            // with long.Parse.
            foreach (PBSkillInfo skill in hero.Skills)
            {
                card.skills.Add(skill.Tid, 
                    new BattleSkill(long.Parse(skill.Id), skill.Tid, skill.Level, skill.order));
            }

            foreach (PBBuffInfo buff in hero.Buffs)
            {
                // Each restored buff takes this card as its source card and keeps the kind sent by
                // the server.
                BattleBuff battleBuff = new BattleBuff(buff.Tid, card);
                battleBuff.setKind((BattleBuff.BuffKind)buff.kind);
                card.buffs.Add(battleBuff);
            }

            // pet stays null when the hero data has none.
            if (hero.pet != null)
            {
                card.pet = new BattlePet(long.Parse(hero.pet.id), hero.pet.tid, hero.pet.level, hero.pet.Skills);
            }
            return card;
        }

        public PBBattleHero toProtoBuf()
        {
            PBBattleHero protoHero = new PBBattleHero();
            protoHero.id = this.id.ToString();
            protoHero.Hp = this.getHp();
            // maxHp and Speed are sent as buffed values, and only non-expired buffs are sent.
            protoHero.maxHp = getMaxHp();
            // Example: pos 23 gives Pos 3 and newPos 23.
            protoHero.Pos = this.pos % 10;
            protoHero.newPos = this.pos;
            protoHero.Tid = this.getTid();
            protoHero.Crystal = this.getCrystal();
            protoHero.Type = this.getType();
            SystemModel systemModel = GameEntry.Model.getModel<SystemModel>(DataCate.System, 4);
            // Progress is the share of the distance cap already covered. Example: a cap of 1000
            // and a distance of 250 give 100 - 25 = 75.
            protoHero.ActProgress = (int)(100 - this.getDistance() / double.Parse(systemModel.getPara1()) * 100);
            protoHero.Speed = this.getSpd().ToString(CultureInfo.InvariantCulture);
            foreach (BattleBuff buff in getBuffs())
            {
                protoHero.Buffs.Add(buff.toProtoBuf());
            }

            foreach (BattleSkill skill in skills.Values)
            {
                protoHero.Skills.Add(skill.toProtoBuf());
            }

            protoHero.owner = getOwner().ToString();
            protoHero.aiPlayer = getAiPlayer().ToString();
            protoHero.skinId = getSkinId();
            // The pet is only written when the card has one.
            if(pet != null)
            {
                protoHero.pet = pet.toProtoBuf();
            }

            return protoHero;
        }
    }
}
