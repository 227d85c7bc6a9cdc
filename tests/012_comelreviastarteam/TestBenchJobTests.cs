using System;
using System.IO;
using System.Linq;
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
    /// <summary>The test bench's jobs through 012's models, panes and operations, against the server replacement.</summary>
    public class TestBenchJobTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public TestBenchJobTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        /// <summary>Remembers what the operations report instead of showing it.</summary>
        private sealed class Recorder : com.elrevia.starteam.gui.model.ErrorHandler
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

        /// <summary>A project whose root folder holds a.txt and b.txt (the project made in this session, whose
        /// properties the client holds: the server replacement does not answer project properties yet).</summary>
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
            foreach (string file in new[] { "a.txt", "b.txt" })
            {
                string local = Path.Combine(dir, file);
                System.IO.File.WriteAllText(local, file + "\n");
                new File(root).add(new java.io.File(local), file, "", "first", 0, false, true);
            }
            return root;
        }

        private static ItemsPane FilePane(Folder root)
        {
            ItemsPane pane = new ItemsPane();
            ItemsManagerContext context = new ItemsManagerContext();
            context.setFolder(root);
            context.setType(root.getServer().typeForName("File"));
            context.setFilter(context.getType().getFilters()[0]);
            pane.setItemsManagerContext(context);
            return pane;
        }

        private static DataGridView GridIn(Control c) => c as DataGridView ?? c.Controls.Cast<Control>().Select(GridIn).FirstOrDefault(g => g != null);

        private static string[] Names(Items items)
        {
            string[] names = new string[items.size()];
            for (int i = 0; i < names.Length; i++)
                names[i] = ((File)items.getAt(i)).getName();
            Array.Sort(names);
            return names;
        }

        [Fact]
        public void PaneListsANewProjectsFilesThroughItsStandardFilter()
        {
            ItemsPane pane = FilePane(NewProject("Pane", out _));
            Assert.Equal(new[] { "a.txt", "b.txt" }, Names(pane.getAllItems()));
            using (Form form = new Form())
            {
                pane.Dock = DockStyle.Fill;
                form.Controls.Add(pane);
                form.Show();
                DataGridView grid = GridIn(pane);
                // Drawn as on screen: each cell looks at its item's read status.
                grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
                Assert.Equal(pane.getDisplayProperties().Length, grid.Columns.Count);
                Assert.True(grid.RowCount >= 2);
            }
        }

        [Fact]
        public void OkEndsTheDialogWithOk()
        {
            FindComponent component = new FindComponent();
            OkCancelDialog d = new OkCancelDialog("Find");
            d.addCenterControl(component);
            d.setInputValidator(component);
            bool keptOpen = false;
            Timer closer = new Timer { Interval = 5000 };
            closer.Tick += (s, e) => d.Close(); // ends a dialog that OK left open
            d.Shown += (s, e) =>
            {
                closer.Start();
                d.okBtn.PerformClick(); // no text to find: the dialog stays open
                keptOpen = d.Visible && !d.getIsOK();
                component.setFindText("b.txt");
                d.okBtn.PerformClick();
            };
            Assert.Equal(DialogResult.OK, d.ShowDialog());
            closer.Dispose();
            Assert.True(keptOpen);
            Assert.True(d.getIsOK());
        }

        [Fact]
        public void AddAndCheckOutThroughTheFileOperations()
        {
            Folder root = NewProject("Ops", out string dir);
            string local = Path.Combine(dir, "c.txt");
            System.IO.File.WriteAllText(local, "one\n");
            Items listed = FilePane(root).getAllItems();
            File added = null;
            for (int i = 0; i < listed.size(); i++)
                if (listed.getAt(i).isNew())
                    added = (File)listed.getAt(i);
            Assert.Equal("c.txt", added.getName());
            FileAddOp.NoPromptAddContext addContext = new FileAddOp.NoPromptAddContext(new FileAddOp(false), false, false);
            Assert.True(FileUtils.add(addContext, added, new StarTeamReasonContext(), null));

            root.refreshItems("File", null, 0);
            File file = (File)Array.Find(root.getItems("File"), i => ((File)i).getName() == "c.txt");
            System.IO.File.Delete(local);
            Recorder h = new Recorder();
            Assert.True(FileUtils.checkout(FileUtils.createDefaultCheckoutContext(0, false, null, false), file, null, h));
            Assert.Equal("one\n", System.IO.File.ReadAllText(local));
            Assert.Equal(0, h.Count);
        }

        [Fact]
        public void LabelAttachedToAnItem()
        {
            Folder root = NewProject("Label", out _);
            com.quavavio.starteam.View view = root.getView();
            Item b = Array.Find(root.getItems("File"), i => ((File)i).getName() == "b.txt");
            ItemLabelModel.attachItemToNewLabel(view, b, "Release 1", "", false);
            com.quavavio.starteam.Label label = Array.Find(view.fetchAllLabels(), l => l.getName() == "Release 1");
            Assert.Equal(new[] { b.getItemID() }, label.getLabeledItemIDs(new[] { b.getItemID() }));
        }

        [Fact]
        public void LabelsControlShowsTheItemsLabelsOnTheFirstLoad()
        {
            Folder root = NewProject("Labels", out _);
            Item b = Array.Find(root.getItems("File"), i => ((File)i).getName() == "b.txt");
            ItemLabelModel.attachItemToNewLabel(root.getView(), b, "Release 2", "", false);
            CustomItemLabelsControl control = new CustomItemLabelsControl();
            control.setControlValue(b, true);
            Assert.NotEmpty(((ItemLabelTree)control.getControl()).Nodes);
        }

        [Fact]
        public void SelectByQueryPicksTheMatchingFiles()
        {
            Folder root = NewProject("Query", out _);
            com.quavavio.starteam.Type type = root.getServer().typeForName("File");
            QueryNode node = new QueryNode(QueryNode.OP_AND);
            node.appendQueryPart(new QueryPart(type.propertyForName("Name").getID(), QueryPart.REL_EQUAL, "b.txt", false));
            new QueryInfo(type, true, "only b", node).update();

            SelectByQueryComponent component = new SelectByQueryComponent();
            component.setType(type);
            ListBox list = (ListBox)component.Controls[0];
            list.SelectedIndex = list.FindStringExact("only b");
            Assert.True(component.isValidInput());
            QueryInfo query = component.getQuery();
            ItemsPane pane = FilePane(root);
            Items all = pane.getAllItems();
            ItemCollection picked = new ItemCollection();
            for (int i = 0; i < all.size(); i++)
                if (query.evaluate(all.getAt(i)))
                    picked.add(all.getAt(i));
            pane.setSelectedItems(picked);
            Assert.Equal(new[] { "b.txt" }, Names(pane.getSelectedItems()));
        }

        [Fact]
        public void FindNextSelectsTheItemHoldingTheText()
        {
            ItemsPane pane = FilePane(NewProject("Find", out _));
            Property name = pane.getItemType().propertyForName("Name");
            FindContext find = pane.getFindContext();
            find.setFindText("B.TXT");
            find.setFindProps(new[] { name });
            find.setMatchCase(false);
            Assert.True(new ItemFindOp(true).actionStarted(pane, new Recorder()));
            Assert.Equal(new[] { "b.txt" }, Names(pane.getSelectedItems()));
        }

        [Fact]
        public void TaskEditedAndSaved()
        {
            Folder root = NewProject("Edit", out _);
            Task task = new Task(root);
            task.put(root.getServer().getPropertyNames().TASK_NAME, "write the fix");
            task.update();
            root.refreshItems("Task", null, 0);
            Item item = root.getItems("Task")[0];

            ItemEditorImpl editor = new ItemEditorImpl();
            editor.setItem(item);
            TextBox nameBox = (TextBox)editor.Controls.Find("value0", true)[0];
            Assert.Equal("write the fix", nameBox.Text);
            nameBox.Text = "fix written";
            Assert.True(editor.isDirty());
            Assert.True(editor.apply());

            Folder other = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/Edit/Edit");
            Assert.Equal("fix written", other.getItems("Task")[0].get(other.getServer().getPropertyNames().TASK_NAME));
        }

        [Fact]
        public void CheckinLinksTheProcessItemMarksItFixedAndAttachesTheRevisionLabel()
        {
            Folder root = NewProject("Fixed", out string dir);
            ChangeRequest cr = new ChangeRequest(root);
            cr.setSynopsis("crash on start");
            cr.update();
            File file = (File)Array.Find(root.getItems("File"), i => ((File)i).getName() == "a.txt");
            System.IO.File.WriteAllText(Path.Combine(dir, "a.txt"), "the fix is in\n");
            ItemCollection items = new ItemCollection();
            items.add(file);

            CheckinFileComponent component = new CheckinFileComponent(root.getView());
            component.setItems(items);
            component.setProcessItem(cr);
            ((TextBox)component.Controls["txtReason"]).Text = "the fix";
            ((CheckBox)component.Controls["chkLinkProcess"]).Checked = true;
            ((CheckBox)component.Controls["chkMarkProcessFixed"]).Checked = true;
            component.Controls["cmbRevision"].Text = "Build 7";
            Assert.True(component.isValidInput());
            Assert.True(FileUtils.checkin(component, file, new StarTeamReasonContext(), null));
            FileUtils.updateProcessItem(component.getProcessItem(), 1, items, component.getMarkProcessItemFixed(), component.getLinkProcessItem());

            Folder other = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/Fixed/Fixed");
            Server server = other.getServer();
            ChangeRequest readBack = (ChangeRequest)Assert.Single(other.getItems("ChangeRequest"));
            Assert.Equal(server.getPropertyEnums().CR_STATUS_FIXED, readBack.getInt(server.getPropertyNames().CR_STATUS));
            Assert.Equal(file.getItemID(), Assert.Single(server.findLinks(readBack)).getChildEndpoint().getItemID());
            com.quavavio.starteam.Label label = Array.Find(other.getView().fetchAllLabels(), l => l.getName() == "Build 7");
            Assert.Equal(new[] { file.getItemID() }, label.getLabeledItemIDs(new[] { file.getItemID() }));
        }

        [Fact]
        public void CheckoutPanelMarksUnlockedFilesReadOnlyWhenTheProjectAsks()
        {
            Folder root = NewProject("MarkRO", out _);
            root.getView().getProject().setRequireLockForCheckin(true);
            Assert.True(new CheckoutFileComponent(root.getView()).getMarkUnlockedFilesReadOnly());
        }

        [Fact]
        public void UnlockingWithoutPromptMarksTheWorkingFileReadOnlyAsTheProjectAsks()
        {
            Folder root = NewProject("LockRO", out string dir);
            root.getView().getProject().setRequireLockForCheckin(true);
            Item a = Array.Find(root.getItems("File"), i => ((File)i).getName() == "a.txt");
            FileActionUtils.ListItemContainer list = new FileActionUtils.ListItemContainer(new ItemCollection(new[] { a }));
            ItemLockOp op = new ItemLockOp(false, 0);
            Assert.True(op.actionStarted(list, new Recorder()));
            Assert.Equal(0, op.performSingleItemAction(a, true, list, null, new Recorder()));
            Assert.True(new FileInfo(Path.Combine(dir, "a.txt")).IsReadOnly);
        }

        /// <summary>Requirement 1, disabled: the server replacement lists neither property, so each whole number read is 1.</summary>
        private sealed class DisabledRequirement : Requirement
        {
            public DisabledRequirement(Folder f) : base("Requirement", f.getServer(), f.getView()) { }

            public override int getInt(string name) => 1;
        }

        [Fact]
        public void AddPanelKeepsFinishOffForADisabledRequirement()
        {
            Folder root = NewProject("Req", out _);
            AddFileComponent component = new AddFileComponent(root.getView());
            component.setProcessRules(true);
            component.setProcessItem(new DisabledRequirement(root));
            Assert.False(component.Controls["chkFinish"].Enabled);
        }

        [Fact]
        public void AddPanelClearsAFinishCheckedBeforeADisabledRequirementIsPicked()
        {
            Folder root = NewProject("ReqChecked", out _);
            AddFileComponent component = new AddFileComponent(root.getView());
            component.setProcessRules(true);
            ((CheckBox)component.Controls["chkFinish"]).Checked = true;
            component.setProcessItem(new DisabledRequirement(root));
            Assert.False(component.getMarkProcessItemFixed());
        }

        [Fact]
        public void LogOnThroughTheConnectionsModel()
        {
            ServerInfo info = new ServerInfo("bench", 6, "127.0.0.1", "" + port, false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
            ServerConnectionsModel model = new ServerConnectionsModel();
            Recorder h = new Recorder();
            Assert.Null(model.logOn(info, null, "Administrator", "wrong", null, false, h, true));
            Assert.Equal(1, h.Count);
            Server server = model.logOn(info, null, "Administrator", "Administrator", null, false, h, true);
            Assert.True(server.isLoggedOn());
            Assert.Same(server, model.findActiveServer(info, "Administrator"));
        }
    }
}
