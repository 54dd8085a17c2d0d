using System.Collections.Generic;
using System.Globalization;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A buff on a card in a battle worked out on this client, read from its "effect" row: what it
    /// changes (type and sub type), its values, its group, and how many rounds it has left.
    /// </summary>
    public class BattleBuff
    {
        public const int BUFF_TYPE_ATTR = 1;
        public const int BUFF_TYPE_CONTINUE = 2;
        public const int BUFF_TYPE_STATE = 3;
        public const int BUFF_TYPE_MECHANISM = 10;

        /// <summary>
        /// Sub types of BUFF_TYPE_ATTR: stats raised or impaired.
        /// </summary>
        public enum EnumAttrSub
        {
            MAXHP = 1,
            IMPAIRED_MAXHP,
            ATK,
            IMPAIRED_ATK,
            DEF,
            IMPAIRED_DEF,
            SPD_PER,
            IMPAIRED_SPD_PER,
            SPD_ABS,
            IMPAIRED_SPD_ABS,
            CRI,
            IMPAIRED_CRI,
            MECHANISM_CD_CRI,
            MECHANISM_CD_CRI_RED,
            CRITCO,
            IMPAIRED_CRITCO,
            HIT,
            IMPAIRED_HIT,
            RESI,
            IMAPIRED_RESI,
            CRIT_SPD_BUFF,
            CRIT_SPD,
        }

        /// <summary>
        /// Sub types of BUFF_TYPE_MECHANISM.
        /// </summary>
        public enum EnumMechanismSub
        {
            CRYSTAL = 1,
        }

        /// <summary>
        /// Sub types of BUFF_TYPE_CONTINUE: damage every round.
        /// </summary>
        public enum EnumContinueSub
        {
            POISON = 1,
            CUT,
            BURN,
        }

        /// <summary>
        /// Sub types of BUFF_TYPE_STATE: control.
        /// </summary>
        public enum EnumStateSub
        {
            STATE_SLEEPING = 1,
            STATE_FREEZING,
            STATE_PUNISHING,
            STATE_HYPNOSIS,
            STATE_CHOATED,
            STATE_SILEMCE,
        }

        /// <summary>
        /// EFFICIENT buffs come from actions and are cleared with them; SKILL buffs come from
        /// passive skills and stay.
        /// </summary>
        public enum BuffKind
        {
            EFFICIENT = 0,
            SKILL = 1,
        }

        private int tid;
        private BattleCard srcCard;
        private EffectModel model;
        private double value;
        private double value1;
        private double value2;
        private int expired;
        private BuffKind kind = BuffKind.EFFICIENT;

        /// <summary>
        /// Rounds left start at the row's Counts; a negative count never runs out.
        /// </summary>
        public BattleBuff(int tid, BattleCard srcCard)
        {
            this.tid = tid;
            this.srcCard = srcCard;
            this.model = GameEntry.Model.getModel<EffectModel>("effect", tid);
            double.TryParse(model.getValue(1), NumberStyles.Float, CultureInfo.InvariantCulture, out this.value1);
            double.TryParse(model.getValue(2), NumberStyles.Float, CultureInfo.InvariantCulture, out this.value2);
            this.value = this.value1;
            this.expired = model.getCounts();
        }

        /// <summary>
        /// The id of the first "effect" row of that type and sub type, or 0.
        /// </summary>
        public static int getBuffTid(int type, int subType)
        {
            foreach (KeyValuePair<int, EffectModel> pair in GameEntry.Model.getModels<EffectModel>("effect"))
            {
                if (pair.Value.getMainType() == type && pair.Value.getType() == subType)
                {
                    return pair.Key;
                }
            }

            return 0;
        }

        public int getTid()
        {
            return this.tid;
        }

        public int getType()
        {
            return model.getMainType();
        }

        public int getSubType()
        {
            return model.getType();
        }

        /// <summary>
        /// The value worked out while the buff is on; it starts as getValue1().
        /// </summary>
        public double getValue()
        {
            return this.value;
        }

        public void setValue(double value)
        {
            this.value = value;
        }

        public double getValue1()
        {
            return this.value1;
        }

        public double getValue2()
        {
            return this.value2;
        }

        public int getGroup()
        {
            return model.getGroup();
        }

        /// <summary>
        /// Enhance 2 marks a debuff.
        /// </summary>
        public bool isDeBuff()
        {
            return model.getEnhance() == 2;
        }

        /// <summary>
        /// Whether buffs of the same group stay beside it instead of being replaced.
        /// </summary>
        public bool canRepeat()
        {
            return model.getRepeat() == 1;
        }

        public BattleCard getSrcCard()
        {
            return this.srcCard;
        }

        public int getExpired()
        {
            return this.expired;
        }

        public void setExpired(int expired)
        {
            this.expired = expired;
        }

        /// <summary>
        /// A buff whose rounds have run down to 0 is off.
        /// </summary>
        public bool isExpired()
        {
            return this.expired == 0;
        }

        /// <summary>
        /// Whose action counts the rounds: 1 the holder's, 2 the source's.
        /// </summary>
        public int getRoundWho()
        {
            return model.getWho();
        }

        /// <summary>
        /// When in that action a round is counted.
        /// </summary>
        public int getRoundWhen()
        {
            return model.getWhen();
        }

        /// <summary>
        /// Whether the buff goes when its source dies.
        /// </summary>
        public bool needClear()
        {
            return model.getClear() == 1;
        }

        public BuffKind getKind()
        {
            return this.kind;
        }

        public void setKind(BuffKind kind)
        {
            this.kind = kind;
        }

        public PBBuffInfo toProtoBuf()
        {
            PBBuffInfo protoBuff = new PBBuffInfo();
            protoBuff.Tid = this.tid;
            protoBuff.Round = this.expired;
            protoBuff.kind = (int)this.kind;
            protoBuff.Owner = this.srcCard.getPos();
            protoBuff.Value = this.value.ToString();
            return protoBuff;
        }
    }
}
