using System.IO;
using Elrevia.StarTeam.Util;
using Xunit;

namespace Tests.StarTeam
{
    /// <summary>The facade's line processors, whose results come back as .NET text readers.</summary>
    public class LineProcessorTests
    {
        [Fact]
        public void ProcessedLineReadsBackLineByLine()
        {
            EOLReader eol = new EOLReader(new LineReader(new StringReader("a\r\n")), "\n");
            TextReader result = eol.ProcessLine("a", LineReader.EOL_CRLF);
            Assert.Equal("a", result.ReadLine());
            Assert.Null(result.ReadLine());
        }
    }
}
