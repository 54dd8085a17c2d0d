/*
 * Handles the reply to an AR activity event request. On result 1 it looks up the event's
 * configured model by eventId and fires a client event chosen by the model's Type, passing the
 * whole response as payload.
 */
using System;
using ProtoBuf;
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class ARActEventHandler : BasePacketHandler
{
    public ARActEventHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCArActEvent>(data);
        if(t.result == 1)//正常响应
        {
            var m = GameEntry.Model.getModel<AREventModel>("arevent", t.eventId);
            // Types 2 and 3 both fire AccelerationEnter. Any other type only logs an error and
            // fires nothing.
            switch (m.Type)
            {
                case 1:
                    GameEntry.Event.Fire(EventId.FaceDetectEnter, new CommonEventArgs((int)EventId.FaceDetectEnter, t));
                    break;
                case 2:
                    GameEntry.Event.Fire(EventId.AccelerationEnter, new CommonEventArgs((int)EventId.AccelerationEnter, t));
                    break;
                case 3:
                    GameEntry.Event.Fire(EventId.AccelerationEnter, new CommonEventArgs((int)EventId.AccelerationEnter, t));
                    break;
                default:
                    Debug.LogError("you should case " + m.Type);
                    break;
            }
        }
        else
        {
            // Any result other than 1 only logs; no event fires.
            Debug.LogError("times not enough");
        }
    }   
}
