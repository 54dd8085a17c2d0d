// Stand-in for NGUI (not here): a widget that shows one texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture { get; set; }
}
