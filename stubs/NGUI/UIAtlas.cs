// Stand-in for NGUI (not here): an atlas is the list of its sprites' names (a prefab may name
// them); the art is not here.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// <summary>
    /// The sprites' names, comma-separated, as a prefab names them (blank art, names only).
    /// </summary>
    public string spriteNames
    {
        set
        {
            spriteList = new List<string>(value.Split(',')).ConvertAll(name => new UISpriteData { name = name });
        }
    }

    /// <summary>
    /// The sprite of that name, or null when the atlas has none.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(sprite => sprite.name == name);
    }
}

public class UISpriteData
{
    public string name;
}
