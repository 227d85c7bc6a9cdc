using System.IO;
using System.Web;
using Eco.Handles;
using Eco.Web;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    public class StrategyHandlerTests
    {
        [Fact]
        public void ASpaceIsHandedOutAndBackWithoutSessionState()
        {
            // A request of an application with session state turned off.
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(new StringWriter()));
            // Pooling is off (the application keeps the setting it read from the configuration).
            HttpContext.Current.Application["Elrevia.Eco.PoolingEnabled"] = false;
            try
            {
                EcoSpaceStrategyHandler handler = new EcoSpaceStrategyHandler(EcoSpaceStrategyHandler.SessionStateMode.Never, typeof(DemoSpace));
                EcoSpace space = handler.GetEcoSpace();
                Assert.True(space.Active);
                handler.ReturnEcoSpace(space);
                Assert.False(space.Active);
            }
            finally
            {
                HttpContext.Current.Application.Remove("Elrevia.Eco.PoolingEnabled");
                HttpContext.Current = null;
            }
        }
    }
}
