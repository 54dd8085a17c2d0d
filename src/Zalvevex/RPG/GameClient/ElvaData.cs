/*
 * Holds one count from PBElvaInfo: Update copies num only when flagged present, and Clean resets
 * it to zero.
 */
namespace Zalvevex.RPG.GameClient
{
    public class ElvaData
    {
        public ElvaData()
        {

        }
        public int Count { get; private set; }
        public void Update(PBElvaInfo elva)
        {
            if (elva.numSpecified)
                Count = elva.num;
        }
        public void Clean()
        {
            Count = 0;
        }
    }
}
