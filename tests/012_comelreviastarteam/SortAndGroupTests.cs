using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui;
using com.quavavio.starteam;
using Tests.VtsServer;
using Xunit;

namespace Tests.StarTeamGui
{
    /// <summary>012's sort and group chooser against the server replacement.</summary>
    public class SortAndGroupTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public SortAndGroupTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void AdvancedFieldsKeepTheLevelsOrder()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            com.quavavio.starteam.Type type = server.typeForName("File");
            Property[] plain = Array.FindAll(type.getProperties(), p => !p.isAdvanced());

            // As SortAndGroupOp opens it: from the filter's type and its sort info.
            SortAndGroupComponent component = new SortAndGroupComponent();
            component.initFromType(type);
            component.setSelectedInfo(new[] { new GroupSortInfo(false, plain[0].getID(), true), new GroupSortInfo(false, plain[1].getID(), false) });
            ((CheckBox)component.Controls["m_advanced"]).Checked = true;

            GroupSortInfo[] info = component.getSelectedInfo();
            Assert.Equal(2, info.Length);
            Assert.Equal(plain[1].getID(), info[1].getPropertyID());
            Assert.False(info[1].isAscending());
        }
    }
}
