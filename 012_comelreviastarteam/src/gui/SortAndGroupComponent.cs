/*
 * A user control of MAX stacked group boxes lets the user build an ordered list of sort and group
 * keys, each row holding a property combo box, a group-by checkbox, a sort options button and
 * ascending/descending radios. The model supplies the properties. populate fills every combo with
 * a "none" entry at index 0 followed by those properties, kept in m_props so that combo index n
 * maps to m_props element n-1. fixEnabled keeps the set rows a contiguous prefix. setSelectedInfo
 * and getSelectedInfo convert between the rows and GroupSortInfo arrays.
 */
using System;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// I am the separate from the actual dialog that allows one to choose how things are sorted and grouped.
	/// </summary>
	public class SortAndGroupComponent : UserControl
	{
		
		/// <summary>
		/// Number of sort levels; every control array and m_sortOpts is sized by it.
		/// </summary>
		public const int MAX = 4;
		/// <summary>
		/// Each box is shifted this many pixels right of the box above, so box 3 sits 30 pixels
		/// right of box 0.
		/// </summary>
		private const int INDENT = 10;
		
		public ComboBox[] m_sortBy;
		public CheckBox[] m_groupBy;
		private Button[] m_sortOptions;
		public RadioButton[] m_asc, m_desc;
		private GroupBox[] m_boxes;
		private Button m_clear;
		public CheckBox m_advanced;
		/// <summary>
		/// Per-row sort options, constructed as (isText, isCase) to match getIsText and getIsCase;
		/// the default is (true, false).
		/// </summary>
		public com.elrevia.starteam.gui.model.SortOpts[] m_sortOpts;
		/// <summary>
		/// Held true while combos are changed in code so that selectionChanged ignores the
		/// SelectedIndexChanged events this raises.
		/// </summary>
		private bool m_changingModel = false;
		public com.elrevia.starteam.gui.model.SortAndGroupModel m_model;
		/// <summary>
		/// Combo index i above 0 corresponds to elementAt(i - 1); rebuilt by every populate.
		/// </summary>
		public java.util.Vector m_props = null;
		private const string EMPTY = "";
		
		/// <summary>
		/// Constructor.  Sets up the main form and the specific layout controllers.
		/// </summary>
		public SortAndGroupComponent() : base()
		{
			// The arrays must exist before InitializeComponent, which fills them by index.
			m_sortBy = new ComboBox[MAX];
			m_groupBy = new CheckBox[MAX];
			m_sortOptions = new Button[MAX];
			m_asc = new RadioButton[MAX];
			m_desc = new RadioButton[MAX];
			m_boxes = new GroupBox[MAX];
			m_sortOpts = new com.elrevia.starteam.gui.model.SortOpts[MAX];
			
			InitializeComponent();
			
			// The model is set before configureData because populate reads its properties.
			this.setModel(new com.elrevia.starteam.gui.model.SortAndGroupModel());
			this.configureData();
			// Every combo is at "none" here, so only the first combo ends up enabled.
			this.fixEnabled();
			
			String layoutLine = EMPTY;
			String tabOrder = EMPTY;
			for (int i = 0; i < MAX; i++)
			{
				String sort = m_sortBy[i].Name;
				String group = m_groupBy[i].Name;
				String options = m_sortOptions[i].Name;
				String up = m_asc[i].Name;
				String down = m_desc[i].Name;
				
				// Places the combo at the top-left, the group checkbox and options button on the
				// next row, stretches the combo to the button's right edge and stacks the radios
				// to the right of the combo.
				layoutControl(m_boxes[i], sort + ".left=form.left+6," + sort + ".top=form.top+18,"
					+ group + ".left=" + sort + ".left+3," + group + ".top=" + sort + ".bottom+3,"
					+ options + ".top=" + sort + ".bottom+3," + options + ".left=" + group + ".right+3,"
					+ sort + ".right=" + options + ".right," + up + ".top=" + sort + ".top,"
					+ up + ".left=" + sort + ".right+12," + down + ".top=" + up + ".bottom+3,"
					+ down + ".left=" + up + ".left");
					
				TabOrder.setTabOrder(sort + ", " + group + ", " + options + ", " + up + ", " + down, m_boxes[i]);
				
				String boxName = m_boxes[i].Name;
				String extra = EMPTY;
				// The first box is anchored at the form corner; each later box goes 6 below and
				// INDENT right of the previous one.
				if (i == 0)
					extra = boxName + ".left=form.left," + boxName + ".top=form.top,";
				else
				{
					String previous = m_boxes[i - 1].Name;
					extra = boxName + ".left=" + previous + ".left+" + INDENT + "," + boxName
						+ ".top=" + previous + ".bottom+6,";
				}
				
				layoutLine += extra;
				tabOrder += boxName + ", ";
			}
			
			String lastGroup = m_boxes[MAX - 1].Name;
			String lastLine = "m_advanced.left=form.left,m_advanced.top=" + lastGroup + ".bottom+12,"
				+ "m_clear.right=form.right,m_clear.top=form.top";
				
			layoutLine += lastLine;
			tabOrder += "m_advanced";
			
			// Constraints for all boxes, the advanced checkbox and the clear button are applied in
			// one pass.
			layoutControl(this, layoutLine);
			TabOrder.setTabOrder(tabOrder, this);
		}
		
		public virtual void setModel(com.elrevia.starteam.gui.model.SortAndGroupModel model)
		{
			m_model = model;
		}
		
		public virtual com.elrevia.starteam.gui.model.SortAndGroupModel getModel()
		{
			return m_model;
		}
		
		public virtual void initFromType(com.quavavio.starteam.Type type)
		{
			m_model.initFromType(type);
			this.populate();
			this.fixEnabled();
		}
		
		/// <summary>
		/// Empties and resets the properties in the combo boxes.
		/// </summary>
		public virtual void populate()
		{
			Property[] props = m_model.getProperties();
			m_props = new java.util.Vector();
			
			String[] propNames = new String[props.Length + 1];
			propNames[0] = Res.getString(ResIDs.SORT_NONE_OPTION);
			
			for (int i = 0; i < props.Length; i++)
			{
				m_props.addElement(props[i]);
				propNames[i + 1] = com.elrevia.starteam.gui.model.SDKDisplayNames.getPropertyDisplayName(props[i]);
			}
			
			for (int i = 0; i < MAX; i++)
			{
				// Clearing the items and resetting SelectedIndex both raise SelectedIndexChanged,
				// so the flag is set around them.
				m_changingModel = true;
				m_sortBy[i].Items.Clear();
				m_sortBy[i].Items.AddRange(propNames);
				// Every selection resets to "none"; showAdvanced restores the previous selections
				// afterwards.
				m_sortBy[i].SelectedIndex = 0;
				m_changingModel = false;
			}
		}
		
		private void configureData()
		{
			for (int i = 0; i < MAX; i++)
				m_sortOpts[i] = new com.elrevia.starteam.gui.model.SortOpts(true, false);
			
			populate();
		}
		
		public virtual void clearAll()
		{
			// Through selectionChanged and fixEnabled, resetting row 0 clears and disables every
			// later row; fixGroups(0) then unchecks all group boxes.
			m_sortBy[0].SelectedIndex = 0;
			m_groupBy[0].Checked = false;
			fixGroups(0);
		}
		
		/// <summary>
		/// Check or uncheck all the preceding groups if {@param spot} is checked or unchecked.
		/// </summary>
		/// <param name="spot">Which group was changed
		/// </param>
		public virtual void fixGroups(int spot)
		{
			// Grouping stays a prefix: checking row 2 checks rows 0 and 1, and unchecking row 1
			// unchecks rows 2 and 3.
			if (m_groupBy[spot].Checked)
			{
				for (int i = 0; i < spot; i++)
					m_groupBy[i].Checked = true;
			}
			else
			{
				for (int i = spot + 1; i < MAX; i++)
					m_groupBy[i].Checked = false;
			}
		}
		
		/// <summary>
		/// Fix the enabled state of all the controls.  Specifically, make sure all the sort boxes without
		/// properties are disabled, the group ones are enabled, the options ones are properly enabled, and
		/// the ascending and descending checkboxes are set.
		/// </summary>
		public virtual void fixEnabled()
		{
			// Walks rows while a property is selected and stops at the first "none" row, or at
			// MAX.
			int lastSort = 0;
			for (; lastSort < MAX; lastSort++)
			{
				int index = m_sortBy[lastSort].SelectedIndex;
				if (index > 0)
				{
					m_groupBy[lastSort].Enabled = true;
					Property prop = ((Property)this.m_props.elementAt(index - 1));
					// The options button is enabled only for user, object, enumerated, view-ID and
					// text properties.
					switch (prop.getTypeCode())
					{
						case Property.Types.USER_ID: 
						case Property.Types.OBJECT_ID: 
						case Property.Types.ENUMERATED: 
						case Property.Types.VIEW_ID: 
						case Property.Types.TEXT: 
							m_sortOptions[lastSort].Enabled = true;
							break;
						
						default: 
							m_sortOptions[lastSort].Enabled = false;
							break;
					}
					
					m_asc[lastSort].Enabled = true;
					m_desc[lastSort].Enabled = true;
				}
				else
					break;
			}
			
			// From the first unset row on, controls are disabled and direction resets to
			// ascending, but that row's combo stays enabled so the next level can be added. If
			// rows 0 and 1 are set, row 2's combo is enabled and row 3's is disabled.
			for (int i = lastSort; i < MAX; i++)
			{
				if (i != 0)
				{
					m_sortBy[i].Enabled = false;
					// The combo is disabled before its index is reset, so selectionChanged ignores
					// the event instead of calling fixEnabled again.
					m_sortBy[i].SelectedIndex = 0;
				}
				
				if (i == lastSort)
					m_sortBy[i].Enabled = true;
				m_groupBy[i].Enabled = false;
				m_sortOptions[i].Enabled = false;
				m_asc[i].Enabled = false;
				m_desc[i].Enabled = false;
				
				m_asc[i].Checked = true;
			}
		}
		
		/// <summary>
		/// Set the new sort and group fields given a set of {@link GroupSortInfo} objects that were retrieved from a
		/// previous session.
		/// </summary>
		/// <param name="info">Array of {@link GroupSortInfo} objects.
		/// </param>
		public virtual void setSelectedInfo(GroupSortInfo[] info)
		{
			// Entries fill rows in order; selecting a property in row i runs selectionChanged and
			// fixEnabled, which enables row i + 1 before it is filled.
			for (int i = 0; i < info.Length; i++)
			{
				GroupSortInfo in_Renamed = info[i];
				int propID = in_Renamed.getPropertyID();
				Property p = m_model.getPropertyForID(propID);
				
				// Checking this runs showAdvanced, which repopulates so that advanced properties
				// are in m_props before the indexOf below.
				if (p.isAdvanced())
					m_advanced.Checked = true;
				
				int index = m_props.indexOf(p);
				if (index >= 0)
					m_sortBy[i].SelectedIndex = index + 1;
				
				else
					m_sortBy[i].SelectedIndex = 0;
				
				m_groupBy[i].Checked = in_Renamed.isGroup();
				m_asc[i].Checked = in_Renamed.isAscending();
				m_desc[i].Checked = ! in_Renamed.isAscending();
				// Set after the selection, which overwrites the default options that
				// selectionChanged just stored for this row.
				m_sortOpts[i] = new com.elrevia.starteam.gui.model.SortOpts(in_Renamed.isByTextValue(), in_Renamed.isCaseSensitive());
			}
		}
		
		/// <summary>
		/// Get a set of GroupSortInfo objects representing all the changes the user made to the selection
		/// boxes.
		/// </summary>
		/// <returns>A list of GroupSortInfo objects.
		/// </returns>
		public virtual GroupSortInfo[] getSelectedInfo()
		{
			// Counts only the leading rows with a property, so the result has 0 to MAX entries.
			int length = 0;
			for (int i = 0; i < MAX; i++)
				if (m_sortBy[i].SelectedIndex != 0)
					length += 1;
				else
					break;

			GroupSortInfo[] info = new GroupSortInfo[length];
			for (int i = 0; i < length; i++)
			{
				int index = m_sortBy[i].SelectedIndex;
				Property prop = ((Property)this.m_props.elementAt(index - 1));
				int id = prop.getID();
				bool group = m_groupBy[i].Checked;
				bool asc = m_asc[i].Checked;
				info[i] = new GroupSortInfo(group, id, asc);
				info[i].setByTextValue(m_sortOpts[i].getIsText());
				info[i].setCaseSensitive(m_sortOpts[i].getIsCase());
			}
			
			return info;
		}
		
		public virtual void showAdvanced(bool adv)
		{
			// The model's property list changes, so selections are captured as Property objects
			// before populate resets the combos and then mapped back by indexOf; a property no
			// longer listed becomes "none".
			m_model.showAdvanced(adv);
			
			Property[] currentSelections = new Property[MAX];
			for (int i = 0; i < MAX; i++)
			{
				int index = m_sortBy[i].SelectedIndex;
				currentSelections[i] = null;
				if (index > 0)
					currentSelections[i] = ((Property)this.m_props.elementAt(index - 1));
			}
			
			this.populate();
			
			// Held across the whole restore; otherwise restoring row 0 would trigger fixEnabled
			// and wipe later rows before they are restored.
			m_changingModel = true;
			for (int i = 0; i < MAX; i++)
			{
				if (currentSelections[i] != null)
				{
					int index = m_props.indexOf(currentSelections[i]);
					if (index >= 0)
						m_sortBy[i].SelectedIndex = index + 1;
					
					else
						m_sortBy[i].SelectedIndex = 0;
				}
				
				else
				{
					m_sortBy[i].SelectedIndex = 0;
				}
			}
			m_changingModel = false;
			this.fixEnabled();
		}
		
		/// <summary>
		/// Return the dialog title.
		/// </summary>
		/// <returns> the dialog title
		/// </returns>
		public virtual String getDialogTitle()
		{
			return Res.getString(ResIDs.SORT_AND_GROUP_DIALOG_TITLE);
		}
		
		/// <summary>
		/// Layout the control using the specified constraints.
		/// </summary>
		/// <param name="control">- the control to layout<br>
		/// </param>
		/// <param name="constraints">- the constraints to use when laying out the component<br>
		/// <b>requires: </b> control != null<br>
		/// constraints != null<br>
		/// <b>effects: </b> lays out the component using the given constraints
		/// </param>
		private void layoutControl(Control control, String constraints)
		{
			// A new engine is created on each call.
			FormLayoutEngine engine = new FormLayoutEngine();
			engine.setConstraints(constraints);
			engine.SetEnabled(control, true);
		}
		
		private void InitializeComponent()
		{
			m_clear = new Button();
			m_advanced = new CheckBox();
			this.SuspendLayout();
			int i;
			
			for (i = 0; i < MAX; i++)
			{
				m_sortBy[i] = new ComboBox();
				m_sortBy[i].Name = "m_sortBy" + i;
				m_sortBy[i].Enabled = false;
				m_sortBy[i].SelectedIndexChanged += new EventHandler(this.selectionChanged);
				
				m_groupBy[i] = new CheckBox();
				m_groupBy[i].Name = "m_groupBy" + i;
				m_groupBy[i].Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_GROUP_BY_CHECKBOX_ACTION).getText();
				m_groupBy[i].CheckedChanged += new EventHandler(this.groupChanged);
				
				m_sortOptions[i] = new Button();
				m_sortOptions[i].Name = "m_sortOptions" + i;
				m_sortOptions[i].Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_SORT_OPTIONS_BUTTON_ACTION).getText();
				m_sortOptions[i].Click += new EventHandler(this.sortClicked);
				
				m_asc[i] = new RadioButton();
				m_asc[i].Name = "m_asc" + i;
				m_asc[i].Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_ASCENDING_RADIO_ACTION).getText();
				m_asc[i].Checked = true;
				
				m_desc[i] = new RadioButton();
				m_desc[i].Name = "m_desc" + i;
				m_desc[i].Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_DESCENDING_RADIO_ACTION).getText();
				
				m_boxes[i] = new GroupBox();
				m_boxes[i].Name = "m_boxes" + i;
				m_boxes[i].Text = Res.getString(ResIDs.THEN_BY_TITLE_BORDER);
				if (i == 0)
					m_boxes[i].Text = Res.getString(ResIDs.FIRST_BY_TITLE_BORDER);
				
				m_boxes[i].Controls.Add(m_sortBy[i]);
				m_boxes[i].Controls.Add(m_groupBy[i]);
				m_boxes[i].Controls.Add(m_sortOptions[i]);
				m_boxes[i].Controls.Add(m_asc[i]);
				m_boxes[i].Controls.Add(m_desc[i]);
				
				this.Controls.Add(m_boxes[i]);
			}
			
			m_clear.Name = "m_clear";
			m_clear.Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_CLEAR_ALL_BUTTON_ACTION).getText();
			m_clear.Click += new EventHandler(this.clearClicked);
			
			m_advanced.Name = "m_advanced";
			m_advanced.Text = Res.getActionInfo(ResIDs.SORT_AND_GROUP_ADVANCED_FIELDS_CHECKBOX_ACTION).getText();
			m_advanced.CheckedChanged += new EventHandler(this.advancedChecked);
			
			this.Controls.Add(m_clear);
			this.Controls.Add(m_advanced);
			
			this.Name = "SortAndGroupComponent";
			int w = 440, h = 375;
			
			this.Size = new Size(w, h);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Finds the row by comparing the sender with each combo.
		/// </summary>
		private void selectionChanged(Object sender, System.EventArgs e)
		{
			int index = -1;
			for (int i = 0; i < MAX; i++)
				if (m_sortBy[i].Equals(sender))
				{
					index = i;
					break;
				}
			
			if (! m_changingModel && m_sortBy[index].Enabled)
			{
				int spot = m_sortBy[index].SelectedIndex;
				// SelectedIndex is -1 while the items are cleared.
				if (spot != - 1)
				{
					this.fixEnabled();
					if (spot > 0)
					{
						Property prop = ((Property)this.m_props.elementAt(spot - 1));
						switch (prop.getTypeCode())
						{
							
							// Choosing an ID or enumerated property resets the row to sort by
							// internal key (false, false); any other type resets it to text (true,
							// false).
							case Property.Types.USER_ID: 
							case Property.Types.OBJECT_ID: 
							case Property.Types.ENUMERATED: 
							case Property.Types.VIEW_ID: 
								m_sortOpts[index] = new com.elrevia.starteam.gui.model.SortOpts(false, false);
								return ;
							
							default: 
								m_sortOpts[index] = new com.elrevia.starteam.gui.model.SortOpts(true, false);
								break;
						}
					}
				}
			}
		}
		
		private void groupChanged(Object sender, System.EventArgs e)
		{
			int index = -1;
			for (int i = 0; i < MAX; i++)
				if (m_groupBy[i].Equals(sender))
				{
					index = i;
					break;
				}
			
			fixGroups(index);
		}
		
		/// <summary>
		/// Opens a modal dialog preset with the row's options and stores the new options only on
		/// OK; the dialog is disposed either way.
		/// </summary>
		private void sortClicked(Object sender, System.EventArgs e)
		{
			int index = -1;
			for (int i = 0; i < MAX; i++)
				if (m_sortOptions[i].Equals(sender))
				{
					index = i;
					break;
				}
			
			int spot = m_sortBy[index].SelectedIndex;
			if (spot > 0)
			{
				Property prop = ((Property)this.m_props.elementAt(spot - 1));
				SortOptionsComponent component = new SortOptionsComponent();
				component.setProperty(prop);
				component.setText(m_sortOpts[index].getIsText());
				component.setCase(m_sortOpts[index].getIsCase());
				OkCancelDialog dish = new OkCancelDialog(Res.getString(ResIDs.SORT_OPTIONS_DIALOG_TITLE));
				dish.addCenterControl(component);
				dish.ShowDialog(this);
				
				if (dish.getIsOK())
					m_sortOpts[index] = new com.elrevia.starteam.gui.model.SortOpts(component.isText(), component.isCase());
				dish.Dispose();
			}
		}
		
		/// <summary>
		/// Repopulates the combos with or without advanced properties, keeping the current
		/// selections where they are still listed.
		/// </summary>
		private void advancedChecked(Object sender, System.EventArgs e)
		{
			showAdvanced(m_advanced.Checked);
		}
		
		private void clearClicked(Object sender, System.EventArgs e)
		{
			clearAll();
		}
	} //SortAndGroupComponent
}
