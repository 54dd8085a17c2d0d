/*
 * Reads a row holding only an id (column 1) and QuestNum (column 2). The row needs three cells,
 * and both must parse as ints.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class HomequestModel : BaseModel
    {
        public HomequestModel()
        { 
        }

        //@InheritDoc
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            QuestNum = int.Parse(data[index++]);
        }

        public int QuestNum { get; private set; }


    }
}
