/*
 * Reads one row into Name, Icon and Mod strings, a list of exactly four skill ids, and the
 * UnlockWay and Portrait strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class ModModel:BaseModel
    {
        public ModModel()
        {

        }

        /// <summary>
        /// Columns: id 1, Name 2, Icon 3, Mod 4, skills 5 to 8, UnlockWay 9, Portrait 10. The row
        /// needs 11 cells.
        /// </summary>
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            Name = data[index++];
            Icon = data[index++];
            Mod = data[index++];
            // A fresh list is made on each call, so calling initModel again replaces the skills
            // instead of adding to them. All four skill cells must be ints, and an empty one
            // throws.
            Skills = new List<int>();
            Skills.Add(int.Parse(data[index++]));
            Skills.Add(int.Parse(data[index++]));
            Skills.Add(int.Parse(data[index++]));
            Skills.Add(int.Parse(data[index++]));
            UnlockWay = data[index++];
            Portrait = data[index++];
        }

        public string Name { get; private set; }
        public string Icon { get; private set; }
        public string Mod { get; private set; }
        public List<int> Skills { get; private set; }
        public string UnlockWay { get; private set; }
        public string Portrait { get; private set; }
    }
}
