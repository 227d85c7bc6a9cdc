using com.elrevia.starteam.cacheagent;
using com.elrevia.starteam.gui.util;
using Xunit;

namespace Tests.StarTeamGui
{
    /// <summary>012's helpers: the check-out line-ending stream, the editor command line and the layout helper.</summary>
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

        [Fact]
        public void LayoutHelperPlacesTheChildByTheGivenRules()
        {
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button b = new System.Windows.Forms.Button { Name = "b" };
            panel.Controls.Add(b);
            com.elrevia.starteam.gui.FormLayoutEngine.layoutControl(panel, "b.left=form.left+20,b.top=form.top+30");
            Assert.Equal(new System.Drawing.Point(20, 30), b.Location);
        }

        [Fact]
        public void CustomLayoutReadsTheFormsCaption()
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><propertyDialog version=\"1.0\" item-type=\"Task\">"
                + "<form name=\"f\" width=\"200\" height=\"100\" caption=\"Task form\" sizable=\"Yes\"/></propertyDialog>");
            com.elrevia.starteam.gui.model.customlayout.ElementInfo form = new com.elrevia.starteam.gui.model.customlayout.DialogRuntimeInfo(new java.io.File(path)).getLayoutInfo();
            Assert.Equal("Task form", form.getAttribute(com.elrevia.starteam.gui.model.customlayout.ElementInfo.ElementAttribute.CAPTION));
            Assert.Equal("yes", form.getAttribute(com.elrevia.starteam.gui.model.customlayout.ElementInfo.ElementAttribute.SIZABLE));
        }

        [Fact]
        public void SubstituteReplacesEachPatternOnce()
        {
            string result = null;
            // A file path that itself holds the pattern, as FileUtils.edit passes it.
            System.Threading.Tasks.Task run = System.Threading.Tasks.Task.Run(() => result = CommandLineUtils.substitute("-f=$file,$file", "$file", "/home/$file/a.txt"));
            Assert.True(run.Wait(10000));
            Assert.Equal("-f=/home/$file/a.txt,/home/$file/a.txt", result);
            Assert.Equal("a.txt:b", CommandLineUtils.substitute("a.txt:$", "$", "b"));
        }
    }
}
