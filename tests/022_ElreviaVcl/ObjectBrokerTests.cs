using Elrevia.Vcl;
using Xunit;

namespace Tests.Vcl
{
    public class ObjectBrokerTests
    {
        [Fact]
        public void BrokerSkipsFailedServersAndRefusesWhenNoneIsLeft()
        {
            TSimpleObjectBroker broker = new TSimpleObjectBroker(null);
            foreach (string name in new[] { "alpha", "beta" })
            {
                TServerItem item = (TServerItem)((TCollection)broker.Servers).Add();
                item.ComputerName = name;
                // The port is the name's length, so "alpha" gets 5 and "beta" gets 4, the value
                // checked below.
                item.Port = name.Length;
            }
            Assert.Equal("alpha", broker.GetComputerForProgID("App.Server"));
            Assert.Equal(4, broker.GetPortForComputer("beta"));

            // Marking "alpha" as failed makes the broker pass over it and answer with the next
            // server.
            broker.SetConnectStatus("alpha", false);
            Assert.Equal("beta", broker.GetComputerForProgID("App.Server"));

            broker.SetConnectStatus("beta", false);
            // With every server marked failed, there is nothing left to hand out, so the broker
            // throws instead of returning a name.
            Assert.Throws<EBrokerException>(() => broker.GetComputerForProgID("App.Server"));
        }
    }
}
