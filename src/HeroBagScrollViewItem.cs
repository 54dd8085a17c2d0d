/*
 * Displays one hero in a recycled hero-bag list. OnChildInit clones the HeroBagItem template under
 * this item and records the form type. SetDelegate supplies the row lookup, the current-selection
 * query and an optional callback that runs after drawing. SetData then resolves the row and sets
 * the hero's selection mark.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class HeroBagScrollViewItem : UIScrollViewItemBase
{
    public HeroBagItem heroBagItem;
    GetDataByIndex<SelectHeroData> getDataByIndexDelegate;
    GetCurrentSelectedHeroId getCurrentSelectedHeroId;
    setDataCallBack setDataCallBackFun;
    [SerializeField]
    int uiFormtype = 1008;

    public void OnChildInit(int uiforType = 1008)
    {
        GameObject obj = GameObject.Instantiate(heroBagItem.gameObject);
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        heroBagItem = obj.GetComponent<HeroBagItem>();
        // The stored form type is copied onto the child in every SetData, so it must be set before
        // rows are drawn.
        uiFormtype = uiforType;
    }

    public void SetDelegate(GetDataByIndex<SelectHeroData> getDataByIndexDelegate, GetCurrentSelectedHeroId getCurrentSelectedHeroId, setDataCallBack setDataCallBackDelegate = null)
    {
        this.getDataByIndexDelegate = getDataByIndexDelegate;
        this.getCurrentSelectedHeroId = getCurrentSelectedHeroId;
        this.setDataCallBackFun = setDataCallBackDelegate;
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getDataByIndexDelegate == null || getCurrentSelectedHeroId == null)
        {
            Log.Error("getDataByIndexDelegate or getCurrentSelectedHeroId is null");
            return;
        }

        SelectHeroData data = getDataByIndexDelegate(index);
        heroBagItem.name = index.ToString();
        heroBagItem.uiFormType = uiFormtype;
        heroBagItem.heroId = data.heroInfo.Id;

        string currentSelectId = getCurrentSelectedHeroId();

        // The two checks run in order, so isSelected wins. A hero that is both current and
        // selected ends as Correct, a hero that is only current gets Circle, and any other hero
        // gets None.
        if (data.heroInfo.Id == currentSelectId)
        {
            heroBagItem.SetSelectType(HeroBagItem.SelectType.Circle);
        }
        else
        {
            heroBagItem.SetSelectType(HeroBagItem.SelectType.None);
        }

        if (data.isSelected)
        {
            heroBagItem.SetSelectType(HeroBagItem.SelectType.Correct);
        }

        // This runs last, so the caller can adjust the child after the default marks are applied.
        if (setDataCallBackFun != null)
        {
            setDataCallBackFun(data.heroInfo, this.heroBagItem);
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        Hide();
    }

    public delegate string GetCurrentSelectedHeroId();
}
