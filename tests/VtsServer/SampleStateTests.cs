using System.IO;
using System.Linq;
using com.quavavio.starteam;
using Xunit;
using File = com.quavavio.starteam.File;

namespace Tests.VtsServer
{
    /// <summary>The server replacement on a copy of its sample state, as the README starts it.</summary>
    public sealed class SampleServerFixture : VtsServerFixture
    {
        public SampleServerFixture() : base(" --data \"" + CopyOfSample() + "\"") { }

        private static string CopyOfSample()
        {
            string dir = Path.Combine(Path.GetTempPath(), "VtsSample" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            System.IO.File.Copy(Path.Combine(Root(), "stubs", "VtsServer", "sample", "vtsserver.state"), Path.Combine(dir, "vtsserver.state"));
            return dir;
        }
    }

    public class SampleStateTests : IClassFixture<SampleServerFixture>
    {
        private readonly int port;

        public SampleStateTests(SampleServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void TheReadmeUrlOpensTheSampleFolder()
        {
            Folder src = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/Demo/Demo/src");
            Assert.Equal(new[] { "notes.txt", "readme.txt", "todo.txt" }, src.getItems("File").Select(i => ((File)i).getName()).OrderBy(n => n));
            foreach (string type in new[] { "ChangeRequest", "Task", "Topic" })
                Assert.Single(src.getItems(type));
            Assert.Equal("Release 1", Assert.Single(src.getView().getLabels()).getName());
            Assert.Contains(src.getServer().typeForName("File").getQueries(), q => q.getName() == "Name is notes.txt");
        }
    }
}
