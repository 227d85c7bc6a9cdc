/*
 * Lets the user choose the current event handler profile from those an EventHandlerInfo offers.
 * setEventHandlerInfo caches the profile names for the nested table model and, when no profile is
 * current yet, takes the info's ClientDefault property as current. The Name column gives the row
 * whose profile name equals m_current a different icon index. The Set button or the Enter key
 * makes the selected row current, Restore Default goes back to ClientDefault, and Properties or a
 * double-click opens a modal viewer dialog for the selected profile. Table clicks enable
 * Properties and Set only while a row is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using Label = System.Windows.Forms.Label;

namespace com.elrevia.starteam.gui
{
public class MPXProfilesComponent : UserControl
{
    #region constants
    //
    //	Static variables
    //

    public const string SERVER_DEFAULT = "ServerDefault";
    /// <summary>
    /// Key of the EventHandlerInfo property whose value names the default profile;
    /// getDefaultProfile reads it.
    /// </summary>
    public const string CLIENT_DEFAULT = "ClientDefault";

    private const string EMPTY_STRING = "";
    private const string MPX_ICON = "mpxchk.gif";
    /// <summary>
    /// Character code of the Enter key as it arrives in KeyPressEventArgs.KeyChar.
    /// </summary>
    private const int ENTER = 13;
    #endregion constants

    #region variables
    //
    //  Private variables
    //
    private EventHandlerInfo m_info = null;
    /// <summary>
    /// A null value means no info is set: the table has zero rows, and the button and selection
    /// handlers do nothing.
    /// </summary>
    private string[] m_profileNames = null;	// profile names sorted alphabetically
    /// <summary>
    /// Compared with each profile's getName() to choose the row icon; while it is empty, a row gets
    /// the current-profile icon only if its profile's name is also empty.
    /// </summary>
    private string m_current = EMPTY_STRING;	// current profile name
    private MPXTable m_table;
    private Button m_properties;
    private Button m_set;
    private Button m_restore;
    private Label m_lbl;
    private System.Windows.Forms.TextBox m_msg;
    #endregion variables

    #region constructors
    //
    // Constructors
    //
    public MPXProfilesComponent(): base()
    {
        InitializeComponent();
        m_table.setModel(new MPXTableModel(this));
        // m_info is still null at this point, so this yields the empty string; setEventHandlerInfo
        // fills it in later.
        m_current = getDefaultProfile();

        // Button initial states
        if (m_profileNames != null)
        {
            Object selection = m_table.getSingleSelection();
            if (selection != null)
            {
                m_properties.Enabled = true;
                m_set.Enabled = true;
            }
            else
            {
                m_properties.Enabled = false;
                m_set.Enabled = false;
            }
        }
        // Stacks the three buttons at the right edge 6 pixels apart, with their left edges aligned
        // to m_restore. The table fills the space to their left, leaving a 6-pixel gap, and runs
        // from under the label to the bottom edge.
        FormLayoutEngine.layoutControl(this, "m_msg.top=form.top,"+
            "m_msg.left=form.left,m_msg.right=form.right,"+
            "m_lbl.left=form.left,m_lbl.top=m_msg.bottom+12,"+
            "m_properties.right=form.right,m_set.right=form.right,"+
            "m_set.top=m_properties.bottom+6,"+
            "m_restore.right=form.right,"+
            "m_restore.top=m_set.bottom+6,"+
            "m_properties.left=m_restore.left,m_set.left=m_restore.left,"+
            "m_table.left=form.left,"+
            "m_table.right=m_restore.left-6,"+
            "m_table.top=m_lbl.bottom,m_table.bottom=form.bottom,"+
            "m_properties.top=m_table.top");
        TabOrder.setTabOrder("m_msg, m_lbl, m_table, m_properties, m_set, m_restore", this);
    }
    #endregion constructors

    #region methods
    //
    //  Public methods
    //
    public virtual void setEventHandlerInfo(EventHandlerInfo info)
    {
        // An existing current profile name is kept when the info changes, and only a null or empty
        // one falls back to ClientDefault. A null info empties the table but leaves m_current
        // unchanged.
        m_info = info;
        if (m_info != null)
        {
            m_profileNames = m_info.getProfileNames();
            if (m_current == null || m_current.Equals(EMPTY_STRING))
                m_current = getDefaultProfile();
        }
        else
            m_profileNames = null;
        // Rebuilds the table so that the row count and the icons match the new names.
        m_table.fireStructureChanged();
    }

    public virtual EventHandlerInfo getEventHandlerInfo()
    {
        return m_info;
    }

    /// <summary>
    /// A null or empty name selects the default. The name is not checked against m_profileNames, so
    /// a name that no profile has leaves no row with the current-profile icon.
    /// </summary>
    public virtual void setProfileName(String profile)
    {
        if (profile != null && !profile.Equals(EMPTY_STRING))
            m_current = profile;
        else
            m_current = getDefaultProfile();
        m_table.fireStructureChanged();
    }

    public virtual String getProfileName()
    {
        return m_current;
    }

    //
    //	Private methods
    //

    private String getDefaultProfile()
    {
        // Returns the info's ClientDefault property as a string. It returns empty when there is no
        // info or the property is null.
        if (m_info != null)
        {
            Object profile = m_info.getProperty(CLIENT_DEFAULT);
            if (profile != null)
                return profile.ToString();
        }
        return EMPTY_STRING;
    }

    /// <summary>
    /// Does nothing when no names are loaded, no row is selected, or the info has no profile for
    /// the selected name.
    /// </summary>
    private void showProperties()
    {
        if (m_profileNames != null)
        {
            Object selection = m_table.getSingleSelection();
            if (selection != null)
            {
                EventHandlerProfile profile =
                    m_info.getProfile(selection.ToString());
                if (profile != null)
                {
                    MPXProfileViewerComponent viewer =
                        new MPXProfileViewerComponent();
                    viewer.setEventHandlerProfile(profile);

                    OkCancelDialog viewerDlg =
                        new OkCancelDialog(profile.getName());
                    viewerDlg.addCenterControl(viewer);
                    viewerDlg.setOkInvisible(
                        Res.getActionInfo(
                        ResIDs.MPX_PROFILE_VIEWER_DLG_CLOSE_BTN_ACTION));
                    // ShowDialog is modal, so the dialog is disposed only after the user closes
                    // it.
                    viewerDlg.ShowDialog(this);

                    viewerDlg.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Makes the selected profile current, rebuilds the table so the icon moves to that row, then
    /// selects the same row object again.
    /// </summary>
    private void setCurrent()
    {
        if (m_profileNames != null)
        {
            Object selection = m_table.getSingleSelection();
            if (selection != null)
            {
                // The row string is the profile-name key, while the icon test compares m_current
                // with profile.getName(). The mark appears only when the two agree.
                m_current = selection.ToString();
                m_table.fireStructureChanged();
                m_table.selectObject(selection);
            }
        }
    }
    #endregion methods

#region InitializeComponent
    /// <summary>
    /// Besides creating the controls, this is where the button and table event handlers are
    /// attached.
    /// </summary>
    private void InitializeComponent()
    {

        m_properties = new System.Windows.Forms.Button();
        m_set = new System.Windows.Forms.Button();
        m_restore = new System.Windows.Forms.Button();
        m_lbl = new System.Windows.Forms.Label();
        m_msg = ButtonFactory.createTextBoxNote(this);
        m_table = new MPXTable(this);
        SuspendLayout();

        //
        // m_properties
        //
        m_properties.Name = "m_properties";
        m_properties.Text = Res.getActionInfo(
            ResIDs.MPX_PROFILE_DLG_PROPERTIES_BTN_ACTION).getText();
        m_properties.Click += new EventHandler(this.propsClicked);

        //
        // m_set
        //
        m_set.Name = "m_set";
        m_set.Text = Res.getActionInfo(ResIDs.MPX_PROFILE_DLG_SET_BTN_ACTION).
            getText();
        m_set.Click += new EventHandler(this.setClicked);

        //
        // m_restore
        //
        m_restore.Name = "m_restore";
        m_restore.Text = Res.getActionInfo(
            ResIDs.MPX_PROFILE_DLG_RESTORE_DEFAULT_BTN_ACTION).getText();
        m_restore.Click += new EventHandler(this.restoreClicked);

        //
        // m_lbl
        //
        m_lbl.Name = "m_lbl";
        m_lbl.Text = Res.getActionInfo(
            ResIDs.MPX_PROFILE_DLG_MPX_PROFILES_LBL_ACTION).getText();

        //
        // m_msg
        //
        m_msg.Name = "m_msg";
        m_msg.Text = Res.getString(ResIDs.MPX_PROFILE_DLG_MPX_NOTE);
        m_msg.Multiline = true;
        m_msg.BackColor = BackColor;
        m_msg.BorderStyle = BorderStyle.None;
        m_msg.ReadOnly = true;
        m_msg.Size = new System.Drawing.Size(100, 30);

        //
        // m_table
        //
        m_table.Name = "m_table";
        m_table.addGridViewClickHandler(new EventHandler(this.tableClicked));
        m_table.addGridViewDoubleClickHandler(new EventHandler(this.
            tableDblClicked));
        m_table.addGridViewKeyPressHandler(new KeyPressEventHandler(this.
            tableKeyPressed));
        //
        // MPXProfilesComponent
        //
        Controls.Add(m_properties);
        Controls.Add(m_set);
        Controls.Add(m_restore);
        Controls.Add(m_lbl);
        Controls.Add(m_msg);
        Controls.Add(m_table);
        Name = "MPXProfilesComponent";
        Size = new System.Drawing.Size(450, 280);
        ResumeLayout(false);
    }
#endregion

    #region listener_methods
    private void propsClicked(Object sender, EventArgs e)
    {
        showProperties();
    }

    private void setClicked(Object sender, EventArgs e)
    {
        setCurrent();
    }

    private void restoreClicked(Object sender, EventArgs e)
    {
        // The selection is read before the rebuild and applied again afterwards, in the same way
        // as setCurrent.
        Object selected = null;
        if (m_profileNames != null)
            selected = m_table.getSingleSelection();

        m_current = getDefaultProfile();
        m_table.fireStructureChanged();
        if (selected != null)
            m_table.selectObject(selected);
    }

    /// <summary>
    /// Enables Properties and Set only while a row is selected; with no names loaded, the button
    /// states stay as they are.
    /// </summary>
    private void tableClicked(Object sender, EventArgs e)
    {
        if (m_profileNames != null)
        {
            Object selection = m_table.getSingleSelection();
            if (selection != null)
            {
                m_properties.Enabled = true;
                m_set.Enabled = true;
            }
            else
            {
                m_properties.Enabled = false;
                m_set.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Updates the buttons in the same way as a single click and also opens the properties dialog
    /// for the selected row.
    /// </summary>
    private void tableDblClicked(Object sender, EventArgs e)
    {
        if (m_profileNames != null)
        {
            Object selection = m_table.getSingleSelection();
            if (selection != null)
            {
                m_properties.Enabled = true;
                m_set.Enabled = true;
                showProperties();
            }
            else
            {
                m_properties.Enabled = false;
                m_set.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Enter makes the selected row current, the same as the Set button; this handler ignores every
    /// other key.
    /// </summary>
    private void tableKeyPressed(Object sender, KeyPressEventArgs e)
    {
        if ((char)e.KeyChar == (char)ENTER)
            setCurrent();
    }
    #endregion listener_methods

    #region inner_classes
    //
    //	Model, view, and content classes for the table, inner classes
    //

    class MPXTableModel : ITableModel
    {
        private MPXProfilesComponent outerClass;

        public MPXTableModel(MPXProfilesComponent outerInstance)
        {
            outerClass = outerInstance;
        }

        public virtual int getRowCount()
        {
            // A null name list gives zero rows, so getRowObject is never asked to index a null
            // array.
            if (outerClass.m_profileNames == null)
                return 0;
            else
                return outerClass.m_profileNames.Length;
        }

        public virtual int getColumnCount()
        {
            return 2;
        }

        /// <summary>
        /// Column 0 shows the profile name with its icon and column 1 the description; any other
        /// index yields null.
        /// </summary>
        public virtual ITableColumn getTableColumn(int col)
        {
            if (col == 0)
                return new Name(this);
            if (col == 1)
                return new Description(this);
            else
                return null;
        }

        public virtual Object getRowObject(int row)
        {
            // The row object is the profile-name string from m_profileNames, and the row must be
            // in range.
            if (outerClass.m_profileNames != null)
                return (Object)outerClass.m_profileNames[row];
            else
                return null;
        }

        //
        //	Model, view, and content classes for the individual columns
        //

        public class Name: ITableColumn
        {
            private MPXProfilesComponent.MPXTableModel outerClass;

            public Name(MPXProfilesComponent.MPXTableModel outerInstance)
            {
                outerClass = outerInstance;
            }

            /// <summary>
            /// Shows the looked-up profile's getName() rather than the row string; a name the info
            /// cannot resolve shows as empty.
            /// </summary>
            public virtual String getDisplayValue(Object rowObject)
            {
                if (rowObject != null)
                {
                    EventHandlerProfile profile = outerClass.outerClass.m_info.
                        getProfile(rowObject.ToString());
                    if (profile != null)
                        return profile.getName();
                }
                return EMPTY_STRING;
            }

            public virtual String getColumnDisplayName()
            {
                return Res.getString(ResIDs.MPX_PROFILE_DLG_NAME_COLUMN);
            }

            public virtual HAlign getHorizontalAlignment()
            {
                return HAlign.LEADING;
            }

            /// <summary>
            /// Returns icon index 0 of mpxchk.gif for the current profile and index 2 for every
            /// other profile. It returns null when the row's profile cannot be found.
            /// </summary>
            public virtual com.elrevia.starteam.gui.view.IconInfo
                getIcon(Object rowObject)
            {
                if (rowObject != null)
                {
                    EventHandlerProfile profile = outerClass.outerClass.m_info.
                        getProfile(rowObject.ToString());
                    if (profile != null)
                    {
                        if (outerClass.outerClass.m_current.Equals(profile.getName()) == true)
                            return new com.elrevia.starteam.gui.view.IconInfo(MPX_ICON, 0);
                        else
                            return new com.elrevia.starteam.gui.view.IconInfo(MPX_ICON, 2);
                    }
                }
                return null;
            }

            public virtual bool isBold(Object rowObject)
            {
                return false;
            }
        }

        public class Description: ITableColumn
        {
            private MPXProfilesComponent.MPXTableModel outerClass;

            public Description(MPXProfilesComponent.MPXTableModel outerInstance)
            {
                outerClass = outerInstance;
            }

            /// <summary>
            /// Shows the description of the profile looked up by the row's name, or an empty cell
            /// when the info has no such profile.
            /// </summary>
            public virtual String getDisplayValue(Object rowObject)
            {
                if (rowObject != null)
                {
                    EventHandlerProfile profile = outerClass.outerClass.m_info.
                        getProfile(rowObject.ToString());
                    if (profile != null)
                        return profile.getDescription();
                }
                return EMPTY_STRING;
            }

            public virtual String getColumnDisplayName()
            {
                return Res.getString(ResIDs.
                    MPX_PROFILE_DLG_DESCRIPTION_COLUMN);
            }

            public virtual HAlign getHorizontalAlignment()
            {
                return HAlign.LEADING;
            }

            public virtual com.elrevia.starteam.gui.view.IconInfo
                getIcon(Object rowObject)
            {
                return null;
            }

            public virtual bool isBold(Object rowObject)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Table that allows one selected row at a time; the component reads the selection through
    /// getSingleSelection, and the overridden callbacks do nothing.
    /// </summary>
    class MPXTable: Table
    {
        public MPXTable(MPXProfilesComponent outerInstance)
        {
            setMultiSelect(false);
        }

        public override void startSelection() {}

        public override void gatherSelection(Object o) {}

        public override void endSelection() {}
    }
#endregion inner_classes
}
}
