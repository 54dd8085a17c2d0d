/*
 * Shows one hero slot in a team-edit friend list. OnChildInit clones the HeroBagItem template as a
 * child at 0.8 scale, and SetDelegate supplies the row lookup. SetData either blanks the slot or
 * draws the hero with an in-battle mark.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class TeamEditFriendScrollViewItem : UIScrollViewItemBase
{
    public HeroBagItem heroBagItem;
    GetDataByIndex<SelectHeroData> getDataByIndexDelegate;
    public void OnChildInit()
    {
        GameObject obj = GameObject.Instantiate(heroBagItem.gameObject);
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        // The scale is fixed here; the team-edit hero list takes it as a parameter instead.
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        heroBagItem = obj.GetComponent<HeroBagItem>();
    }

    public void SetDelegate(GetDataByIndex<SelectHeroData> getDataByIndexDelegate)
    {
        this.getDataByIndexDelegate = getDataByIndexDelegate;
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getDataByIndexDelegate == null)
        {
            Log.Error("getDataByIndexDelegate is null");
            return;
        }


        SelectHeroData data = getDataByIndexDelegate(index);
        heroBagItem.name = index.ToString();
        heroBagItem.uiFormType = 1003;

        // An entry that is not effective is shown as an empty slot with heroId "0" and no mark,
        // and its heroInfo is never read.
        if (!data.isEffective)
        {
            heroBagItem.heroId = "0";
            heroBagItem.SetBlankItem();
            heroBagItem.SetSelectType(HeroBagItem.SelectType.None);
        }
        else
        {
            heroBagItem.UpdateItem(data.heroInfo);
            heroBagItem.heroId = data.heroInfo.Id;
            // Selected heroes get the InBattle mark here, not the Correct mark the hero bag uses.
            if (data.isSelected)
            {
                heroBagItem.SetSelectType(HeroBagItem.SelectType.InBattle);
            }
            else
            {
                heroBagItem.SetSelectType(HeroBagItem.SelectType.None);
            }
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        Hide();
    }
}
