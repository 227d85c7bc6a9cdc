using System.IO;
using NativeFileAccess = com.quavavio.util.NativeFileAccess;
using Xunit;

namespace Tests.Quavavio
{
    public class NativeFileAccessTests
    {
        [Fact]
        public void FileTimesAreJavaMilliseconds()
        {
            string path = Path.GetTempFileName();
            System.IO.File.SetLastWriteTimeUtc(path, new System.DateTime(2009, 5, 4, 3, 2, 1, System.DateTimeKind.Utc));
            NativeFileAccess access = new NativeFileAccess();
            // Milliseconds since the Unix epoch in UTC, as Java counts them; setLastModified takes
            // the same unit.
            Assert.Equal(1241406121000L, access.getLastModified(path));

            access.setLastModified(path, 1300000000000L);
            Assert.Equal(new System.DateTime(2011, 3, 13, 7, 6, 40, System.DateTimeKind.Utc), System.IO.File.GetLastWriteTimeUtc(path));
        }
    }
}
