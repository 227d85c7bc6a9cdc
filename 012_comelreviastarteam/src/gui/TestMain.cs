/*
 * Opens a folder from a URL typed into a small window, then builds a second window with one button
 * per registered test action, laid out in rows of five by a constraint-string layout engine.
 * Actions are stored in a hashtable keyed by button caption. Clicking a button looks its action up
 * by that caption and runs it, and any exception is reported through the second window's error
 * handler. Every action reads the folder, view and test window from its owning TestMain when it
 * runs. Opening a URL must therefore come before any action can work, and each new open replaces
 * the state that all actions see.
 */
namespace com.elrevia.starteam.gui
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using com.quavavio.starteam;
    using com.quavavio.starteam.vts.comm;

    /// <summary>
    /// Main window; it holds the connection state that every nested action reads through its owner
    /// reference.
    /// </summary>
    public class TestMain : Form
    {
        /// <summary>
        /// Reports failures of the URL-opening step against this main window; AuthenticatorAction
        /// also passes it to the log-on call.
        /// </summary>
        private ErrorHandlerImpl m_handler;
        /// <summary>
        /// Replaced with each new test window and used by actionClicked, so action failures are
        /// reported against the latest test window rather than the main one.
        /// </summary>
        private ErrorHandlerImpl m_testHandler;
        /// <summary>
        /// Set by button1_Click from the typed URL before the test window is built, so the actions
        /// reached through that window's buttons see the opened folder.
        /// </summary>
        private Folder m_rootFolder;
        private System.Windows.Forms.ComboBox urlField;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Rebuilt on every successful open; earlier test windows stay open, but their buttons run
        /// actions that read whatever this object holds at click time.
        /// </summary>
        private System.Windows.Forms.Form testForm;
        /// <summary>
        /// Maps each button caption to the action it runs; only addActions fills it, so its keys
        /// are exactly the captions of the test window's buttons.
        /// </summary>
        private java.util.Hashtable m_actions;
        private com.quavavio.starteam.View m_view;
        /// <summary>
        /// Number of buttons per row, and also the number of columns whose right edges get aligned;
        /// set to 5 in the constructor.
        /// </summary>
        private readonly int BUTTONS_PER_ROW;
        private System.ComponentModel.Container components;

        public TestMain()
        {
            this.BUTTONS_PER_ROW = 5;
            this.m_actions = null;
            this.m_rootFolder = null;
            this.m_view = null;
            this.m_handler = null;
            this.m_testHandler = null;
            this.components = null;
            this.m_handler = new ErrorHandlerImpl(this);
            // Actions are registered before the UI is built; the test window's captions come from
            // these keys.
            this.addActions();
            this.InitializeComponent();
            // Must follow InitializeComponent, because the constraints name button1 and urlField
            // and those controls exist only after it has run. The button sits 10 px in from the
            // bottom-left corner, and the combo box starts 6 px right of it and ends 10 px short
            // of the right edge. The combo box's top is aligned with the button's centre.
            this.layoutControl(this, "button1.left=form.left+10,button1.bottom=form.bottom-10,urlField.left=button1.right+6,urlField.right=form.right-10,urlField.top=button1.center,");
        }

        /// <summary>
        /// Shared Click handler for every test button: it finds the action by the clicked button's
        /// caption and runs it.
        /// </summary>
        private void actionClicked(object sender, System.EventArgs e)
        {
            TestMain.IAction action;
            try
            {
                // The caption is the lookup key; a caption with no entry gives null, and the click
                // then does nothing.
                action = (TestMain.IAction) this.m_actions.get(((Button) sender).Text);
                if (action != null)
                {
                    action.run();
                }
            }
            catch (System.Exception exception)
            {
                // Any exception from run, including an index or null failure inside it, is
                // reported as an ERROR through the handler of the most recently created test
                // window.
                this.m_testHandler.handleError(null, null, exception, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.ERROR);
            }
        }

        /// <summary>
        /// Each action is stored under the caption its button will show; putting a repeated key
        /// would replace the earlier entry and drop a button. The twenty entries give twenty
        /// buttons, four rows of five.
        /// </summary>
        private void addActions()
        {
            this.m_actions = new java.util.Hashtable();
            this.m_actions.put("Reports", new ReportsAction(this));
            this.m_actions.put("Watcher", new WatcherAction(this));
            this.m_actions.put("ItemsPane", new ItemsPaneAction(this));
            this.m_actions.put("TestDialog", new TestDialogAction(this));
            this.m_actions.put("Authenticator", new AuthenticatorAction(this));
            this.m_actions.put("Add", new AddAction(this));
            this.m_actions.put("Checkin", new CheckinAction(this));
            this.m_actions.put("Checkout", new CheckoutAction(this));
            this.m_actions.put("ChangePassword", new ChangePasswordAction(this));
            this.m_actions.put("ErrorHandler", new ErrorHandlerAction(this));
            this.m_actions.put("CheckoutTo", new CheckoutToAction(this));
            this.m_actions.put("ConvertArchive", new ConvertArchiveAction(this));
            this.m_actions.put("Export", new ExportAction(this));
            this.m_actions.put("ItemLabel", new ItemLabelAction(this));
            this.m_actions.put("SelectByQuery", new SelectByQueryAction(this));
            this.m_actions.put("SelectByLabel", new SelectByLabelAction(this));
            this.m_actions.put("Find", new FindAction(this));
            this.m_actions.put("ItemEditor", new ItemEditorAction(this));
            this.m_actions.put("Server Props", new ServerPropsAction(this));
            this.m_actions.put("View Labels", new ViewLabelsAction(this));
        }

        /// <summary>
        /// Opens the typed URL, then builds a fresh test window whose buttons are created in sorted
        /// caption order. The buttons are positioned only by constraint strings, applied in two
        /// passes: the first places each button in its row, and the second adds rules that align
        /// right edges within each column.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            Button[] buttonArray;
            FormLayoutEngine engine;
            try
            {
                // If opening throws, nothing below runs and the catch at the end reports the
                // failure against the main window.
                this.m_rootFolder = StarTeamFinder.openFolder(this.urlField.Text);
                this.m_view = this.m_rootFolder.getView();
                this.testForm = new Form();
                this.testForm.Name = "testForm";
                this.testForm.Text = "Test Form";
                this.testForm.SuspendLayout();
                this.m_testHandler = new ErrorHandlerImpl(this.testForm);
                buttonArray = new Button[this.m_actions.size()];
                // Hashtable key order is not defined, so the keys are copied out and sorted.
                // Button indices, and so the btnsN names used in the constraints, follow this
                // sorted order.
                java.util.Enumeration enumeration = this.m_actions.keys();
                java.util.Vector vector = new java.util.Vector();
                while (enumeration.hasMoreElements())
                {
                    vector.addElement(enumeration.nextElement());
                }
                string[] names = new string[vector.size()];
                vector.copyInto(names);
                com.elrevia.starteam.gui.model.L10N.sort(names);
                for (int i = 0; i < names.Length; i++)
                {
                    buttonArray[i] = new Button();
                    // The layout constraints refer to this btnsN name, so it must match the index
                    // used in the constraint loop below.
                    buttonArray[i].Name = "btns" + i;
                    buttonArray[i].Text = names[i];
                    buttonArray[i].Click += new EventHandler(this.actionClicked);
                    this.testForm.Controls.Add(buttonArray[i]);
                }
                this.testForm.ResumeLayout(false);
                string constraints = "";
                // Each button gets one constraint group. The first button is pinned 6 px from the
                // top-left corner. The first button of each later row goes 6 px below the button
                // BUTTONS_PER_ROW places earlier. Any other button sits 6 px right of its left
                // neighbour and shares that neighbour's top and bottom. For j = 7 this gives
                // btns7.left=btns6.right+6,btns7.top=btns6.top,btns7.bottom=btns6.bottom.
                for (int j = 0; j < buttonArray.Length; j++)
                {
                    string buttonName = "btns" + j;
                    string buttonConstraints = "";
                    if (j == 0)
                    {
                        buttonConstraints = buttonName + ".left=form.left+6," + buttonName + ".top=form.top+6";
                    }
                    else if ((j % this.BUTTONS_PER_ROW) == 0)
                    {
                        string aboveName = "btns" + (j - this.BUTTONS_PER_ROW);
                        buttonConstraints = buttonName + ".left=form.left+6," + buttonName + ".top=" + aboveName + ".bottom+6";
                    }
                    else
                    {
                        string leftName = "btns" + (j - 1);
                        buttonConstraints = buttonName + ".left=" + leftName + ".right+6," + buttonName + ".top=" + leftName + ".top," + buttonName + ".bottom=" + leftName + ".bottom";
                    }
                    constraints = constraints + buttonConstraints;
                    // Commas go only between groups, so the string never ends with one; the column
                    // rules added later supply their own leading comma.
                    if (j < (buttonArray.Length - 1))
                    {
                        constraints = constraints + ",";
                    }
                }
                engine = new FormLayoutEngine();
                // First pass: applies the row layout, and the button widths compared below are
                // read after it.
                engine.setConstraints(constraints);
                engine.SetEnabled(this.testForm, true);
                // Groups the buttons by column index k % BUTTONS_PER_ROW; with twenty buttons,
                // column 0 holds btns0, btns5, btns10 and btns15.
                java.util.Vector[] columns = new java.util.Vector[this.BUTTONS_PER_ROW];
                for (int k = 0; k < buttonArray.Length; k++)
                {
                    int index = k % this.BUTTONS_PER_ROW;
                    // A column slot stays null when there are fewer buttons than columns, and the
                    // loop below skips null slots.
                    if (columns[index] == null)
                    {
                        columns[index] = new java.util.Vector();
                    }
                    columns[index].addElement(buttonArray[k]);
                }
                for (int m = 0; m < columns.Length; m++)
                {
                    java.util.Vector column = columns[m];
                    if (column != null)
                    {
                        Button button = null;
                        int index2 = 0;
                        // Picks the widest button in the column; the comparison is strict, so when
                        // widths are equal the earliest button stays chosen.
                        while (index2 < column.size())
                        {
                            Button button2 = (Button) column.elementAt(index2);
                            if (button == null)
                            {
                                button = button2;
                            }
                            else if (button2.Size.Width > button.Size.Width)
                            {
                                button = button2;
                            }
                            index2++;
                        }
                        // The widest button is taken out of the column so it is not constrained to
                        // itself. Every remaining button gets its right edge tied to the widest
                        // one's right edge.
                        column.removeElement(button);
                        int index3 = 0;
                        while (index3 < column.size())
                        {
                            string otherName = ((Button) column.elementAt(index3)).Name;
                            string widestName = button.Name;
                            constraints = constraints + "," + otherName + ".right=" + widestName + ".right";
                            index3++;
                        }
                    }
                }
                // Second pass: reapplies the row constraints, now followed by the column rules, on
                // the same engine and form.
                engine.setConstraints(constraints);
                engine.SetEnabled(this.testForm, true);
                // The client size is computed only when at least one button exists, because the
                // row height is read from buttonArray[0].
                if (buttonArray.Length > 0)
                {
                    int height = buttonArray[0].Size.Height;
                    // Ceiling division: twenty buttons give 4 rows, twenty-one give 5.
                    int rows = buttonArray.Length / this.BUTTONS_PER_ROW;
                    if ((buttonArray.Length % this.BUTTONS_PER_ROW) > 0)
                    {
                        rows++;
                    }
                    // Each row adds its height plus a 6 px gap, and one more 6 px is added at the
                    // bottom: four rows of 23 px buttons give (23 + 6) * 4 + 6 = 122.
                    height = ((height + 6) * rows) + 6;
                    int width = 0;
                    for (int n = 0; n < this.BUTTONS_PER_ROW; n++)
                    {
                        // Sums the widths of the first BUTTONS_PER_ROW buttons, which form the
                        // first row.
                        width += buttonArray[n].Size.Width;
                    }
                    // The 36 px covers six 6 px gaps: the left margin, the four gaps between five
                    // buttons, and the right margin.
                    width += 36;
                    this.testForm.ClientSize = new System.Drawing.Size(width, height);
                }
                this.testForm.Show();
            }
            catch (System.Exception exception)
            {
                // Reported against the main window, because the test window may not exist yet when
                // the failure happens.
                this.m_handler.handleError(null, null, exception, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.ERROR);
            }
        }

        /// <summary>
        /// Standard Windows Forms disposal: the container is disposed only on an explicit dispose,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Walks the folder tree depth-first, adding each folder's change-request items before
        /// descending into its subfolders, and prints each item found to the console. The recursion
        /// depth equals the folder nesting depth.
        /// </summary>
        private void gather(com.quavavio.starteam.Folder f, com.elrevia.starteam.gui.model.ListItems items)
        {
            foreach (Item item in f.getItems(f.getTypeNames().CHANGEREQUEST))
            {
                Console.WriteLine("found: " + item);
                items.add(item);
            }
            foreach (com.quavavio.starteam.Folder folder2 in f.getSubFolders())
            {
                this.gather(folder2, items);
            }
        }

        /// <summary>
        /// Returns the first filter whose name contains By Status and prints which one it chose;
        /// otherwise it falls back to the first filter. An empty array makes that fallback index
        /// throw IndexOutOfRangeException.
        /// </summary>
        private com.quavavio.starteam.Filter getFilter(com.quavavio.starteam.Filter[] list)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].getName().IndexOf("By Status") != -1)
                {
                    Console.WriteLine("using filter: " + list[i].getName());
                    return list[i];
                }
            }
            return list[0];
        }

        /// <summary>
        /// Creates the URL button and the combo box with fixed starting positions and sizes and
        /// fills the combo box with three preset entries. The click handler wired here is what
        /// starts everything else.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.urlField = new System.Windows.Forms.ComboBox();
            base.SuspendLayout();
            this.button1.Location = new System.Drawing.Point(8, 0x110);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x58, 0x18);
            this.button1.TabIndex = 0;
            this.button1.Text = "Open ST URL";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.urlField.Location = new System.Drawing.Point(0x70, 0x110);
            this.urlField.Name = "urlField";
            this.urlField.Size = new System.Drawing.Size(360, 20);
            this.urlField.TabIndex = 1;
            this.urlField.Items.Add("Administrator:Administrator@localhost:49201/Test/Test");
            this.urlField.Items.Add("testuser:@192.168.1.248:49201/Test/Test");
            this.urlField.Items.Add("Administrator:Administrator@localhost:49201/StarDraw/StarDraw");
            base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            base.ClientSize = new System.Drawing.Size(500, 100);
            base.Controls.Add(this.urlField);
            base.Controls.Add(this.button1);
            base.Name = "TestMain";
            this.Text = "TestMain";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds a new engine for one control, gives it the comma-separated constraint string and
        /// enables it on that control. Each rule has the form name.edge=other.edge+offset and names
        /// child controls by their Name property, or the form itself as form.
        /// </summary>
        private void layoutControl(Control control, string constraints)
        {
            FormLayoutEngine engine = new FormLayoutEngine();
            engine.setConstraints(constraints);
            engine.SetEnabled(control, true);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread; Application.Run blocks
        /// until the main window closes.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new TestMain());
        }

        /// <summary>
        /// Contract every test action implements; run takes no arguments, so each action gets its
        /// data from the owning TestMain's fields.
        /// </summary>
        private interface IAction
        {
            void run();
        }

        /// <summary>
        /// Shows a report dialog over all File items of the opened folder, starting with the first
        /// filter of the first item's type.
        /// </summary>
        public class ReportsAction : TestMain.IAction
        {
            private TestMain owner;

            public ReportsAction(TestMain owner)
            {
                this.owner = owner;
            }

            public void run()
            {
                Item[] itemArray = this.owner.m_rootFolder.getItems("File");
                ReportsComponent component = new ReportsComponent();
                component.setAllItems(new com.elrevia.starteam.gui.model.ItemCollection(itemArray));
                // If the folder has no File items, itemArray[0] throws, and actionClicked catches
                // and reports it.
                component.setFilter(itemArray[0].getType().getFilters()[0]);
                OkCancelDialog d = new OkCancelDialog("Report");
                d.addCenterControl(component);
                // The component becomes the dialog's input validator and the dialog is added as a
                // listener on the component, so each holds a reference to the other.
                d.setInputValidator(component);
                component.addOkEnablerListener(d);
                d.ShowDialog();
            }
        }

        public class WatcherAction : TestMain.IAction
        {
            private TestMain owner;

            public WatcherAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Uses none of the owner's state; Show opens the watcher without blocking, unlike the
            /// ShowDialog calls in the other actions.
            /// </summary>
            public void run()
            {
                OperationWatcher form = new OperationWatcher();
                form.Show();
            }
        }

        public class ItemsPaneAction : TestMain.IAction
        {
            private TestMain owner;

            public ItemsPaneAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Builds an items context from the view's root folder, the server's File type and that
            /// type's first filter, then shows the view component in a test dialog.
            /// </summary>
            public void run()
            {
                ViewComponent component = new ViewComponent();
                component.setView(this.owner.m_view);
                TestDialog dialog = new TestDialog();
                ItemsPane pane = new ItemsPane();
                com.elrevia.starteam.gui.model.ItemsManagerContext context = new com.elrevia.starteam.gui.model.ItemsManagerContext();
                context.setFolder(this.owner.m_view.getRootFolder());
                context.setType(this.owner.m_view.getServer().typeForName("File"));
                // The type must already be set on the context, because the filter list is read
                // back through context.getType().
                context.setFilter(context.getType().getFilters()[0]);
                pane.setItemsManagerContext(context);
                dialog.ShowForm(component);
            }
        }

        public class TestDialogAction : TestMain.IAction
        {
            private TestMain owner;

            public TestDialogAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Collects every change request under the opened folder, printing each one, before
            /// showing an item tree rooted at the same folder.
            /// </summary>
            public void run()
            {
                com.elrevia.starteam.gui.model.ListItems items = new com.elrevia.starteam.gui.model.ListItems();
                this.owner.gather(this.owner.m_rootFolder, items);
                ItemTree tree = new ItemTree();
                tree.setFolder(this.owner.m_rootFolder);
                TestDialog dialog = new TestDialog();
                dialog.ShowForm(tree);
            }
        }

        public class AuthenticatorAction : TestMain.IAction
        {
            private TestMain owner;

            public AuthenticatorAction(TestMain owner)
            {
                this.owner = owner;
            }

            public void run()
            {
                StarTeamAuthenticator authenticator = new StarTeamAuthenticator(this.owner.testForm);
                // The server description takes the current view's address and port; the port
                // number becomes a string through concatenation with an empty string.
                ServerInfo info = new ServerInfo("MyServer", 6, this.owner.m_view.getServer().getAddress(), "" + this.owner.m_view.getServer().getPort(), false, EncryptionAlgorithm.NULL);
                com.elrevia.starteam.gui.model.PasswordAuthenticatorContext context = new com.elrevia.starteam.gui.model.PasswordAuthenticatorContext(info, null, null);
                // Passes the main window's handler, so log-on errors are reported against the main
                // window rather than the test window.
                com.elrevia.starteam.gui.model.ServerConnectionsModel.getDefault().logOn(info, authenticator, null, true, this.owner.m_handler);
            }
        }

        public class AddAction : TestMain.IAction
        {
            private TestMain owner;

            public AddAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Shows the add-files component for the current view, preset with the opened folder's
            /// File items.
            /// </summary>
            public void run()
            {
                Item[] itemArray = this.owner.m_rootFolder.getItems("File");
                AddFileComponent component = new AddFileComponent(this.owner.m_view);
                component.setItems(new com.elrevia.starteam.gui.model.ItemCollection(itemArray));
                OkCancelDialog d = new OkCancelDialog("Add Files");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class CheckinAction : TestMain.IAction
        {
            private TestMain owner;

            public CheckinAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Same pattern as AddAction, with the check-in component and the folder's File items
            /// preset.
            /// </summary>
            public void run()
            {
                Item[] itemArray = this.owner.m_rootFolder.getItems("File");
                CheckinFileComponent component = new CheckinFileComponent(this.owner.m_view);
                component.setItems(new com.elrevia.starteam.gui.model.ItemCollection(itemArray));
                OkCancelDialog d = new OkCancelDialog("Checkin Files");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class CheckoutAction : TestMain.IAction
        {
            private TestMain owner;

            public CheckoutAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Unlike AddAction and CheckinAction, no items are preset; the component receives only
            /// the view.
            /// </summary>
            public void run()
            {
                CheckoutFileComponent component = new CheckoutFileComponent(this.owner.m_view);
                OkCancelDialog d = new OkCancelDialog("Checkout Files");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class ChangePasswordAction : TestMain.IAction
        {
            private TestMain owner;

            public ChangePasswordAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Asks for a new password for the server's current user account, with the test window
            /// as parent, and shows the returned string in a message box.
            /// </summary>
            public void run()
            {
                StarTeamPasswordChooser chooser = new StarTeamPasswordChooser(this.owner.testForm);
                string newPassword = chooser.getPassword(this.owner.m_rootFolder.getServer().getMyUserAccount());
                MessageBox.Show("New Password: " + newPassword);
            }
        }

        public class CheckoutToAction : TestMain.IAction
        {
            private TestMain owner;

            public CheckoutToAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Preloads a fixed local path into the component before showing it.
            /// </summary>
            public void run()
            {
                CheckoutToComponent component = new CheckoutToComponent();
                component.setPath(@"C:\abc.txt");
                OkCancelDialog d = new OkCancelDialog("History Check Out");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class ErrorHandlerAction : TestMain.IAction
        {
            private TestMain owner;

            public ErrorHandlerAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Raises two failures on purpose, a thrown IOException and a null dereference, and
            /// sends both to a handler on the test window as warnings. A library exception and a
            /// runtime exception thus go through the same handleError call.
            /// </summary>
            public void run()
            {
                ErrorHandlerImpl handler = new ErrorHandlerImpl(this.owner.testForm);
                try
                {
                    throw new java.io.IOException("Thrown IOException");
                }
                catch (java.io.IOException exception)
                {
                    handler.handleError("title", null, exception, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.WARNING);
                }
                try
                {
                    object nullObject = null;
                    nullObject.ToString();
                }
                catch (System.Exception exception2)
                {
                    handler.handleError("title", null, exception2, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.WARNING);
                }
            }
        }

        public class ConvertArchiveAction : TestMain.IAction
        {
            private TestMain owner;

            public ConvertArchiveAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Needs only the server, which it reaches through the opened folder.
            /// </summary>
            public void run()
            {
                ConvertArchiveComponent component = new ConvertArchiveComponent(this.owner.m_rootFolder.getServer());
                OkCancelDialog d = new OkCancelDialog("Convert Archive");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class ExportAction : TestMain.IAction
        {
            private TestMain owner;

            public ExportAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Shows the export dialog with the server's first File filter and all File items; the
            /// export itself runs only if the dialog closed with OK.
            /// </summary>
            public void run()
            {
                Item[] items = this.owner.m_rootFolder.getItems("File");
                ExportComponent component = new ExportComponent();
                // The filter comes from the server's filter list rather than from the item type as
                // in ReportsAction; an empty list makes [0] throw, which actionClicked reports.
                Filter filter = this.owner.m_rootFolder.getServer().getFilterList(this.owner.m_rootFolder.getServer().typeForName("File"), true)[0];
                component.initFromFilter(filter);
                component.setAllItems(new com.elrevia.starteam.gui.model.ItemCollection(items));
                OkCancelDialog d = new OkCancelDialog("Export");
                ErrorHandlerImpl handler = new ErrorHandlerImpl(this.owner.testForm);
                d.addCenterControl(component);
                d.ShowDialog();
                if (d.getIsOK())
                {
                    try
                    {
                        com.elrevia.starteam.gui.model.ExportModel.doExport(component, handler);
                    }
                    catch (java.io.IOException exception)
                    {
                        handler.handleError(null, null, exception, null, null, 0, 0, com.elrevia.starteam.gui.model.ErrorHandler.ERROR);
                    }
                }
            }
        }

        public class ItemLabelAction : TestMain.IAction
        {
            private TestMain owner;

            public ItemLabelAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Gives the label component the current view and shows it in an OK/Cancel dialog.
            /// </summary>
            public void run()
            {
                ItemLabelComponent component = new ItemLabelComponent();
                component.setView(this.owner.m_view);
                OkCancelDialog d = new OkCancelDialog("Attach Label");
                d.addCenterControl(component);
                d.ShowDialog();
            }
        }

        public class SelectByQueryAction : TestMain.IAction
        {
            private TestMain owner;

            public SelectByQueryAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Sets the File type on the component, with the same validator and listener wiring as
            /// ReportsAction.
            /// </summary>
            public void run()
            {
                SelectByQueryComponent component = new SelectByQueryComponent();
                component.setType(this.owner.m_rootFolder.getServer().typeForName("File"));
                OkCancelDialog d = new OkCancelDialog("Select By Query");
                d.addCenterControl(component);
                d.setInputValidator(component);
                component.addOkEnablerListener(d);
                d.ShowDialog();
            }
        }

        public class SelectByLabelAction : TestMain.IAction
        {
            private TestMain owner;

            public SelectByLabelAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Uses the view taken from the root folder; button1_Click stores that same view in
            /// m_view.
            /// </summary>
            public void run()
            {
                SelectByLabelComponent component = new SelectByLabelComponent();
                component.setView(this.owner.m_rootFolder.getView());
                OkCancelDialog d = new OkCancelDialog("Select By Label");
                d.addCenterControl(component);
                d.setInputValidator(component);
                component.addOkEnablerListener(d);
                d.ShowDialog();
            }
        }

        public class FindAction : TestMain.IAction
        {
            private TestMain owner;

            public FindAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Offers the File type's properties and a preset search text; the component is
            /// registered only as validator, with no listener added.
            /// </summary>
            public void run()
            {
                FindComponent component = new FindComponent();
                component.setProperties(this.owner.m_rootFolder.getServer().typeForName("File").getProperties());
                component.setFindText("find this");
                OkCancelDialog d = new OkCancelDialog("Find");
                d.addCenterControl(component);
                d.setInputValidator(component);
                d.ShowDialog();
            }
        }

        public class ItemEditorAction : TestMain.IAction
        {
            private TestMain owner;

            public ItemEditorAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Edits the first Task item of the opened folder as a one-item list; if the folder has
            /// no Task items, the index throws and actionClicked reports it.
            /// </summary>
            public void run()
            {
                Item item = this.owner.m_rootFolder.getItems("Task")[0];
                ItemList list = new ItemList();
                list.addItem(item);
                DialogUtils.editItems(null, list, 0, false);
            }
        }

        public class ServerPropsAction : TestMain.IAction
        {
            private TestMain owner;

            public ServerPropsAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Needs no connection state; it only shows the server-properties component with input
            /// validation.
            /// </summary>
            public void run()
            {
                ServerPropertiesComponent component = new ServerPropertiesComponent();
                OkCancelDialog d = new OkCancelDialog("Add Server");
                d.addCenterControl(component);
                d.setInputValidator(component);
                d.ShowDialog();
            }
        }

        public class ViewLabelsAction : TestMain.IAction
        {
            private TestMain owner;

            public ViewLabelsAction(TestMain owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Shows the current view's labels; setOkInvisible is given the close-button action
            /// info from Res.
            /// </summary>
            public void run()
            {
                ViewLabelsComponent component = new ViewLabelsComponent();
                component.setView(this.owner.m_view);
                OkCancelDialog d = new OkCancelDialog("Labels");
                d.addCenterControl(component);
                d.setOkInvisible(Res.getActionInfo(ResIDs.CLOSE_BUTTON_ACTION));
                d.ShowDialog();
            }
        }
    }
}
