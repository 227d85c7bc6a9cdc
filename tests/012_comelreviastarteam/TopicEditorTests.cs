using System;
using System.IO;
using System.Windows.Forms;
using com.elrevia.starteam.gui;
using com.quavavio.starteam;
using Tests.VtsServer;
using Xunit;

namespace Tests.StarTeamGui
{
    /// <summary>The item editor's topic form (012's custom controls) on a topic of the server replacement.</summary>
    public class TopicEditorTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public TopicEditorTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        [Fact]
        public void TitleEditedAndLeftIsSaved()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            Project project = new Project(server, "Topics", Path.GetTempPath());
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            Topic topic = new Topic(root);
            topic.setTitle("first title");
            topic.update();
            root.refreshItems("Topic", null, 0);

            // What the form's event handlers throw, instead of the runtime's error dialog.
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown = thrown ?? e.Exception;
            Application.ThreadException += handler;
            try
            {
                using (Form form = new Form())
                {
                    ItemEditorImpl editor = new ItemEditorImpl();
                    editor.Dock = DockStyle.Fill;
                    form.Controls.Add(editor);
                    form.Show();
                    editor.setItem(root.getItems("Topic")[0]);
                    Application.DoEvents();
                    TextBox title = (TextBox)editor.Controls.Find("titleTextBox", true)[0];
                    title.Focus();
                    title.Text = "second title";
                    // Leaving the box passes the new title to the form's other controls.
                    editor.Controls.Find("contentTextBox", true)[0].Focus();
                    Application.DoEvents();
                    Assert.Null(thrown);
                    Assert.True(editor.isDirty());
                    Assert.True(editor.apply());
                }
            }
            finally
            {
                Application.ThreadException -= handler;
            }

            Folder other = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/Topics/Topics");
            Assert.Equal("second title", ((Topic)other.getItems("Topic")[0]).getTitle());
        }
    }
}
