using System.IO;
using com.quavavio.diff;
using Xunit;

namespace Tests.Quavavio
{
    public class DiffHtmlTests
    {
        [Fact]
        public void SecondTabReachesTheNextTabStop()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt"), html = Path.Combine(dir, "diff.html");
            // The files differ only in their first line; the tabbed second line must still appear
            // expanded in the HTML.
            System.IO.File.WriteAllText(a, "one\n\ta\tb\n");
            System.IO.File.WriteAllText(b, "two\n\ta\tb\n");

            HTMLDiffWriter.simpleDiff(new java.io.File(a), new java.io.File(b), new java.io.File(html));
            // Four spaces for the first tab, "a" at column 4, three spaces up to column 8.
            Assert.Contains("|    a   b\r\n", System.IO.File.ReadAllText(html));
        }
    }
}
