namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Called by a hero list entry after it has shown its hero, to let the list owner change the
    /// card further.
    /// </summary>
    public delegate void setDataCallBack(HeroData heroInfo, HeroBagItem item);
}
