using Tests.VtsServer;
using Xunit;

namespace Tests.StarTeam
{
    /// <summary>The facade's .NET events over the client core's listeners, against the server replacement.</summary>
    public class EventSourceTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public EventSourceTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void FirstSubscriptionOfTwoHandlersHearsTheCommands()
        {
            int first = 0, second = 0;
            // Two handlers in one multicast delegate; subscribing it once must reach both.
            Elrevia.StarTeam.ServerCommandEventSource.Handler both = (s, e) => first++;
            both += (s, e) => second++;
            Elrevia.StarTeam.ServerCommandEventSource source = Elrevia.StarTeam.NetMonitor.NewServerCommandEventSource();
            source.OnEnd += both;
            try
            {
                Elrevia.StarTeam.Server server = new Elrevia.StarTeam.Server("127.0.0.1", port);
                server.Connect();
                server.LogOn("Administrator", "Administrator");
            }
            finally
            {
                // Unsubscribed in finally so the listener never outlives the test, even when
                // connecting or logging on throws.
                source.OnEnd -= both;
            }
            Assert.True(first > 0);
            // Equal counts show every command reached both handlers, not only the first.
            Assert.Equal(first, second);
        }
    }
}
