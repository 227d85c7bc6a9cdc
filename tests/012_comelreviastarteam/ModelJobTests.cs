using System;
using System.IO;
using System.Windows.Forms;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.starteam;
using Tests.VtsServer;
using Xunit;
using File = com.quavavio.starteam.File;

namespace Tests.StarTeamGui
{
    /// <summary>012's models and item operations on the jobs a user does with them, against the server replacement.</summary>
    public class ModelJobTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public ModelJobTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        /// <summary>Counts what the operations ask or report, and answers nothing (a dismissed prompt).</summary>
        private sealed class Dismisser : com.elrevia.starteam.gui.model.ErrorHandler
        {
            public int Count;

            public ErrorHandlerOption handleError(string title, string message, java.lang.Throwable error, object source, ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int messageType)
            {
                Count++;
                return null;
            }

            public int getAccumulatedErrorCount() { return Count; }

            public ErrorHandlerOption handleMessage(string title, object message, ErrorHandlerOption[] options, int defaultSelectionIndex, int closeOperationIndex, int messageType)
            {
                Count++;
                return null;
            }
        }

        /// <summary>A new project whose root folder holds a.txt ("a.txt\n").</summary>
        private Folder NewProject(string name, out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            Project project = new Project(server, name, dir);
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            string local = Path.Combine(dir, "a.txt");
            System.IO.File.WriteAllText(local, "a.txt\n");
            new File(root).add(new java.io.File(local), "a.txt", "", "first", 0, false, true);
            return root;
        }

        [Fact]
        public void SortedEnumComboShowsAndGivesTheChosenStatus()
        {
            Server server = NewProject("Combo", out _).getServer();
            Property status = server.typeForName("ChangeRequest").propertyForName("Status");
            int open = server.getPropertyEnums().CR_STATUS_OPEN, fixedStatus = server.getPropertyEnums().CR_STATUS_FIXED;
            ComboPropertyEditor editor = new ComboPropertyEditor();
            editor.setModel(new EnumPropertyEditorModel(status, open, true));
            ComboBox box = (ComboBox)editor.Controls["comboBox"];
            Assert.Equal(status.getEnumDisplayName(open), box.Text);
            box.SelectedItem = status.getEnumDisplayName(fixedStatus);
            Assert.Equal(fixedStatus, editor.getSelectedValue());
        }

        [Fact]
        public void ExportFoldsALoneCarriageReturnIntoASpace()
        {
            Folder root = NewProject("Export", out string dir);
            Task task = new Task(root);
            task.put(root.getServer().getPropertyNames().TASK_NAME, "one\rtwo");
            task.update();
            root.refreshItems("Task", null, 0);

            ExportComponent component = new ExportComponent();
            component.initFromFilter(root.getServer().getFilterList(root.getServer().typeForName("Task"), true)[0]);
            component.setAllItems(new ItemCollection(root.getItems("Task")));
            string output = Path.Combine(dir, "tasks.txt");
            component.Controls["m_outputField"].Text = output;
            ((CheckBox)component.Controls.Find("m_replaceCarriage", true)[0]).Checked = true;
            Assert.True(ExportModel.doExport(component, new Dismisser()));
            Assert.Contains("\"one two\"", System.IO.File.ReadAllText(output));
        }

        [Fact]
        public void RenamingAServerToADescriptionInUseIsRefused()
        {
            ServerList list = new ServerList();
            ServerInfo one = new ServerInfo("one", 6, "127.0.0.1", "" + port, false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
            ServerInfo two = new ServerInfo("two", 6, "127.0.0.1", "" + port, false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
            list.addServer(one);
            list.addServer(two);
            Dismisser h = new Dismisser();
            ServerInfo renamed = new ServerInfo("one", 6, "127.0.0.1", "" + port, true, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
            Assert.False(ServerInfoModel.updateServerInfo(list, renamed, two, h));
            Assert.Equal(1, h.Count);
            Assert.True(list.contains(one) && list.contains(two));
        }

        [Fact]
        public void HistoryCheckoutAsksBeforeOverwritingLocalEdits()
        {
            Folder root = NewProject("History", out string dir);
            File file = (File)root.getItems("File")[0];
            string local = Path.Combine(dir, "a.txt");
            System.IO.File.WriteAllText(local, "my edit\n");
            HistoryComponent history = new HistoryComponent();
            history.setItem(file);
            Dismisser h = new Dismisser();
            new HistoryCheckoutOp().performSingleItemAction(file.getHistory()[0], true, history, null, h);
            Assert.Equal(1, h.Count);
            Assert.Equal("my edit\n", System.IO.File.ReadAllText(local));
        }
    }
}
