/*
 * Represents one opponent slot in the arena list. SetData copies an ArenaDataItem into the labels,
 * avatar, country icon and win/lose markers and keeps the item in ArenaData, which ArenaForm reads
 * on click. OnItemClicked forwards the slot through ArenaForm.OnItemClick unless the stored
 * opponent is already beaten.
 */
using Zalvevex.RPG.GameClient;

using UnityEngine;

public class ArenaItem : MonoBehaviour
{
    [SerializeField]
    protected UILabel PlayerName;
    [SerializeField]
    protected UILabel Level;
    [SerializeField]
    protected GameObject[] GainObjs;
    [SerializeField]
    protected GameObject WinObj;
    [SerializeField]
    protected GameObject FailObj;
    [SerializeField]
    protected UIButton Btn;
    [SerializeField]
    protected UISprite BtnSprite;
    [SerializeField]
    protected PlayerAvator Avator;
    [SerializeField]
    protected CountryIcon Country;
    [SerializeField]
    protected GameObject Cover;

    public ArenaDataItem ArenaData
    {
        get;
        private set;
    }

    public void OnItemClicked()
    {
        // A beaten opponent cannot be challenged again. SetData also disables the button in that
        // case, so this check guards clicks that still get through.
        if (ArenaData != null && ArenaData.Win)
            return;

        Debug.Log("[ArenaDataItem] > OnItemClicked");
        UIUtils.SafePostEvent<ArenaItem>(ArenaForm.OnItemClick, this);
    }

    public void SetData(ArenaDataItem data)
    {
        PlayerName.text = data.Name;
        Country.SetCountry(data.Country);
        for (int i = 0; i < GainObjs.Length; i++)
        {
            // Shows the first ExtrMedal gain objects. For example, an ExtrMedal of 2 with 3
            // objects shows the first two, and 0 hides all.
            GainObjs[i].SetActive(i < data.ExtrMedal);
        }
        Level.text = data.Level.ToString();
        ArenaData = data;
        WinObj.SetActive(data.Win);
        FailObj.SetActive(data.Lose);
        Avator.SetAvator(data.ModId, data.Id, false, false);

        // The button state is reset for every assignment, so a reused slot that held a beaten
        // opponent becomes clickable again.
        if (data.Win)
        {
            Btn.SetState(UIButtonColor.State.Disabled, true);
            Btn.enabled = false;
        }
        else
        {
            Btn.SetState(UIButtonColor.State.Normal, true);
            Btn.enabled = true;
        }
    }
}
