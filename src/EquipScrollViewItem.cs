/*
 * Shows one equipment slot in a recycled scroll list. OnInit clones the EquipItem template under
 * this item, and SetDelegate supplies the data lookup and the click handler. SetData then pulls
 * the row by index, draws it and toggles its selection mark. Clicks on the inner item are passed
 * on with this item's index.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class EquipScrollViewItem : UIScrollViewItemBase
{
    public EquipItem EquipItem;

    public int UIType = 1008;

    private System.Action<int, EquipItem> EquipItemAction;

    private GetDataByIndex<EquipUpgradeScroll> getDataByIndexDelegate;

    public override void OnInit()
    {
        base.OnInit();
        // The serialized field starts as a template; after cloning it is pointed at the copy, so
        // later calls reach the child instance and not the template.
        GameObject obj = GameObject.Instantiate(EquipItem.gameObject);
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        EquipItem = obj.GetComponent<EquipItem>();
    }

    public void SetDelegate(GetDataByIndex<EquipUpgradeScroll> getDataByIndexDelegate, System.Action<int, EquipItem> EquipItemAction)
    {
        this.getDataByIndexDelegate = getDataByIndexDelegate;
        this.EquipItemAction = EquipItemAction;
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        // SetDelegate must run before the first SetData, or the row is left undrawn.
        if (getDataByIndexDelegate == null)
        {
            Log.Error("EquipScrollViewItem Error");
            return;
        }

        EquipUpgradeScroll upgradeData = getDataByIndexDelegate(index);
        EquipItem.name = index.ToString();
        EquipItem.UpdateItem(UIType, upgradeData.EquipData, true, OnEquipItemClick, false);

        // Selection is by list position: the mark shows when SelectList holds this index.
        if (upgradeData.SelectList.Contains(index))
        {
            EquipItem.SelectObj.SetActive(true);
        }
        else
        {
            EquipItem.SelectObj.SetActive(false);
        }
    }

    private void OnEquipItemClick(EquipItem equipItem)
    {
        if (EquipItemAction != null)
        {
            EquipItemAction(index, equipItem);
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        Hide();
    }
}
