/*
 * Event arguments for EventId.TutorialInit, carrying a list of tutorial strings given at
 * construction.
 */
using System.Collections.Generic;
using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    public class TutorialInitEventArgs : GameEventArgs
    {
        public TutorialInitEventArgs(List<string> tutorials)
        {
            // Keeps the caller's list itself, so handlers see later changes to it.
            Tutorials = tutorials;
        }

        public override int Id
        {
            get
            {
                return (int) EventId.TutorialInit;
            }
        }

        public List<string> Tutorials { get; set; }
    }
}
