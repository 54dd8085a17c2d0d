using System;
using UnityEngine;
using Zalvevex.RPG.GameClient;

/// <summary>
/// One avatar in the avatar picker (ChooseHeroIcon): its image, greyed while it is locked.
/// </summary>
public class AvatorItem : MonoBehaviour
{
    /// <summary>
    /// Raised with the unlocked avatar that the player touched.
    /// </summary>
    public static event Action<AvatorItem> OnItemClick;

    [SerializeField]
    private IconSpriteBase m_Icon;

    private bool m_Locked;

    public HeadShowModel Model { get; private set; }

    /// <summary>
    /// Shows the avatar's image from the dynamic atlas of the form uiFormId.
    /// </summary>
    public void SetIcon(HeadShowModel model, bool locked, int uiFormId)
    {
        Model = model;
        m_Locked = locked;
        m_Icon.setIconSpriteWithIconName(model.Image, uiFormId);
        m_Icon.effectType = locked ? UIBasicSprite.EffectType.Grayscale : UIBasicSprite.EffectType.None;
    }

    /// <summary>
    /// A locked avatar can't be chosen: it shows how to unlock it instead.
    /// </summary>
    public void OnClick()
    {
        if (m_Locked)
        {
            UIManager.OpenShowTips(GameEntry.Localization.GetString(Model.Tips));
        }
        else if (OnItemClick != null)
        {
            OnItemClick(this);
        }
    }
}
