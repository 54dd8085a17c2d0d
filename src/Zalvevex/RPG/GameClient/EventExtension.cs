/*
 * Lets callers check, subscribe and unsubscribe handlers on the framework's EventComponent using
 * the game's own EventId, by casting it to the framework's EventId and forwarding the call.
 */
using System;
using GameFramework.Event;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public static class EventExtension
    {
        public static bool Check(this EventComponent eventComponent, EventId eventId, EventHandler<GameEventArgs> handler)
        {
            // The cast keeps the numeric value, so both enums must use the same number for each
            // event.
            return eventComponent.Check((UnityGameFramework.Runtime.EventId) eventId, handler);
        }

        public static void Subscribe(this EventComponent eventComponent, EventId eventId, EventHandler<GameEventArgs> handler)
        {
            eventComponent.Subscribe((UnityGameFramework.Runtime.EventId) eventId, handler);
        }

        public static void Unsubscribe(this EventComponent eventComponent, EventId eventId, EventHandler<GameEventArgs> handler)
        {
            eventComponent.Unsubscribe((UnityGameFramework.Runtime.EventId) eventId, handler);
        }
    }
}
