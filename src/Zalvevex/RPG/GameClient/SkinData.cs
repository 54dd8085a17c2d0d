/*
 * Mirrors one PBSkinInfo: Id is always copied from skinId, and Op only when flagged, otherwise
 * keeping its earlier value.
 */
namespace Zalvevex.RPG.GameClient
{
	public class SkinData : IDataContainer
	{
        public SkinData()
		{
		}


        public int Id { get; private set; }

        public int Op { get; private set; }

        public void Update(PBSkinInfo data) {

            Id = data.skinId;

            if(data.OpSpecified)
                Op = data.Op;
        }
	}
}
