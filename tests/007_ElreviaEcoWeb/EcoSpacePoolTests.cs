using Eco.Web;
using Tests.Eco.Demo;
using Xunit;

namespace Tests.Eco
{
    public class EcoSpacePoolTests
    {
        [Fact]
        public void PoolHandsBackTheLastReturnedSpaceAndKeepsAtMostItsSize()
        {
            // Size 2: the first two returned spaces are kept and the third, refused, is
            // deactivated.
            EcoSpacePool pool = new EcoSpacePool(2, 60);
            Assert.Null(pool.GetEcoSpace(typeof(DemoSpace)));
            DemoSpace[] spaces = { new DemoSpace(), new DemoSpace(), new DemoSpace() };
            foreach (DemoSpace space in spaces)
            {
                space.Active = true;
                pool.ReturnEcoSpace(space);
            }
            Assert.False(spaces[2].Active); // the pool was full
            // The pool hands back the most recently kept space, spaces[1], first.
            Assert.Same(spaces[1], pool.GetEcoSpace(typeof(DemoSpace)));
            pool.RemoveAndDeactiveateAll();
            Assert.False(spaces[0].Active);
        }
    }
}
