/*
 * Shows one lord portrait in a recycled list. SetDelegate provides the row lookup, the click
 * handler and an async texture loader. SetData greys out locked portraits and shows an unlock hint
 * built from the model's UnlockWay string. It also marks the portrait that matches the first
 * leader's skin and requests the texture, which arrives through SetTexture. ResetData clears the
 * texture and both markers when the item is recycled.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class LordPortraitScrollViewItem : UIScrollViewItemBase
{
    public UITexture Icon;
    public GameObject Selected;
    public GameObject IntroLabelBG;
    public UILabel UnlockLabel;
    GetLordDataByIndex getLordDataByIndex;
    ClickLordIcon clickLordIcon;
    SetTextureAsyncDelegate setTextureAsyncDelegate;

    public void OnChildInit()
    {
    }

    public void SetDelegate(GetLordDataByIndex getLordDataByIndex, ClickLordIcon clickLordIcon, SetTextureAsyncDelegate setTextureAsyncDelegate)
    {
        this.getLordDataByIndex = getLordDataByIndex;
        this.clickLordIcon = clickLordIcon;
        this.setTextureAsyncDelegate = setTextureAsyncDelegate;
    }

    /// <summary>
    /// Sends this item's list index, as set by the last SetData, to the click handler.
    /// </summary>
    public void OnClick()
    {
        if (clickLordIcon != null)
        {
            clickLordIcon(index);
        }
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getLordDataByIndex == null)
        {
            Log.Error("getCurrentSelectedLord is null");
            return;
        }

        UILordChange.LordData lorddata = getLordDataByIndex(index);
        if (lorddata.isLock)
        {
            Icon.effectType = UIBasicSprite.EffectType.Grayscale;
            IntroLabelBG.SetActive(true);
            // UnlockWay is split on semicolons, and its first field picks the hint form. For
            // example, "1;x;2;5" takes the "1" branch: field 2 chooses the difficulty word and
            // field 3 is the second format argument.
            string[] infos = lorddata.model.UnlockWay.Split(';');
            switch (infos[0])
            {
                case "1":
                    string level = string.Empty;
                    switch (infos[2])
                    {
                        case "1":
                            level = GameEntry.Localization.GetString("D_UI_Team_Normal");
                            break;
                        case "2":
                            level = GameEntry.Localization.GetString("D_UI_Team_Hard");
                            break;
                        // An unknown difficulty code leaves level empty, but the hint is still
                        // built.
                        default:
                            Debug.LogError("you should case " + infos[2]);
                            break;
                    }

                    UnlockLabel.text = GameEntry.Localization.GetString("D_UI_Lord_Tip1", level, infos[3]);
                    break;
                case "2":
                    UnlockLabel.text = GameEntry.Localization.GetString("D_UI_Lord_Tip2", infos[1]);
                    break;
                case "-1":
                    UnlockLabel.text = GameEntry.Localization.GetString("D_UI_Lord_Tip0");
                    break;
                // An unrecognised type logs an error and clears the hint, so the label does not
                // keep text from an earlier row.
                default:
                    Debug.LogError("you should case " + infos[0]);
                    UnlockLabel.text = string.Empty;
                    break;
            }
        }
        else
        {
            Icon.effectType = UIBasicSprite.EffectType.None;
            IntroLabelBG.SetActive(false);
        }

        // Only the first entry of Leaders is checked; its SkinId is compared with this model's id.
        if (lorddata.model.getID() == GameEntry.Data.User.Leaders[0].SkinId)
        {
            Selected.SetActive(true);
        }
        else
        {
            Selected.SetActive(false);
        }

        // The loader gets SetTexture as its callback, so the icon updates whenever the asset is
        // delivered, which may be after this method returns.
        setTextureAsyncDelegate(lorddata.model.Portrait, SetTexture);
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        // Clearing the texture keeps a recycled item from showing the previous portrait while the
        // next load is pending.
        Icon.mainTexture = null;
        Selected.SetActive(false);
        IntroLabelBG.SetActive(false);
    }

    void SetTexture(Texture texture)
    {
        Icon.mainTexture = texture;
    }

    public delegate void ClickLordIcon(int index);
    public delegate UILordChange.LordData GetLordDataByIndex(int index);
    public delegate void SetTextureAsyncDelegate(string assetName, SetTextureDelegate func);
    public delegate void SetTextureDelegate(Texture texture);
}
