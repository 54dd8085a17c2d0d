/*
 * Checks that requests and replies travel end to end. A click on the main screen's Explore button
 * is answered by the local game service, whose reply raises AccelerationEnter. Replies injected
 * through TestGame update the player data and raise their events, while a reply on an unknown
 * route raises nothing.
 */
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void TheExploreButtonsRequestIsAnsweredByTheGameServerWhoseEventItsHandlerEnters()
        {
            using (new StartedGame())
            {
                int entered = 0;
                GameEntry.Event.Subscribe(EventId.AccelerationEnter, (s, e) => entered++);
                TestGame.Click("UI_Main/Explore");

                TestGame.RunUntil(() => entered == 1);
            }
        }

        [Fact]
        public void ReplyReachesItsHandlerWhichUpdatesDataAndFiresOnTheNextUpdate()
        {
            using (TestGame game = new TestGame())
            {
                int fired = 0;
                GameEntry.Event.Subscribe(EventId.UpdatePlayerData, (s, e) => fired++);
                // A reply on a route with no handler changes nothing and fires no event.
                game.Reply("no.such.route", new SCArActTimes());
                Assert.Equal(0, fired);

                game.SignIn(12);

                Assert.Equal("Aria", GameEntry.Data.User.Nick);
                Assert.Equal(12, GameEntry.Data.User.UserLevel);
                // Exactly one UpdatePlayerData event arrives from the sign-in reply.
                Assert.Equal(1, fired);
            }
        }
    }
}
