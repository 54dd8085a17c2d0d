using System.Collections.Generic;
using GameFramework.Event;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's tutorials: GameEntry.Tutorial. It keeps the ids of the tutorials the player
    /// has finished, as the server's tutorial info lists them (raised as TutorialInit), and passes
    /// the game's moments ("T_GashaponOpen"...) on to the tutorial screen as TutorialEventFired.
    /// </summary>
    public class TutorialComponent : GameFrameworkComponent
    {
        /// <summary>
        /// Finished tutorial ids, kept as the strings the server sends.
        /// </summary>
        private readonly List<string> m_FinishedTutorials = new List<string>();

        /// <summary>
        /// Set once the server's tutorial info has arrived; until then no tutorial counts as
        /// running, so nothing is blocked or held back for one.
        /// </summary>
        private bool m_Initialized = false;

        private void Start()
        {
            GameEntry.Event.Subscribe(EventId.TutorialInit, OnTutorialInit);
        }

        private void OnDestroy()
        {
            if (GameEntry.IsAvailable && GameEntry.Event != null && GameEntry.Event.Check(EventId.TutorialInit, OnTutorialInit))
            {
                GameEntry.Event.Unsubscribe(EventId.TutorialInit, OnTutorialInit);
            }
        }

        /// <summary>
        /// Whether the tutorial is running: the server's tutorial info has arrived, the tutorial
        /// has its row in the "tutorial" sheet and the player has not finished it.
        /// </summary>
        public bool InTutorialing(int tutorialId)
        {
            if (!m_Initialized)
            {
                return false;
            }

            if (GameEntry.Model.getModel<TutorialModel>("tutorial", tutorialId) == null)
            {
                return false;
            }

            return !m_FinishedTutorials.Contains(tutorialId.ToString());
        }

        /// <summary>
        /// Tells the tutorial screen that the game reached the named moment, for example
        /// "T_MainSceneOpen", so a step waiting for it goes on. Raised as TutorialEventFired with
        /// the name as its string data; without a running tutorial nothing listens to it.
        /// </summary>
        public void TutorialContinue(string eventName)
        {
            GameEntry.Event.Fire(this, new CommonEventArgs((int)EventId.TutorialEventFired, eventName));
        }

        /// <summary>
        /// Takes the finished tutorials from the server's tutorial info, replacing any earlier
        /// list.
        /// </summary>
        private void OnTutorialInit(object sender, GameEventArgs e)
        {
            TutorialInitEventArgs ne = (TutorialInitEventArgs)e;
            m_FinishedTutorials.Clear();
            if (ne.Tutorials != null)
            {
                m_FinishedTutorials.AddRange(ne.Tutorials);
            }

            m_Initialized = true;
        }
    }
}
