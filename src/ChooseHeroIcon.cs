/*
 * Lists the selectable avatar icons and sends the chosen one to the server. Opening the form sends
 * a list request, subscribes to the list event and hooks the static item-click event. The event
 * handler builds the grid from cached avatar data, not from the event arguments, reusing pooled
 * slots. OK sends the last clicked item's id and closes. Closing removes both subscriptions, so
 * the static click event stops calling into a closed form.
 */
using System;
using System.Collections.Generic;
using Zalvevex.RPG.GameClient;
using UnityEngine;

public class ChooseHeroIcon : Zalvevex.RPG.GameClient.NGUIForm
{
    [SerializeField]
    protected UIGrid ItemsRoot;
    [SerializeField]
    protected GameObject HeroHeadPrefab;

    [SerializeField]
    protected UIScrollView Scroll;
    /// <summary>
    /// Pooled icon slots, reused across list responses; grows to the largest list seen and never
    /// shrinks, and the slots a shorter list leaves over are hidden.
    /// </summary>
    readonly List<AvatorItem> _avators = new List<AvatorItem>();
    protected internal override void OnOpen(object userData)
    {
        base.OnOpen(userData);
        var req = new Zalvevex.RPG.GameClient.CSModList();
        Zalvevex.RPG.GameClient.GameEntry.Network.Send("player.mod.list", req);
        Zalvevex.RPG.GameClient.GameEntry.Event.Subscribe(Zalvevex.RPG.GameClient.EventId.AvatorList, OnResponseAvatorList);
        AvatorItem.OnItemClick += OnItemClick;
    }

    AvatorItem _selected = null;
    private void OnItemClick(AvatorItem obj)
    {
        // Only the latest click is kept; OnOK sends whichever item this holds.
        _selected = obj;
    }

    private void OnResponseAvatorList(object sender, GameFramework.Event.GameEventArgs e)
    {
        // Entries without a Model are dropped, since the sort, SetIcon and OnOK all read the
        // model.
        var avators = Zalvevex.RPG.GameClient.GameEntry.Data.AvatorData.Avators.FindAll(item => item.Model != null);
        // Sorts by descending Order: Orders 1, 5, 3 are shown as 5, 3, 1.
        avators.Sort((a, b) => { return b.Model.Order - a.Model.Order; });
        var count = 0;
        for (int i = 0; i < avators.Count; i++)
        {
            var avator = avators[i];
            AvatorItem item = null;
            // Reuse an existing slot before creating a new one; slots past the current count are
            // hidden below.
            if (count < _avators.Count)
            {
                item = _avators[count];
                item.gameObject.SetActive(true);
            }
            else
            {
                var newItem = NGUITools.AddChild(ItemsRoot.gameObject, HeroHeadPrefab);
                var comp = newItem.GetComponent<AvatorItem>();
                _avators.Add(comp);
                item = comp;
            }
            count++;
            // The same 1059 value is passed to makeAtlas once every icon is set.
            item.SetIcon(avator.Model, avator.Locked, 1059);
        }
        // Hides the slots left over from a longer earlier list: with 8 slots and 5 avatars, slots
        // 5 to 7 are hidden.
        for (int i = count; i < _avators.Count; i++)
        {
            _avators[i].gameObject.SetActive(false);
        }
        // Repositions after the slots are shown or hidden so the hidden ones leave no gaps, then
        // scrolls back to the start.
        ItemsRoot.Reposition();
        Scroll.ResetPosition();
        Zalvevex.RPG.GameClient.GameEntry.UI.makeAtlas(1059);
    }

    public void OnOK()
    {
        // If nothing was clicked, OK just closes without sending a request.
        if (_selected != null)
        {
            var req = new Zalvevex.RPG.GameClient.CSAlterMod();
            req.modId = _selected.Model.getID();
            Zalvevex.RPG.GameClient.GameEntry.Network.Send("player.alter.mod", req);
        }
        CloseForm();
    }
    protected internal override void OnClose(object userData)
    {
        base.OnClose(userData);
        Zalvevex.RPG.GameClient.GameEntry.Event.Unsubscribe(Zalvevex.RPG.GameClient.EventId.AvatorList, OnResponseAvatorList);
        AvatorItem.OnItemClick -= OnItemClick;
    }
}
