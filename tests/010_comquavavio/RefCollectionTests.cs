using com.quavavio.starteam;
using Tests.VtsServer;
using Xunit;

namespace Tests.Quavavio
{
    /// <summary>The reference collections of the client's caches against the server replacement.</summary>
    public class RefCollectionTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public RefCollectionTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void LastQueryDeletedIsNoLongerFoundByID()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            com.quavavio.starteam.Type crType = server.typeForName("ChangeRequest");
            QueryNode node = new QueryNode(QueryNode.OP_AND);
            node.appendQueryPart(new QueryPart(crType.propertyForName("Status").getID(), QueryPart.REL_EQUAL, server.getPropertyEnums().CR_STATUS_OPEN));
            new QueryInfo(crType, true, "open CRs", node).update();
            // Refreshed so the new query is in the type's collection.
            crType.refreshFiltersAndQueries();
            // Single: the query saved above is the only one on this type.
            QueryInfo query = Assert.Single(crType.getQueries());
            Assert.True(crType.hasQueryForID(query.getID()));

            query.delete();
            // Refreshed again after delete; the ID lookup must miss even though the query object
            // still holds its ID.
            crType.refreshFiltersAndQueries();
            Assert.Empty(crType.getQueries());
            Assert.False(crType.hasQueryForID(query.getID()));
        }
    }
}
