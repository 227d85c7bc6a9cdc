/*
 * A read-only panel that shows one event handler profile: a label, a non-editable multi-line
 * description box, and a two-column, single-select table of the profile's property names and
 * values. setEventHandlerProfile stores the profile and caches its property names in
 * m_propertyNames. The nested table model reads m_propertyNames each time it is asked for rows.
 * The Value column looks each name up again on the stored profile. The constructor must run
 * InitializeComponent before it attaches the model and lays out, because both use the controls it
 * creates.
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
public class MPXProfileViewerComponent : UserControl
{
    #region constants
    //
    // Private static variables
    //
    private const string EMPTY_STRING = "";
    #endregion constants

    #region variables
    //
    // Private variables
    //
    private EventHandlerProfile m_profile = null;
    /// <summary>
    /// Row source for the table, with one entry per property of the current profile; null when no
    /// profile is set, which gives zero rows.
    /// </summary>
    private string[] m_propertyNames = null;
    private MPXTable m_table;
    private System.Windows.Forms.TextBox m_desc;
    private Label m_lbl;
    #endregion variables

    #region constructors
    //
    // Constructors
    //
    public MPXProfileViewerComponent(): base()
    {
        InitializeComponent();
        // The model keeps a back-reference to this control, so each query sees the current
        // m_propertyNames and m_profile rather than values captured here.
        m_table.setModel(new MPXTableModel(this));
        // Stacks the label, the description and the table from top to bottom, with a 6-pixel gap
        // under the description. The description and the table stretch to both side edges, and the
        // table runs to the bottom edge.
        FormLayoutEngine.layoutControl(this, "m_lbl.left=form.left,m_lbl.top="+
            "form.top,m_desc.left=form.left,"+
            "m_desc.right=form.right,m_desc.top=m_lbl.bottom,"+
            "m_table.left=form.left,m_table.right=form.right,"+
            "m_table.top=m_desc.bottom+6,m_table.bottom=form.bottom");
        TabOrder.setTabOrder("m_lbl, m_desc, m_table", this);
    }
    #endregion constructors

#region methods
    //
    // Public methods
    //
    public virtual void setEventHandlerProfile(EventHandlerProfile profile)
    {
        // A null profile clears both the row source and the description, so no content from an
        // earlier profile stays visible.
        m_profile = profile;
        if (m_profile != null)
        {
            // The order of this array sets the row order in the table.
            m_propertyNames = m_profile.getPropertyNames();
            m_desc.Text = m_profile.getDescription();
        }
        else
        {
            m_propertyNames = null;
            m_desc.Text = EMPTY_STRING;
        }
    }

    public virtual EventHandlerProfile getEventHandlerProfile()
    {
        return m_profile;
    }
#endregion methods



#region InitializeComponent
    /// <summary>
    /// Creates the three child controls and sets their fixed properties, with layout suspended
    /// while they are added.
    /// </summary>
    private void InitializeComponent()
    {
        m_desc = ButtonFactory.createTextBoxNote(this);
        m_lbl = new System.Windows.Forms.Label();
        m_table = new MPXTable(this);
        SuspendLayout();

        //
        // m_desc
        //
        m_desc.Name = "m_desc";
        m_desc.Text = EMPTY_STRING;
        m_desc.Multiline = true;
        m_desc.BackColor = BackColor;
        m_desc.ReadOnly = true;
        m_desc.Size = new System.Drawing.Size(100, 60);

        //
        // m_lbl
        //
        m_lbl.Name = "m_lbl";
        m_lbl.Text = Res.getActionInfo(
            ResIDs.MPX_PROFILE_VIEWER_DLG_DESCRIPTION_LBL_ACTION).getText();

        //
        // m_table
        //
        m_table.Name = "m_table";

        //
        // MPXProfileViewerComponent
        //
        Controls.Add(m_desc);
        Controls.Add(m_lbl);
        Controls.Add(m_table);
        Name = "MPXProfileViewerComponent";
        Size = new System.Drawing.Size(325, 400);
        ResumeLayout(false);
    }
#endregion

#region inner_classes
    //
    //	Model, view, and content classes for the table, inner classes
    //

    class MPXTableModel: ITableModel
    {
        private MPXProfileViewerComponent outerClass;

        public MPXTableModel(MPXProfileViewerComponent outerInstance)
        {
            outerClass = outerInstance;
        }

        /// <summary>
        /// With no profile set there are zero rows, so the table never asks for a row object from a
        /// null array.
        /// </summary>
        public virtual int getRowCount()
        {
            if (outerClass.m_propertyNames == null)
                return 0;
            else
                return outerClass.m_propertyNames.Length;
        }

        public virtual int getColumnCount()
        {
            return 2;
        }

        /// <summary>
        /// Column 0 shows the property name and column 1 its value; any other index yields null,
        /// which matches the count of 2.
        /// </summary>
        public virtual ITableColumn getTableColumn(int col)
        {
            if (col == 0)
                return new Name(this);
            if (col == 1)
                return new Value(this);
            else
                return null;
        }

        /// <summary>
        /// The row must lie in 0 to getRowCount()-1. The row object is the property-name string
        /// itself, which the Value column later uses as its lookup key.
        /// </summary>
        public virtual Object getRowObject(int row)
        {
            if (outerClass.m_propertyNames != null)
                return (Object)outerClass.m_propertyNames[row];
            else
                return null;
        }

        //
        //	Model, view, and content classes for the individual columns
        //

        public class Name: ITableColumn
        {
            private MPXProfileViewerComponent.MPXTableModel outerClass;

            public Name(MPXProfileViewerComponent.MPXTableModel outerInstance)
            {
                outerClass = outerInstance;
            }

            /// <summary>
            /// The row object is already the property name, so it is shown unchanged; a null row
            /// gives an empty cell.
            /// </summary>
            public virtual String getDisplayValue(Object rowObject)
            {
                if (rowObject != null)
                    return rowObject.ToString();
                return EMPTY_STRING;
            }

            public virtual String getColumnDisplayName()
            {
                return Res.getString(ResIDs.MPX_PROFILE_VIEWER_DLG_NAME_COLUMN_NAME);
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

        public class Value: ITableColumn
        {
            private MPXProfileViewerComponent.MPXTableModel outerClass;

            public Value(MPXProfileViewerComponent.MPXTableModel outerInstance)
            {
                outerClass = outerInstance;
            }

            /// <summary>
            /// Reads the value from the stored profile by the row's property name, and a null value
            /// shows as an empty cell. m_profile is non-null here because m_propertyNames, and so
            /// any row, exists only while a profile is set.
            /// </summary>
            public virtual String getDisplayValue(Object rowObject)
            {
                if (rowObject != null)
                {
                    Object value = outerClass.outerClass.m_profile.
                        getProperty(rowObject.ToString());
                    if (value != null)
                        return value.ToString();
                }
                return EMPTY_STRING;
            }

            public virtual String getColumnDisplayName()
            {
                return Res.getString(ResIDs.MPX_PROFILE_VIEWER_DLG_VALUE_COLUMN_NAME);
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
    /// Table that allows one selected row at a time; its overridden selection callbacks do nothing.
    /// </summary>
    class MPXTable: Table
    {
        public MPXTable(MPXProfileViewerComponent outerInstance)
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
