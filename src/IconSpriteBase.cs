/*
 * An NGUI sprite that shows an icon by name, either adding the icon to a per-form dynamic atlas
 * and using that atlas, or using the shared UI atlas for listed hero images.
 */
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class IconSpriteBase : UISprite
{

    public void setIconSpriteWithIconName(string iconName, int uiFormTypeId,bool isHero = false)
    {
        // Only a hero icon found in HeroImageNameList skips the dynamic atlas; every other name is
        // added to the form's atlas before that atlas is assigned.
        if (!isHero || !UIUtils.HeroImageNameList.Contains(iconName))
        {
            GameEntry.UI.AddAtlasIcon(uiFormTypeId, iconName);
            this.atlas = GameEntry.UI.GetUIFormAtlas(uiFormTypeId);
            spriteName = iconName;
        }
        else 
        {
            this.atlas = UIUtils.uiAtlas;
            this.spriteName = iconName;
        }
       
    }
    public void setIconSpriteWithIconName(string iconName, UIAtlas dyatlas)
    {
        GameEntry.UI.AddAtlasIcon(dyatlas, iconName);
        atlas = dyatlas;
        spriteName = iconName;
    }

    public void SetIconSpriteWithIconId(int iconId, int uiType)
    {
    }
}
