/*
 * Two handlers feed AllianceSearchData through separate Update overloads: one with a searched
 * alliance list, the other with received invite messages. Both fire the same AllianceListResponse
 * without a payload, so a listener cannot tell which list arrived and must read
 * AllianceSearchData.
 */
using System;
using ProtoBuf;
using UnityEngine;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class AllianceListHandler : BasePacketHandler
    {
        public AllianceListHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCAllianceList>(data);
            Debug.Log("-------------------AllianceListHandler---------------------- : " + t.list.Count);
            GameEntry.Data.AllianceSearchData.Update(t.list);
            GameEntry.Event.Fire(EventId.AllianceListResponse, new CommonEventArgs((int)EventId.AllianceListResponse));
        }
    }

    public class AllianceInviteMsgHandler : BasePacketHandler
    {
        public AllianceInviteMsgHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCInviteMsgs>(data);
            Debug.Log("-------------------AllianceInviteMsgHandler---------------------- : " + t.invitees.Count);
            // Invitees go into the same search-data store as the alliance list.
            GameEntry.Data.AllianceSearchData.Update(t.invitees);
            GameEntry.Event.Fire(EventId.AllianceListResponse, new CommonEventArgs((int)EventId.AllianceListResponse));
        }
    }
}
