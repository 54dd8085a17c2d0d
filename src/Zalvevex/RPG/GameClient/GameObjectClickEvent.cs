/*
 * When it gets an OnClick message, fires the configured event with a SelectTargetEventArgs that
 * carries this object's name, whatever event id is set.
 */
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class GameObjectClickEvent : MonoBehaviour 
    {
        public EventId fireEvent = EventId.SelectTarget;
        void OnClick()
        {
            GameEntry.Event.Fire(fireEvent, new SelectTargetEventArgs(gameObject.name));
        }
    }
}
