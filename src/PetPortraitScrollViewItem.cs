/*
 * Shows one pet portrait in a recycled list, in the same pattern as the lord portraits.
 * SetDelegate wires the row lookup, the click handler and an async texture loader. SetData greys
 * out locked pets with an unlock hint parsed from UnlockWay, marks the pet that is the user's
 * leader pet, and requests the portrait texture. ResetData clears the icon and both markers.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class PetPortraitScrollViewItem : UIScrollViewItemBase
{
    public UITexture Icon;
    public GameObject Selected;
    public GameObject IntroLabelBG;
    public UILabel UnlockLabel;
    GetPetDataByIndex getPetDataByIndex;
    ClickPetIcon clickPetIcon;
    SetTextureAsyncDelegate setTextureAsyncDelegate;

    public void OnChildInit()
    {
    }

    public void SetDelegate(GetPetDataByIndex getPetDataByIndex, ClickPetIcon clickPetIcon, SetTextureAsyncDelegate setTextureAsyncDelegate)
    {
        this.getPetDataByIndex = getPetDataByIndex;
        this.clickPetIcon = clickPetIcon;
        this.setTextureAsyncDelegate = setTextureAsyncDelegate;
    }

    public void OnClick()
    {
        if (clickPetIcon != null)
        {
            clickPetIcon(index);
        }
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getPetDataByIndex == null)
        {
            Log.Error("getCurrentSelectedPet is null");
            return;
        }

        UIPetChange.PetData petData = getPetDataByIndex(index);
        if (petData.isLock)
        {
            Icon.effectType = UIBasicSprite.EffectType.Grayscale;
            IntroLabelBG.SetActive(true);
            // This uses the same parsing and localization keys as the lord portraits. The first
            // field selects the hint: type "1" reads fields 2 and 3, type "2" reads field 1, and
            // "-1" uses a fixed text.
            string[] infos = petData.model.UnlockWay.Split(';');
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
                        // Here level stays empty, and the hint is still written with it.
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

        // data may be null for a pet entry. In that case the null check skips the id comparison
        // and the marker is hidden.
        if (petData.data != null && petData.data.id == GameEntry.Data.User.getUserLeaderPet().id)
        {
            Selected.SetActive(true);
        }
        else
        {
            Selected.SetActive(false);
        }

        // The portrait is requested on every SetData, whether the pet is locked or not; SetTexture
        // applies it when the loader calls back.
        setTextureAsyncDelegate(petData.model.Portrait, SetTexture);
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        // Reset hides both markers and drops the texture, so the next row starts blank.
        Icon.mainTexture = null;
        Selected.SetActive(false);
        IntroLabelBG.SetActive(false);
    }

    void SetTexture(Texture texture)
    {
        Icon.mainTexture = texture;
    }

    public delegate void ClickPetIcon(int index);
    public delegate UIPetChange.PetData GetPetDataByIndex(int index);
    public delegate void SetTextureAsyncDelegate(string assetName, SetTextureDelegate func);
    public delegate void SetTextureDelegate(Texture texture);
}
