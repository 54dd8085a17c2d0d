/*
 * One recycled row of a player list: the owner injects a data source and a click callback, SetData
 * reads the row for its index and fills level, name, avatar and country, and a click reports the
 * cached user id and name back to the owner.
 */
using UnityEngine;
using GameFramework;
using Zalvevex.RPG.GameClient;

public class UIHomeFriendItem : UIScrollViewItemBase
{
    public PlayerAvator m_Icon;
    public UILabel m_level;
    public UILabel m_NameObj;
    public CountryIcon Country;

    public delegate void HomeUserDelegate(string userId, string userName);

    private GetDataByIndex<HomeData.HomeTradingData> getDataByIndexDelegate;
    private string m_userId;
    private string m_userName;
    private HomeUserDelegate m_Delegate;

    public void SetDelegate(GetDataByIndex<HomeData.HomeTradingData> getDataByIndexDelegate, HomeUserDelegate clickDelegate)
    {
        this.getDataByIndexDelegate = getDataByIndexDelegate;
        m_Delegate = clickDelegate;
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();
        if (getDataByIndexDelegate == null)
        {
            // Without a data source the row is left unfilled and only an error is logged.
            Log.Error("getDataByIndexDelegate is null");
            return;
        }
        var data = getDataByIndexDelegate(index);
        m_level.text = data.Level.ToString();
        m_NameObj.text = data.name;
        m_Icon.SetAvator(data.modId, data.userId, false, true);
        // Id and name are cached so OnItemClick reports the player this row last showed.
        m_userId = data.userId;
        m_userName = data.name;
        Country.SetCountry(data.Country);
    }

    public void OnItemClick()
    {
        if (m_Delegate != null)
        {
            m_Delegate(m_userId, m_userName);
        }
    }

    public override void ResetData(int index)
    {
        base.ResetData(index);
        Hide();
    }

}
