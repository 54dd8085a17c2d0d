// Stand-in for NGUI (not here): a sprite from an atlas; it keeps its atlas and sprite name.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas { get; set; }

    public string spriteName { get; set; }
}
