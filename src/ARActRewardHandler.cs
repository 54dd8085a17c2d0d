/*
 * Handles the AR activity reward reply. It fires PlayBuyItemResponse with no payload before
 * deserializing, then shows the reward items only when result is 1.
 */
using ProtoBuf;
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class ARActRewardHandler : BasePacketHandler
{
    public ARActRewardHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        GameEntry.Event.Fire(EventId.PlayBuyItemResponse, new CommonEventArgs((int)EventId.PlayBuyItemResponse, null));
        var t =  Deserialize<SCArActReward>(data);
        if(t.result == 1)
        {
            UIManager.OpenItemReward(t.reward);
        }
        else
        {
            Debug.LogError("data error");
        }
    }
}
