/*
 * Shows one hero in the team-edit hero list. OnChildInit clones the HeroBagItem template as a
 * child at the given scale, and SetDelegate supplies the row lookup. SetData sets the hero id, the
 * recommendation flag and the in-battle mark. Recommend lets the owner set the flag directly,
 * outside SetData.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class TeamEditHeroScrollViewItem : UIScrollViewItemBase
{
    public HeroBagItem heroBagItem;
    GetDataByIndex<SelectHeroData> getDataByIndexDelegate;
    public void OnChildInit(float scale=0.8f)
    {
        GameObject obj = GameObject.Instantiate(heroBagItem.gameObject);
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        // The default of 0.8 matches the friend list; pass another value for a different size.
        obj.transform.localScale = new Vector3(scale, scale , scale );
        heroBagItem = obj.GetComponent<HeroBagItem>();
    }

    public void Recommend(bool recommended)
    {
        // This forwards to the child, so OnChildInit must have run first; before that, the field
        // still points at the template.
        heroBagItem.Recommend(recommended);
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
        heroBagItem.heroId = data.heroInfo.Id;
        // The flag is taken from row data on every SetData, so a value set through Recommend lasts
        // only until the item is redrawn.
        heroBagItem.Recommend(data.isRecommended);

        string heroId = data.heroInfo.Id;
        int heroPos = getHeroPos(heroId);
        // Selection maps only to InBattle or None.
        if (data.isSelected) 
        {
            heroBagItem.SetSelectType(HeroBagItem.SelectType.InBattle);
        }
        else
        {
            heroBagItem.SetSelectType(HeroBagItem.SelectType.None);
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        // Recycling hides the item.
        Hide();
    }

    //在哪个位置上，没有在Team1里返回 -1 。
    int getHeroPos(string heroId)
    {
        int pos = -1;
        int teamType = 1;
        if (!GameEntry.Data.User.HeroTeams.ContainsKey(teamType))
        {
            return pos;
        }

        var teamHeros = GameEntry.Data.User.HeroTeams[teamType].Heros;
        for (int i = 0; i < teamHeros.Count; ++i)
        {
            if (teamHeros[i].Id == heroId)
            {
                pos = teamHeros[i].Pos;
                break;
            }
        }

        return pos;
    }
}
