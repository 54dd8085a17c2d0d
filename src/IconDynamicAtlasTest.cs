/*
 * Registers four demo icon names under one shared id when the scene starts, then calls makeAtlas
 * once for that id.
 */
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class IconDynamicAtlasTest : MonoBehaviour
{
   
    void Start()
    {
        string[] iconStr = new string[] { "Demo_touxiang_1", "Demo_touxiang_2", "Demo_touxiang_3", "Demo_touxiang_4" };
        foreach (string icon in iconStr)
        {
            GameEntry.UI.AddAtlasIcon(1000, icon);
        }
        GameEntry.UI.makeAtlas(1000);
    }

}
