using System.Collections.Generic;
using System.IO;
using Tests.VtsServer;
using Xunit;

namespace Tests.StarTeam
{
    /// <summary>The .NET facade over the client core, against the server replacement.</summary>
    public class FacadeTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public FacadeTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void LogOnAndListProjectsViewsAndFolders()
        {
            // A wrong password raises LogonException; this server object is not connected first.
            Assert.Throws<Elrevia.StarTeam.LogonException>(() => new Elrevia.StarTeam.Server("127.0.0.1", port).LogOn("Administrator", "wrong"));

            Elrevia.StarTeam.Server server = new Elrevia.StarTeam.Server("127.0.0.1", port);
            server.Connect();
            server.LogOn("Administrator", "Administrator");
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // A fresh random working folder each run; the name "Facade" is what the listing below
            // filters on.
            Elrevia.StarTeam.Project project = new Elrevia.StarTeam.Project(server, "Facade", dir);
            project.Update();
            Elrevia.StarTeam.Folder root = project.DefaultView.RootFolder;
            new Elrevia.StarTeam.Folder(root, "src", "src").Update();
            root.Refresh();

            List<string> folders = new List<string>();
            foreach (Elrevia.StarTeam.Project p in server.Projects)
                if (p.Name == "Facade")
                    foreach (Elrevia.StarTeam.View v in p.Views)
                        foreach (Elrevia.StarTeam.Folder f in v.RootFolder.SubFolders)
                            folders.Add(f.Name);
            // Exactly one entry means one view with one subfolder, the one added above.
            Assert.Equal(new[] { "src" }, folders.ToArray());
        }
    }
}
