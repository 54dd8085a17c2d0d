/*
 * Shows a single level number in a label and keeps it in Lv.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{	
	public class LevelItem:MonoBehaviour
	{
		[SerializeField]
		private UILabel m_Text;
		public int Lv{get; private set;}
		public void InitData(int level)
		{
			Lv = level;
			m_Text.text = level.ToString ();
		}
	}
}
