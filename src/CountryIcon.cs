/*
 * Sets a flag sprite for a country code. It uses the matching flag model's FlagPic, otherwise
 * "Flag_" plus the code, and falls back to Flag_UN when the atlas lacks that sprite.
 */
using System.Linq;
using UnityEngine;

public class CountryIcon : MonoBehaviour {
    [SerializeField]
    protected UISprite Icon;
    public void SetCountry(string flag)
    {
        var dict = Zalvevex.RPG.GameClient.GameEntry.Model.getModels<FlagModel>("flag");
        var list = dict.Values.ToList();
        var model = list.Find((item) => { return item.Flag == flag; });
        var icon = string.Format("Flag_{0}", flag);
        if (model != null)
        {
            icon = model.FlagPic;
        }
        if (Icon.atlas.GetSprite(icon)==null)
        {
            icon = "Flag_UN";
        }
        Icon.spriteName = icon;
    }
}
