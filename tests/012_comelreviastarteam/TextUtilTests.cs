using com.elrevia.starteam.cacheagent;
using Xunit;

namespace Tests.StarTeamGui
{
    /// <summary>012's text helpers: the check-out line-ending stream and the editor command line.</summary>
    public class TextUtilTests
    {
        [Fact]
        public void EolStreamKeepsEachCarriageReturnAsALineEnd()
        {
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            EOLOutputStream eol = new EOLOutputStream(bytes, "\r\n");
            foreach (char c in "a\r\rb")
                eol.write(c);
            eol.close();
            Assert.Equal("a\r\n\r\nb", bytes.ToString());
        }

    }
}
