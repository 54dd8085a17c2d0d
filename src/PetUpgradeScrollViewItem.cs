/*
 * Shows one equipment entry in a recycled pet-upgrade list. OnInit clones the EquipItem template
 * as a child. SetDelegate supplies the row lookup, a provider of the selected id list and a click
 * handler. SetData draws the row and marks it when its id is in that list, and clicks are reported
 * with this item's index.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class PetUpgradeScrollViewItem : UIScrollViewItemBase
{
    public EquipItem EquipItem;

    public int UIType = 1008;

    GetDataByIndex<EquipData> getDataByIndexDelegate;
    GetSelectedListDelegate getSelectedListDelegate;

    System.Action<int, EquipItem> equipItemClick;

    public override void OnInit()
    {
        base.OnInit();
        var obj = GameObject.Instantiate(EquipItem.gameObject);
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        // From here on the field refers to the clone, not the template.
        EquipItem = obj.GetComponent<EquipItem>();
    }

    public void SetDelegate(GetDataByIndex<EquipData> getDataByIndexDelegate, GetSelectedListDelegate getSelectedListDelegate, System.Action<int, EquipItem> equipItemClick)
    {
        this.getDataByIndexDelegate = getDataByIndexDelegate;
        this.getSelectedListDelegate = getSelectedListDelegate;
        this.equipItemClick = equipItemClick;
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getDataByIndexDelegate == null)
        {
            Log.Error("EquipBagScrollViewItem Error");
            return;
        }

        EquipData data = getDataByIndexDelegate(index);
        EquipItem.name = index.ToString();
        EquipItem.UpdateItem(UIType, data, true, OnEquipItemClick, false);

        // Membership here is by equipment Id rather than row index, so a selection follows the
        // item if rows are reordered. The list is fetched again on every call.
        if (getSelectedListDelegate().IndexOf(data.Id) != -1)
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
        if (equipItemClick != null)
        {
            equipItemClick(index, equipItem);
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        // Recycling hides the item.
        Hide();
    }

    public delegate System.Collections.Generic.List<string> GetSelectedListDelegate();
}
