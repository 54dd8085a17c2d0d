// Stand-in for NGUI (not here): a sprite from an atlas; it keeps its atlas and sprite name. The
// atlases are art, which is not here: a sprite given none has a blank one.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    private static UIAtlas s_BlankAtlas;
    private UIAtlas m_Atlas;

    public UIAtlas atlas
    {
        get
        {
            if (m_Atlas == null)
            {
                if (s_BlankAtlas == null)
                {
                    s_BlankAtlas = new GameObject("Blank Atlas").AddComponent<UIAtlas>();
                }

                m_Atlas = s_BlankAtlas;
            }

            return m_Atlas;
        }
        set
        {
            m_Atlas = value;
        }
    }

    public string spriteName { get; set; }
}
