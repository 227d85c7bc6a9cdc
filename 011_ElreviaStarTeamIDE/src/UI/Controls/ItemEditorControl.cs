/*
 * A user control that edits one StarTeam Item through an ItemEditorImpl and has a Refresh button.
 * Every constructed control is tracked in a static list until Close, so CloseOpenEditors can save
 * and close them all. The item's view version is recorded whenever it is loaded or saved, and
 * isOutOfDate compares it with a fresh value from the server. Save checks editability first
 * (read-only or non-tip view, lock held by another user) and then calls CheckForNewVersion. A
 * dirty editor whose item changed on the server is warned once and blocked from saving until
 * Refresh or Revert reloads the item.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;


using com.elrevia.starteam.gui;

using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;


namespace Elrevia.StarTeam.IDE.UI.Controls 
{
	using com.quavavio.starteam;

	/// <summary>
	/// This user control provides for a place to enable item editing...
	/// </summary>
	/// <remarks>
	/// The user control was designed based on <see cref="UserControl" />
	/// </remarks>
	public class ItemEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button refreshButton;
		
		private ItemEditorImpl itemEditor = null;
		private com.quavavio.starteam.Item m_item;
		/// <summary>
		/// Set when a dirty editor is found out of date and cleared only by setItem. While set,
		/// Save returns false and CheckForNewVersion does nothing.
		/// </summary>
		private bool m_warnedOfMerge;
		/// <summary>
		/// View version at the last load or save, compared with the refreshed value in isOutOfDate.
		/// </summary>
		private int m_viewVersion;
		/// <summary>
		/// Set once checkIfDeleted finds the item unreadable. From then on IsDirty is false, so
		/// closing proceeds without saving.
		/// </summary>
		private bool m_isDeleted = false;
		/// <summary>
		/// Holds every constructed control until its Close removes it.
		/// </summary>
		private static ArrayList editors = new ArrayList();


		public ItemEditorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			editors.Add(this);
			LayoutComponents();
			LoadLocalizeString();
		}


		private void LayoutComponents()
		{
            // The editor fills the control with a 6-pixel margin, stopping above the Refresh
            // button, which is pinned to the bottom-right corner.
            StarTeamUtils.LayoutControl(this, "itemEditor.left=form.left+6,itemEditor.right=form.right-6,itemEditor.top=form.top+6,itemEditor.bottom=refreshButton.top-6,refreshButton.right=form.right-6,refreshButton.bottom=form.bottom-6");
		}

		private void LoadLocalizeString() 
		{
			refreshButton.Text = Res.getString(ResIDs.ITEMEDITORCONTROL_REFRESH);
		}

		/// <summary>
		/// Getter and setter method for starteam item
		/// </summary>
		public Item Item
		{
			get
			{
				return m_item;
			}

			// Newly added items skip the editability check and have Refresh disabled because the
			// server has nothing for them. Other items are checked with init true, so the initial
			// read-only or locked message is shown. A null value clears the field but leaves the
			// editor showing its current item.
			set
			{
				m_item = value;
				if (m_item != null)
				{
					m_viewVersion = m_item.getViewVersion();
					itemEditor.setItem(m_item);

					//	file is newly added (not yet checked-in)
					if(m_item.isNew())
					{
						this.refreshButton.Enabled = false;
						return;	//	Nothing to update from the server								
					}

					StarTeamUtils.UseMessageWindow(VcsProject.UIUpdater);
					isEditable(true);
					StarTeamUtils.UseMessageWindow(null);
				}
			}
		}

		
		/// <summary>
		/// The loop counts down because Close removes each control from editors. Dirty editors
		/// whose Save fails stay open. For example, with three editors where index 1 fails to save,
		/// indexes 2 and 0 close and one remains.
		/// </summary>
		public static void CloseOpenEditors()
		{
			for		(int i=editors.Count - 1; i>=0; i--)	
			{
				ItemEditorControl iec = (ItemEditorControl)editors[i];
				if (iec.IsDirty() && !iec.Save())
				{
					continue;
				}
				iec.Close();
			}
		}


		public static bool HasWindowsOpen()
		{
			return editors.Count > 0;
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			refreshButton = new System.Windows.Forms.Button();
			this.itemEditor = new com.elrevia.starteam.gui.ItemEditorImpl();
			this.SuspendLayout();
			this.refreshButton.Location = new System.Drawing.Point(0, 0);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(75, 25);
			this.refreshButton.TabIndex = 0;
			this.refreshButton.Text = "&Refresh";
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			
			this.itemEditor.AutoScroll = true;
			this.itemEditor.Location = new System.Drawing.Point(0, 0);
			this.itemEditor.Name = "itemEditor";
			this.itemEditor.TabIndex = 1;

			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.itemEditor);
			this.Name = "ItemEditorControl";
			this.Size = new System.Drawing.Size(696, 464);
			this.ResumeLayout(false);

		}
		#region Internal methods

		/// <summary>
		/// Refresh item editor control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void refreshButton_Click(object sender, System.EventArgs e)
		{
			// A declined discard prompt returns without reloading. A failed server refresh is
			// reported, and the editor is still reloaded from the current item.
			if(!m_item.isNew())
			{
				try 
				{
					if(IsDirty())
					{
						if(! StarTeamUtils.showQuestionMessage( string.Format(
								Res.getString(ResIDs.ITEMEDITORCONTROL_DISCARD_CHANGE),
								StarTeamUtils.getItemDescription(m_item))))
						{
							return;
						}
					}

					m_item.refresh();
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
			}
			// setItem also records the new view version and clears m_warnedOfMerge, which lets
			// Save proceed after a conflict warning.
			setItem();
		}
		#endregion



		/// <summary>
		/// Close this editor control and remove it from editors ArrayList
		/// </summary>
		public void Close()
		{
			// Once itemEditor is null, IsDirty returns false for this control.
			if (itemEditor != null)
			{
				itemEditor.setItem(null);
				itemEditor = null;
			}
			editors.Remove(this);
		}	


		/// <summary>
		/// Revert item editor control.
		/// </summary>
		public void Revert()
		{
			// Same as Refresh but without asking to discard changes.
			if(! m_item.isNew())
			{
				try 
				{
					m_item.refresh();
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
			}
			setItem();
		}


	
		/// <summary>
		/// Saves changes made in item editor control
		/// </summary>
		public bool Save()
		{
			try
			{
				// Checks run in order: editability (with the save-time messages), a server version
				// check, the merge warning flag, and dirtiness. Only then does apply run.
				if (!isEditable(false))
					return false;

				CheckForNewVersion();

				if (m_warnedOfMerge)
				{
					return false;
				}

				if (!IsDirty())
				{
					return true;
				}

				if (itemEditor.apply())
				{
					// The version is recorded after applying so this control's own save is not
					// later taken for a newer server version. Refresh is enabled because a new
					// item now exists on the server.
					m_viewVersion = m_item.getViewVersion();
					refreshButton.Enabled = true;
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
				return false;
			}
		}

		#region Public methods

		/// <summary>
		/// False after Close, with no item, or once the item is known to be deleted.
		/// </summary>
		public bool IsDirty()
		{
			if (itemEditor == null)
				return false;

			if (m_item == null)
				return false;

			if (m_isDeleted)
				return false;
			
			return itemEditor.isDirty();
		}

		/// <summary>
		/// Out of date with unsaved edits triggers a single warning and sets the flag. Out of date
		/// without edits reloads the editor quietly.
		/// </summary>
		public void CheckForNewVersion()
		{	
			if (m_warnedOfMerge)
				return;

			bool dirty = itemEditor.isDirty();
			bool outOfDate = isOutOfDate();

			if (dirty)
			{
				if (outOfDate)
				{
					string objDesc = StarTeamUtils.getItemDescription(m_item);
					string warning = string.Format(
						Res.getString(ResIDs.ITEMEDITORCONTROL_NEWER_VERSION),
							objDesc, objDesc);
					StarTeamUtils.showWarningMessage(warning);
					m_warnedOfMerge = true;
				}
			}
			else if (outOfDate)
			{
				setItem();
			}
		}
		#endregion

		#region Private methods

		private bool isReadOnlyItem()
		{
			// Read-only when the view itself is, or when its configuration is not the tip.
			return  m_item.getView().isReadOnly() || ! m_item.getView().getConfiguration().isTip();
		}

		private void setItem()
		{
			m_viewVersion = m_item.getViewVersion();
			itemEditor.setItem(m_item);
			m_warnedOfMerge = false;
		}

		private bool isEditable( bool init)
		{
			string objDesc = StarTeamUtils.getItemDescription(m_item);
		
			if (isReadOnlyItem())
			{
				if (init)
				{
				   StarTeamUtils.showErrorMessage(
						    string.Format(Res.getString(ResIDs.ITEMEDITORCONTROL_ITEM_INIT_READ_ONLY),objDesc));
				}
				else
				{
				    StarTeamUtils.showErrorMessage(
						    string.Format(Res.getString(ResIDs.ITEMEDITORCONTROL_ITEM_READ_ONLY),objDesc));
				}
				return false;
			}
			int locker = m_item.getLocker();
			// A negative locker is treated as unlocked, and the current user's own lock does not
			// block editing.
			if	(locker >= 0 && locker != StarTeamUtils.getUserID(m_item.getServer()))
			{
				String lockerName = m_item.getServer().getUser(locker).getName();	
				if (init)
				{
					StarTeamUtils.showErrorMessage(
						string.Format(Res.getString(ResIDs.ITEMEDITORCONTROL_INIT_LOCKED_BY_ANOTHER), objDesc, lockerName));
				}
				else
				{
					StarTeamUtils.showErrorMessage(
						string.Format(Res.getString(ResIDs.ITEMEDITORCONTROL_LOCKED_BY_ANOTHER), objDesc, lockerName));

				}
				return false;
			}
			return true;
		}


		/// <summary>
		/// Refreshes the item and compares view versions. If the refresh throws, a deletion check
		/// runs and the item is reported as not out of date.
		/// </summary>
		private bool isOutOfDate()
		{
			try 
			{
				if (m_item.isNew())
				{
					return false;
				}
				m_item.refresh();
				int newViewVersion = m_item.getViewVersion();
				return m_viewVersion != newViewVersion;
			}
			catch (Exception)
			{
				checkIfDeleted();
			}
			return false;
		}


		/// <summary>
		/// The error is reported only once: m_isDeleted stops later calls from showing it again.
		/// </summary>
		private void checkIfDeleted()
		{
			if (m_item.isNew())
				return;

			if (m_isDeleted)
				return;
			try 
			{
				m_item.getViewVersion();
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
				m_isDeleted = true;
			}
		}

		#endregion
	}
}
