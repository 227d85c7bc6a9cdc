/*
 * Shows a grid with one row per VcsProject. Each row gives the project name, its association,
 * whether it is associated, whether it uses the group's association, and the logged-on user. A
 * path column is not displayed but maps each row back to its project. After construction,
 * Initialize must be called: it loads the projects, builds and sizes the table, and binds it
 * sorted by project name. The selection is kept in selectedRows, which mouse clicks and the
 * CurrentVcsProject setter update, raising rowSelectionChanged each time. Clicking a Use Group
 * cell toggles UsesParent on the selected projects. Column widths come from static ratios and
 * minimums shared by all instances.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.IO;

using Elrevia.StarTeam.IDE.Utils;
using Elrevia.StarTeam.IDE.UI.Dialogs;

namespace Elrevia.StarTeam.IDE.UI.Controls
{	
	/// <summary>
	/// Summary description for AssociationManagerControl.
	/// </summary>
	public class AssociationManagerControl : UserControl
	{
		// text area to display message
		private TextArea panelMsg;

		//Default min witdth
		private static int MinProjectCol  = 0;
		/// <summary>
		/// Minimum widths in pixels. They are seeded as ratio times grid width on the first sizing,
		/// then taken from user column drags, and their sum is the floor for the width used to size
		/// columns.
		/// </summary>
		private static int MinAssociationCol  = 0;
		private static int MinIsAssociatedCol  = 0;
		private static int MinUseParentCol = 0;
		private static int MinLogonUserCol = 0;
		/// <summary>
		/// Share of the usable width for each column. The group-mode defaults sum to 1.0
		/// (0.2+0.4+0.12+0.12+0.16), as do the no-group defaults set in ResizeColumns.
		/// </summary>
		private static float ProjectColRatio = 0.2F;
        private static float AssociationColRatio = 0.4F;
        private static float IsAssociatedColRatio = 0.12F;
        private static float UseParentColRatio = 0.12F;
        private static float LogonUserColRatio = 0.16F;
		/// <summary>
		/// RatioInit false makes ResizeColumns reset the ratios and minimums. HasGroup records
		/// whether a parent project existed at the last resize, so switching mode forces that
		/// reset.
		/// </summary>
		private static bool RatioInit = false;
		private static bool HasGroup = false;

		private static readonly string ProjectColName			= Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_PROJECT_NAME);
		private static readonly string AssociationColName		= Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_ASSOCIATION);
		private static readonly string IsAssociatedColName		= Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_IS_ASSOCIATED);
		private static readonly string UseParentColName			= Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_USE_GROUP);
		private static readonly string LogonUserColName			= Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_LOGGED_ON_USER);
		/// <summary>
		/// This column is never added to the table style, so it is not displayed. It is the key
		/// getVcsProjectByRow uses to find a row's project.
		/// </summary>
		private static readonly string ProjectFilePathColName	= "Project Path";
        /// <summary>
        /// Serves as both the DataTable name and the table style mapping name, and colWidthChanged
        /// looks the style up by it.
        /// </summary>
        private static readonly string TableName                = "Association Table";

		/// <summary>
		/// Initialize picks one of these two texts depending on whether a parent project exists.
		/// </summary>
		private static readonly string noGroupInstructions = Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_NOGROUPINSTRUCTIONS);
		private static readonly string groupInstructions  = Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_GROUPINSTRUCTIONS);
		
		private System.Windows.Forms.DataGrid dataGridAssociationManager;
        /// <summary>
        /// Stays null until Initialize builds it, and ResizeColumns does nothing while it is null.
        /// </summary>
        private DataTable tableAssociationManager = null;

		/// <summary>
		/// Filled by Initialize. Rows refer to these objects only through the project file path.
		/// </summary>
		private ArrayList vcsProjects = null;

		/// <summary>
		/// List of selected rows in dataGrid
		/// </summary>
		private ArrayList selectedRows = new ArrayList();

		/// <summary>
		/// Event for notifying row selection update
		/// </summary>
		public event EventHandler rowSelectionChanged;

		/// <summary>
		/// We need to maintain a reference to dialog that displays this control
		/// in order to update the buttons' status. Currently, UsesGroup checkbox
		/// status impacts the OK button status
		/// </summary>
		private AssociationManagerDialog m_dialog = null;

		/// <summary>
		/// Design component container
		/// </summary>
		private System.ComponentModel.Container components = null;		

		/// <summary>
		/// Constructor
		/// </summary>
		public AssociationManagerControl()
		{
            // InitializeComponent must run first because the layout string names panelMsg and the
            // grid it creates.
            InitializeComponent();
			LayoutComponents();
		}

		/// <summary>
		/// Must run once before refreshTable, CurrentVcsProject or the mouse handlers, which all
		/// dereference the table and project list. The table is built before ResizeColumns, which
		/// skips its work while the table is null.
		/// </summary>
		public void Initialize(AssociationManagerDialog dialog)
		{
			// maintain a reference to the associationManager dialog
			m_dialog = dialog;

			vcsProjects = VcsProject.GetProjects();
			panelMsg.Message = VcsProject.ParentProject==null?noGroupInstructions:groupInstructions;

			//Initialize table and its columns
			InitializeTable();
			// Installs the table style whose columns decide what the grid shows and how wide each
			// one is.
			ResizeColumns();

			// Databind
			setDataBinding("[" + ProjectColName + "]");
		}

		/// <summary>
		/// Get the currently selected row in VcsProject table
		/// </summary>
		/// <returns></returns>
		private DataRow getCurrentCellRow()
		{
			// CurrentRowIndex indexes the sorted DefaultView, not Rows, so the row must be looked
			// up through the view.
			int rowIndex = dataGridAssociationManager.CurrentRowIndex;
			DataView dataView = tableAssociationManager.DefaultView;
			DataRowView dataRowView = dataView[rowIndex];
			DataRow dataRow = dataRowView.Row;

			return dataRow;
		}

		/// <summary>
		/// Get VcsProject corresponding to a row in table
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private VcsProject getVcsProjectByRow(DataRow row)
		{
			// buildRowFromProject always fills this column, so the cast sees a string for every
			// built row.
			string projectFilePath = (string)row[ProjectFilePathColName];
			return getVcsProjectByProjectPath(projectFilePath);
		}

		/// <summary>
		/// Get VcsProject corresponding to a project file path
		/// </summary>
		/// <param name="projectFilePath"></param>
		/// <returns></returns>
		private VcsProject getVcsProjectByProjectPath(string projectFilePath)
		{
			// Linear search with a case-sensitive comparison, returning null when no project
			// matches. The CurrentVcsProject setter instead compares paths ignoring case.
			for(int i=0; i<vcsProjects.Count; i++) 
			{
				VcsProject vcsProject = (VcsProject)vcsProjects[i];
				if(vcsProject.ProjectFilePath.Equals(projectFilePath))
				{
					return vcsProject;
				}
			}
			return null;
		}
        
		/// <summary>
		/// Get selected rows in table
		/// </summary>
		/// <returns></returns>
		public ArrayList getSelectedVcsProjects()
		{
			// Projects are returned in the order rows were added to selectedRows, and an entry is
			// null when a row's path matches no project.
			ArrayList retVal = new ArrayList(selectedRows.Count);
			IEnumerator rows = selectedRows.GetEnumerator();
			while (rows.MoveNext()) 
			{
				DataRow row = rows.Current as DataRow;
				VcsProject vcsProject = getVcsProjectByRow(row);
				retVal.Add(vcsProject);
			}
			return retVal;
		}

		/// <summary>
		/// Create a table with the columns corresponding to an association
		/// </summary>
		private void InitializeTable()
		{
			//Create the table with its columns
			tableAssociationManager = new DataTable(TableName);
			// Use Parent is typed bool so the grid can show it as a checkbox; the group's own row
			// holds DBNull instead.
			DataColumn projectColumn = new DataColumn(ProjectColName, typeof(string));
			DataColumn associationColumn = new DataColumn(AssociationColName, typeof(string));
			DataColumn isAssociatedColumn = new DataColumn(IsAssociatedColName, typeof(string));
			DataColumn UseParentColumn = new DataColumn(UseParentColName, typeof(bool));
			DataColumn loginUserColumn = new DataColumn(LogonUserColName, typeof(string));
			DataColumn projectPathColumn = new DataColumn(ProjectFilePathColName, typeof(string));
			tableAssociationManager.Columns.Add(projectColumn);
			tableAssociationManager.Columns.Add(associationColumn);
			tableAssociationManager.Columns.Add(isAssociatedColumn);
			tableAssociationManager.Columns.Add(UseParentColumn);
			tableAssociationManager.Columns.Add(loginUserColumn);
			tableAssociationManager.Columns.Add(projectPathColumn);
			
			//Create one row per project
			refreshTable();
		}

		/// <summary>
		/// Writes all six columns of a row from a project. It serves both when rows are first built
		/// and when a Use Group toggle refreshes a row in place.
		/// </summary>
		private void buildRowFromProject(DataRow row, VcsProject vcsProject)
		{
			   
			// The displayed name drops folder and extension, e.g. "C:\src\App.csproj" becomes
			// "App".
			string vcsProjectName = Path.GetFileNameWithoutExtension(vcsProject.ProjectFilePath);
			bool isAssociated = vcsProject.isAssociated();
			
			string association;

			// The association text is shown only for projects associated on their own; a project
			// that uses the group association shows an empty cell.
			if (isAssociated && !vcsProject.UsesParent)
				association = vcsProject.Association.ToString();
			else
				association = string.Empty;

			// The "Group: " and "Project: " prefixes appear only in group mode. The group row is
			// found here by reference and below by path.
			if (VcsProject.ParentProject != null) 
			{
				if(VcsProject.ParentProject == vcsProject)
					row[ProjectColName] = "Group: " + vcsProjectName;
				else
					row[ProjectColName] = "Project: " + vcsProjectName;
			}
			else
			{
				row[ProjectColName] = vcsProjectName;
			}
			row[AssociationColName]		= association;
			row[IsAssociatedColName]	= isAssociated?"Yes":"No";
			// The group's own row gets DBNull in Use Parent, which the bool column accepts because
			// its style sets AllowNull.
			if(VcsProject.ParentProject!=null && VcsProject.ParentProject.ProjectFilePath.Equals(vcsProject.ProjectFilePath))
				row[UseParentColName]	= System.DBNull.Value;
			else
				row[UseParentColName]	= vcsProject.UsesParent;
			row[LogonUserColName]		 = vcsProject.Association.LoggedInUserName;
			row[ProjectFilePathColName]	= vcsProject.ProjectFilePath;
		}

		/// <summary>
		/// Rebuild the table rows from the projects, keeping sort order and current project
		/// </summary>
		public void refreshTable()
		{
			// The current project and the sort are captured before Clear empties the view, then
			// restored once the rows are rebuilt.
			VcsProject previousCurrentVcsProject = CurrentVcsProject;
			string previousSort = tableAssociationManager.DefaultView.Sort;
			// Clear removes the rows but keeps the columns created in InitializeTable.
			tableAssociationManager.Clear();
			selectedRows.Clear();
			IEnumerator enumerator = vcsProjects.GetEnumerator();
			while(enumerator.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)enumerator.Current;
				DataRow row = tableAssociationManager.NewRow();

				buildRowFromProject(row, vcsProject);
				
				tableAssociationManager.Rows.Add(row);
			}
			// Rebinding reapplies the old sort, so rows reappear in the order the user chose.
			setDataBinding(previousSort);
			// When the table was empty before, the previous project is null and the setter returns
			// at once, leaving selectedRows empty.
			CurrentVcsProject = previousCurrentVcsProject;
		}

		/// <summary>
		/// Set or get the currently selected vcsProject in the table
		/// </summary>
		public VcsProject CurrentVcsProject
		{
			// Returns null for an empty table; otherwise it returns the project of the grid's
			// current row in view order.
			get
			{
				if(tableAssociationManager.Rows.Count==0)
					return null;
				
				DataRow row = getCurrentCellRow();

				return getVcsProjectByRow(row);
			}
			// Walks the view in display order while counting the index. On a case-insensitive path
			// match it moves the current row there, makes that row the only selection and raises
			// rowSelectionChanged. With no match, nothing changes.
			set
			{
				if(value == null)
					return;
				VcsProject vcsProject = (VcsProject)value;
				DataView dataView = tableAssociationManager.DefaultView;
				IEnumerator enumerator = dataView.GetEnumerator();
				int rowIndex = 0;
				while(enumerator.MoveNext())
				{
					DataRowView dataRowView = (DataRowView)enumerator.Current;
					DataRow row = dataRowView.Row;
					string projectFilePath = (string)row[ProjectFilePathColName];

					if(StarTeamUtils.equalsIgnoreCase(projectFilePath, vcsProject.ProjectFilePath))
					{
						dataGridAssociationManager.CurrentRowIndex = rowIndex;
						//We rely on a click to change the selected row
						selectedRows.Clear();
						selectedRows.Add(row);
						rowSelectionChanged(this, null);
						return;
					}
					rowIndex++;
				}
			}
		}

		/// <summary>
		/// Data bind the data table to the data grid
		/// </summary>
		private void setDataBinding(string sortedColumn)
		{
			// The view refuses delete, edit and new rows, so a grid click cannot change data
			// directly. Use Group changes go through setUseParentColumn instead.
			DataView dataView = tableAssociationManager.DefaultView;
			dataView.AllowDelete = false;
			dataView.AllowEdit = false;
			dataView.AllowNew = false;
			dataView.Sort = sortedColumn;
			dataGridAssociationManager.SetDataBinding(dataView, string.Empty);

		}

		/// <summary>
		/// Set the table column proportion
		/// </summary>
		private void ResizeColumns()
		{
			//First time ResizeColumn called before table is initialized
			if(tableAssociationManager == null)
				return;
			// Usable width is the grid width less the row header and 3 more pixels.
			int width = dataGridAssociationManager.Width-dataGridAssociationManager.RowHeaderWidth-3;
			// A change between group and no-group mode since the last resize forces the ratios
			// back to their defaults.
			if(HasGroup!=(VcsProject.ParentProject!=null))
				RatioInit = false;
			HasGroup = (VcsProject.ParentProject!=null);
			if(!RatioInit)
			{
				RatioInit = true;
				// Without a group, the Use Parent ratio and minimum are 0 and that column is not
				// added, while the other four ratios still sum to 1.0.
				if(VcsProject.ParentProject == null)
				{
					ProjectColRatio = 0.3F;
					MinProjectCol  = System.Convert.ToInt16(width*ProjectColRatio);
					AssociationColRatio = 0.4F;
					MinAssociationCol  = System.Convert.ToInt16(width*AssociationColRatio);
					IsAssociatedColRatio = 0.12F;
					MinIsAssociatedCol  = System.Convert.ToInt16(width*IsAssociatedColRatio);
					UseParentColRatio = 0F;
					MinUseParentCol  = System.Convert.ToInt16(width*UseParentColRatio);
					LogonUserColRatio = 0.18F;
					MinLogonUserCol  = System.Convert.ToInt16(width*LogonUserColRatio);
				}
				else
				{
					ProjectColRatio = 0.2F;
					MinProjectCol  = System.Convert.ToInt16(width*ProjectColRatio);
					AssociationColRatio = 0.4F;
					MinAssociationCol  = System.Convert.ToInt16(width*AssociationColRatio);
					IsAssociatedColRatio = 0.12F;
					MinIsAssociatedCol  = System.Convert.ToInt16(width*IsAssociatedColRatio);
					UseParentColRatio = 0.12F;
					MinUseParentCol  = System.Convert.ToInt16(width*UseParentColRatio);
					LogonUserColRatio = 0.16F;
					MinLogonUserCol  = System.Convert.ToInt16(width*LogonUserColRatio);
				}
			}
			// Columns are never sized from less than the sum of the minimums, so a narrow grid
			// keeps them at least that wide.
			width = System.Math.Max(width, getMinGridWidth());
			// A new style is built on every call. Its WidthChanged handlers are attached after
			// Width is set, so this sizing does not itself call colWidthChanged.
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.MappingName = tableAssociationManager.TableName;
			DataGridColumnStyle ColumnStyle1 = new DataGridTextBoxColumn();
			ColumnStyle1.MappingName = ProjectColName;
			ColumnStyle1.HeaderText  = ProjectColName;
			// Subtracting 0.5 before Convert.ToInt16 rounds shares down. For example, 0.4 of 594
			// is 237.6, minus 0.5 gives 237.1, so the width is 237 rather than 238.
			ColumnStyle1.Width       = System.Convert.ToInt16(width * ProjectColRatio - 0.5);
			ColumnStyle1.WidthChanged += new EventHandler(colWidthChanged);
			ColumnStyle1.ReadOnly	 = true;
			tableStyle.GridColumnStyles.Add(ColumnStyle1);

			DataGridColumnStyle ColumnStyle2 = new DataGridTextBoxColumn();
			ColumnStyle2.MappingName = AssociationColName;
			ColumnStyle2.HeaderText  = AssociationColName;
			ColumnStyle2.Width       = System.Convert.ToInt16(width * AssociationColRatio - 0.5); 
			ColumnStyle2.WidthChanged += new EventHandler(colWidthChanged);
			ColumnStyle2.ReadOnly	 = true;
			tableStyle.GridColumnStyles.Add(ColumnStyle2);

			DataGridColumnStyle ColumnStyle3 = new DataGridTextBoxColumn();
			ColumnStyle3.MappingName = IsAssociatedColName;
			ColumnStyle3.HeaderText  = IsAssociatedColName;
			ColumnStyle3.Width       = System.Convert.ToInt16(width * IsAssociatedColRatio - 0.5); 
			ColumnStyle3.WidthChanged += new EventHandler(colWidthChanged);
			ColumnStyle3.ReadOnly	 = true;
			tableStyle.GridColumnStyles.Add(ColumnStyle3);

			// The Use Parent column exists only in group mode. In that mode the style's five
			// columns follow the table's first five in order, which setUseParentColumn relies on.
			if(VcsProject.ParentProject != null)
			{
				DataGridBoolColumn ColumnStyle4 = new System.Windows.Forms.DataGridBoolColumn();
				ColumnStyle4.MappingName = UseParentColName;
				ColumnStyle4.HeaderText  = UseParentColName;
				ColumnStyle4.Width       = System.Convert.ToInt16(width * UseParentColRatio - 0.5); 
				ColumnStyle4.WidthChanged += new EventHandler(colWidthChanged);
				ColumnStyle4.ReadOnly	 = true;
				ColumnStyle4.AllowNull = true;
				tableStyle.GridColumnStyles.Add(ColumnStyle4);
			}

			DataGridColumnStyle ColumnStyle5 = new DataGridTextBoxColumn();
			ColumnStyle5.MappingName = LogonUserColName;
			ColumnStyle5.HeaderText  = LogonUserColName;
			ColumnStyle5.Width       = System.Convert.ToInt16(width * LogonUserColRatio - 0.5); 
			ColumnStyle5.WidthChanged += new EventHandler(colWidthChanged);
			ColumnStyle5.ReadOnly	 = true;
			tableStyle.GridColumnStyles.Add(ColumnStyle5);

			// The old style is removed first because TableStyles rejects two styles with the same
			// mapping name.
			dataGridAssociationManager.TableStyles.Clear();
			dataGridAssociationManager.TableStyles.Add(tableStyle);
		}

		/// <summary>
		/// After a user drags a column, every column's current width is read back as its minimum,
		/// then each ratio becomes width divided by their sum. For example, widths 120, 240, 72, 72
		/// and 96 sum to 600, giving 0.2, 0.4, 0.12, 0.12 and 0.16, so later resizes keep the
		/// user's proportions.
		/// </summary>
		private void colWidthChanged(object sender, EventArgs e)
		{
			IEnumerator enumerator = dataGridAssociationManager.TableStyles[TableName].GridColumnStyles.GetEnumerator();
			while(enumerator.MoveNext()) 
			{
				DataGridColumnStyle colStyle = enumerator.Current as DataGridColumnStyle;
				if(colStyle.MappingName.Equals(ProjectColName))
				{
 					MinProjectCol = colStyle.Width;
				}
				else if(colStyle.MappingName.Equals(AssociationColName))
				{
					MinAssociationCol = colStyle.Width;
				}
				else if(colStyle.MappingName.Equals(IsAssociatedColName))
				{
					MinIsAssociatedCol = colStyle.Width;
				}
				else if(colStyle.MappingName.Equals(UseParentColName))
				{
					MinUseParentCol = colStyle.Width;
				}
				else if(colStyle.MappingName.Equals(LogonUserColName))
				{
					MinLogonUserCol = colStyle.Width;
				}
			}
			float minWidth = getMinGridWidth();

			ProjectColRatio = ((float)MinProjectCol/minWidth);
			AssociationColRatio =  ((float)MinAssociationCol/minWidth);
			IsAssociatedColRatio = ((float)MinIsAssociatedCol/minWidth);
			UseParentColRatio = ((float)MinUseParentCol/minWidth);
			LogonUserColRatio = ((float)MinLogonUserCol/minWidth);
		}

		/// <summary>
		/// In no-group mode the Use Parent minimum is 0, so only four columns count.
		/// </summary>
		private int getMinGridWidth()
		{
			return MinProjectCol+MinAssociationCol+MinIsAssociatedCol+MinUseParentCol+MinLogonUserCol;
		}

		/// <summary>
		/// Set the layout of components in this window
		/// </summary>
		private void LayoutComponents()
		{
			// Puts the message panel 6 pixels below the top edge with small side margins, and lets
			// the grid fill the full width from the panel's bottom to the control's bottom.
			StarTeamUtils.LayoutControl(this,
				"panelMsg.top=form.top+6,panelMsg.left=form.left+2,panelMsg.right=form.right-2,"+
				"dataGridAssociationManager.left=form.left,dataGridAssociationManager.right=form.right,"+
				"dataGridAssociationManager.top=panelMsg.bottom,dataGridAssociationManager.bottom=form.bottom");
		}

		/// <summary>
		/// A row-header click may extend a multi-row selection, so the selection is reread from the
		/// grid. A cell click first lets setUseParentColumn act on the selection as it stood, then
		/// narrows the selection to the clicked row.
		/// </summary>
		private void dataGridAssociationManager_MouseUp(object sender, MouseEventArgs e)
		{
			DataGrid.HitTestInfo hitTestInfo = this.dataGridAssociationManager.HitTest(e.X, e.Y);
			if(hitTestInfo.Type == DataGrid.HitTestType.RowHeader)
			{
				//User may have selected multiple rows
				this.getSelectedRows();
				rowSelectionChanged(sender, e);
			}
			else if(hitTestInfo.Type == DataGrid.HitTestType.Cell)
			{
				//User is either checking UseGroup checkbox or selecting a row
				this.setUseParentColumn();//We may need to update selected rows if user click on useGroup checkbox

				//Change selected rows only when the user select a new row
				selectedRows.Clear();
                DataRow row = getCurrentCellRow();
				selectedRows.Add(row);

				rowSelectionChanged(sender, e);
			}

		}

		/// <summary>
		/// Acts only in group mode and only when the current cell is in the Use Parent column.
		/// Table column indexes can stand in for grid column indexes because the style lists the
		/// table's columns in the same order.
		/// </summary>
		private void setUseParentColumn()
		{
			if(VcsProject.ParentProject == null)
				return;
			
			DataView dataView = tableAssociationManager.DefaultView;
			DataGridCell dataGridCell = dataGridAssociationManager.CurrentCell;
			
			//Make sure the user has click on useGroup checkbox
			if(!UseParentColName.Equals(tableAssociationManager.Columns[dataGridCell.ColumnNumber].ColumnName))
			{
				return;
			}


			
			// With nothing selected, the clicked row alone counts as the selection.
			if(selectedRows.Count == 0)
			{
				DataRowView currentRowView = dataView[dataGridCell.RowNumber];
                DataRow currentRow = currentRowView.Row;
				selectedRows.Add(currentRow);
			}

			DataRowView dataRowView = dataView[dataGridCell.RowNumber];
			DataRow row = dataRowView.Row;

			//Code change so we apply changes only to selected rows
			if(!selectedRows.Contains(row))
			{
				selectedRows.Clear();
				selectedRows.Add(row);
			}
			
			// This check must come before the cast below, because the group row holds DBNull,
			// which cannot be cast to bool.
			VcsProject currentVcsProject = getVcsProjectByRow(row);

			//User cannot change "Use Group" for AssociationManager of main group
			if(currentVcsProject == VcsProject.ParentProject)
				return;

			// The new value is the negation of the clicked row's value. Every selected row gets
			// this same value rather than having its own value flipped.
			bool usesParent = !(bool)row[UseParentColName];
			//User should not be able to use an unassociated folder
			if(usesParent && !VcsProject.ParentProject.isAssociated())
			{
				//Associate this project first
                StarTeamUtils.showErrorMessage(Res.getString(ResIDs.ASSOCIATIONMANAGERCONTROL_FIRSTASSOCGROUP));
				return;
			}

			IEnumerator rows = selectedRows.GetEnumerator();
			while(rows.MoveNext())
			{
				row = rows.Current as DataRow;

				VcsProject vcsProject = getVcsProjectByRow(row);
				//User cannot change "Use Group" for AssociationManager of main group
				if(VcsProject.ParentProject == vcsProject)
					continue;

				// Each changed project is marked dirty so its new setting can be saved later.
				vcsProject.UsesParent = usesParent;
				VcsProject.UIUpdater.MarkProjectAsDirty(vcsProject);

				//If user has decided to not use parentAssociation,
				//then use this folder's old association
				if(!vcsProject.UsesParent)
				{
					// Turning Use Group off restores the project's own saved association string.
					string oldAssociation = vcsProject.GetSavedAssociationString();
					vcsProject.SetAssociationFromString(oldAssociation);
				}
                
				// Set the RootPath for the project if not already set
				if(StarTeamUtils.isEmpty(vcsProject.Association.RootWorkingPath))
				{
					// The root working path is filled in only when it is empty, so an existing
					// path is kept.
					vcsProject.Association.RootWorkingPath = 
						VcsProject.UIUpdater.FindRootWorkingPath(vcsProject);
				}

				//Update row
				buildRowFromProject(row, vcsProject);
					
			}//end while

		}

		/// <summary>
		/// Reads selection by view index, so rows are collected in displayed order.
		/// </summary>
		private void getSelectedRows()
		{
			this.selectedRows.Clear();
			
			DataView dataView = this.tableAssociationManager.DefaultView;
			
			for(int i=0; i<dataView.Count; i++)
			{
				if(dataGridAssociationManager.IsSelected(i))				
					selectedRows.Add(dataView[i].Row);
			}
			
		}

		/// <summary>
		/// Every resize rebuilds the table style, so column widths follow the grid width through
		/// the shared ratios.
		/// </summary>
		private void dataGridAssociationManager_Resize(object sender, EventArgs e)
		{
			ResizeColumns();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridAssociationManager = new System.Windows.Forms.DataGrid();
			this.panelMsg = new TextArea();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAssociationManager)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridAssociationManager
			// 
			this.dataGridAssociationManager.CaptionVisible = false;
			this.dataGridAssociationManager.DataMember = "";
			this.dataGridAssociationManager.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridAssociationManager.Location = new System.Drawing.Point(8, 72);
			this.dataGridAssociationManager.Name = "dataGridAssociationManager";
			this.dataGridAssociationManager.Size = new System.Drawing.Size(632, 224);
			this.dataGridAssociationManager.TabIndex = 0;
			this.dataGridAssociationManager.Resize += new System.EventHandler(this.dataGridAssociationManager_Resize);
			this.dataGridAssociationManager.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridAssociationManager_MouseUp);
			//
			// panelMsg
			//
			this.panelMsg.Location = new System.Drawing.Point(16, 8);
			this.panelMsg.Message = "";
			this.panelMsg.Name = "panelMsg";
			this.panelMsg.Size = new System.Drawing.Size(624, 48);
			this.panelMsg.TabIndex = 10;
			//
			// AssociationManagerControl
			// 
			this.Controls.Add(this.panelMsg);
			this.Controls.Add(this.dataGridAssociationManager);
			this.Name = "AssociationManagerControl";
			this.Size = new System.Drawing.Size(648, 304);
			((System.ComponentModel.ISupportInitialize)(this.dataGridAssociationManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

}
