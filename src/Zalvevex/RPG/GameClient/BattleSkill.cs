namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A skill of a fighter in a battle worked out on this client: its ids, level, slot (1 is the
    /// plain attack) and the rounds left before it can be used again.
    /// </summary>
    public class BattleSkill
    {
        private long id;
        private int tid;
        private int level;
        private int pos;
        private int roundCD;

        public BattleSkill(long id, int tid, int level, int pos)
        {
            this.id = id;
            this.tid = tid;
            this.level = level;
            this.pos = pos;
        }

        public int getTid()
        {
            return this.tid;
        }

        public int getPos()
        {
            return this.pos;
        }

        public int getRoundCD()
        {
            return this.roundCD;
        }

        public void setRoundCD(int roundCD)
        {
            this.roundCD = roundCD;
        }

        public PBSkillInfo toProtoBuf()
        {
            PBSkillInfo protoSkill = new PBSkillInfo();
            protoSkill.Id = this.id.ToString();
            protoSkill.CD = this.roundCD;
            protoSkill.order = this.pos;
            protoSkill.Tid = this.tid;
            protoSkill.Level = this.level;
            return protoSkill;
        }
    }
}
