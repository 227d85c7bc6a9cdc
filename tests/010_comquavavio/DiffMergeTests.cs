using System.IO;
using com.quavavio.diff;
using Xunit;

namespace Tests.Quavavio
{
    public class DiffMergeTests
    {
        private static java.io.File Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, text);
            return new java.io.File(path);
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CompareTwoFilesAndWriteHtml()
        {
            string dir = NewDir();
            java.io.File source = Write(dir, "a.txt", "one\ntwo\nthree\nfour\n");
            java.io.File target = Write(dir, "b.txt", "one\n2\nthree\nfour\nfive\n");

            EditList edits = new StarTeamDiff().diff(new ParsedCharSequence(source), new ParsedCharSequence(target), new BasicCompare(25, null));
            Edit[] changes = edits.getChanges();
            Assert.Equal(2, changes.Length);
            Assert.Equal(new[] { Edit.REPLACE, 2, 2, 2, 2 }, new[] { changes[0].getAction(), changes[0].startSource(), changes[0].endSource(), changes[0].startTarget(), changes[0].endTarget() });
            Assert.Equal(new[] { Edit.INSERT, 4, 4, 5, 5 }, new[] { changes[1].getAction(), changes[1].startSource(), changes[1].endSource(), changes[1].startTarget(), changes[1].endTarget() });

            java.io.File output = new java.io.File(Path.Combine(dir, "diff.html"));
            HTMLDiffWriter.simpleDiff(source, target, output);
            string html = System.IO.File.ReadAllText(output.getPath());
            // A replaced line shows its old text with class ild followed by its new text with
            // class ila.
            Assert.Contains("<SPAN CLASS=\"ild\">two</SPAN><SPAN CLASS=\"ila\">2</SPAN>", html);
            Assert.Contains("<SPAN CLASS=\"add\">five</SPAN>", html);
        }

        [Fact]
        public void MergeThreeVersions()
        {
            string dir = NewDir();
            java.io.File mine = Write(dir, "mine.txt", "a\nB\nc\nd\ne\n");
            java.io.File common = Write(dir, "common.txt", "a\nb\nc\nd\ne\n");
            java.io.File yours = Write(dir, "yours.txt", "a\nb\nc\nd\nE\n");
            java.io.File output = new java.io.File(Path.Combine(dir, "merged.txt"));

            // Each side changes a different line, so the merge takes B from mine and E from yours
            // with no conflict.
            bool conflict = StarTeamMerge.mergeToFile(mine, common, yours, new BasicCompare(25, null), output, "mine", "common", "yours", false, false, "\n");
            Assert.False(conflict);
            Assert.Equal("a\nB\nc\nd\nE\n", System.IO.File.ReadAllText(output.getPath()));

            // Both sides change the same line: a conflict, written with both versions.
            java.io.File other = Write(dir, "other.txt", "a\nX\nc\nd\ne\n");
            conflict = StarTeamMerge.mergeToFile(mine, common, other, new BasicCompare(25, null), output, "mine", "common", "yours", false, false, "\n");
            string merged = System.IO.File.ReadAllText(output.getPath());
            Assert.True(conflict);
            // The markers carry the labels passed in, and the common text does not appear between
            // the two sides.
            Assert.Contains("<<<<<<< mine\nB\n=======\nX\n>>>>>>> yours", merged);
        }
    }
}
