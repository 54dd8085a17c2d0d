using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void SendWritesOneFrameWithRouteAndBody()
        {
            using (TestGame game = new TestGame())
            {
                GameEntry.Network.Send("aract.event", new SCArActTimes { times = 7 });

                Assert.Equal(7, game.Request<SCArActTimes>("aract.event").times);
            }
        }

        [Fact]
        public void ReplyReachesItsHandlerWhichUpdatesDataAndFiresOnTheNextUpdate()
        {
            using (TestGame game = new TestGame())
            {
                int fired = 0;
                GameEntry.Event.Subscribe(EventId.UpdatePlayerData, (s, e) => fired++);
                game.Reply("no.such.route", new SCArActTimes());
                Assert.Equal(0, fired);

                game.SignIn(12);

                Assert.Equal("Aria", GameEntry.Data.User.Nick);
                Assert.Equal(12, GameEntry.Data.User.UserLevel);
                Assert.Equal(1, fired);
            }
        }
    }
}
