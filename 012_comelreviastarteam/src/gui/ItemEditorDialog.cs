using System;
using System.Drawing;
using System.Windows.Forms;
using java.util;
using com.quavavio.starteam;
using com.quavavio.starteam.gui.basic;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.view;
 
namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This class is a more complete implementation of the general OkCancelDialog, which
	/// also contains additional function to provide the Item Properties Extended Dialog
	/// functionality. The dialog does not provide the standard sort of Item Properties
	/// functionality which only requires displaying the the Details page of the selected Item,
	/// but also provides the updating functionality of Items and their Properties.
	/// </summary>
	public partial class ItemEditorDialog : OkCancelDialog
	{
		/// <summary>
		/// Creates a single-page item editor dialog, which enables movement between items of
		/// the same type in the same Items custom Collection object.
		/// </summary>
		/// <param name="list">
		/// <b> Items </b> custom collection of all Items that may be modified in the dialog;
		/// this enables the user to move to the previous or next Item in the collection to
		/// quickly provide the same operation for many Items rather than opening and closing
		/// many individual dialogs.
		/// </param>
		/// <param name="firstItemIndex">
		/// first Item to be displayed; the dialog disables those method buttons that do not
		/// apply to the current Item
		/// </param>
		/// <param name="isHistory">
		/// history status of the provided Item; if it is displayed it provides view-only access
		/// </param>
		public ItemEditorDialog(Items list, int firstItemIndex, bool isHistory) : base("")
		{
			// perform all dialog initialization here
			m_handler = new ErrorHandlerImpl(this);
			// The error handler is created first so that anything initDialog reports can be shown
			// through it.
			initDialog(list, firstItemIndex, isHistory);
		} //ItemEditorDialog

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"> True if managed resources should be disposed, otherwise false.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		/// <summary>
		/// Determines whether the provided Item is a File that is new or not
		/// </summary>
		/// <param name="item">
		/// Item to determine the situation for.
		/// </param>
		/// <returns> True if the item is a File that is also a new file. False otherwise.
		/// </returns>
		private bool isNewFile(Item item)
		{
			if (item is File)
			{
				File file = (File) item;
				if (file.isNew())
				{
					return true;
				}
			}
			return false;
		} //isNewFile

		/// <summary>
		/// Returns the custom list of Items which is displayed in the current dialog.
		/// </summary>
		/// <returns> A custom list of Items displayed by the dialog.
		/// </returns>
		public virtual Items getItems()
		{
			return m_itemList;
		} //getItems

		/// <summary>
		/// Returns the index of the selected item as sent in by the creating or calling object.
		/// </summary>
		/// <returns> The current selected Item index.
		/// </returns>
		public virtual int getFirstItemIndex()
		{
			return m_firstItemIndex;
		} //getFirstItemIndex

		/// <summary>
		/// Returns the index of the currently selected and viewed Item in the displayed
		/// Items custom list.
		/// </summary>
		/// <returns> The index of the selected Item in the displayed Items custom
		/// collection.
		/// </returns>
		public virtual int getCurrentItemIndex()
		{
			return m_currentItemIndex;
		} //getCurrentItemIndex

		/// <summary>
		/// Buttons to handle previous and next ability for each list component, the apply method
		/// to save Item details immediately, and the reset method to revert to the Item details
		/// from their last save.
		/// </summary>
		public System.Windows.Forms.Button m_next = null;
		public System.Windows.Forms.Button m_prev = null;
		public System.Windows.Forms.Button m_apply = null;
		public System.Windows.Forms.Button m_reset = null;

		/// <summary>
		/// Private variables to provide other dialog function.
		/// </summary>
		private Items m_itemList;
		/// <summary>
		/// Both indexes stay -1 until initDialog sets them. enableButtons and the button handlers
		/// index m_itemList with m_currentItemIndex, so it has to be a valid position by then.
		/// </summary>
		private int m_firstItemIndex= -1;
		private int m_currentItemIndex= -1;
		/// <summary>
		/// While true, the next and previous handlers do nothing. This stops a second click from
		/// starting another move before the current update has finished.
		/// </summary>
		private bool m_isUpdating=false;
		private bool m_isNewItem=false;
		private ItemEditor m_editor=null;
		private bool m_cancelSelected=false;

		/// <summary>
		/// Constants for ItemProperties empty string, false, and the cannot-edit message.
		/// </summary>
		private static readonly String EMPTY = "";
		private static readonly String SDK_FALSE = "0";
		private static readonly String CANNOT_EDIT_EXCEPTION = "The selected item cannot be edited.";

		/// <summary>
		/// Creates next, previous, apply and reset buttons for the dialog, and handles ursettings
		/// and appearance of any buttons not provided by the Dialog.
		/// </summary>
		private void createExtendedButtons()
		{
			SuspendLayout();
			// create the four buttons
			m_next = new System.Windows.Forms.Button();

			ActionInfo actionInfo = Res.getActionInfo(ResIDs.ITEM_PROP_DIALOG_NEXT_BUTTON_ACTION);
			m_next.Name = "m_next";
			m_next.Location = new System.Drawing.Point(0, 0);
			m_next.Size = new System.Drawing.Size(72, 24);
			m_next.Text = actionInfo.getText();
			m_next.Click += new EventHandler(this.nextBtn_Click);

			m_prev = new System.Windows.Forms.Button();
			actionInfo = Res.getActionInfo(ResIDs.ITEM_PROP_DIALOG_PREVIOUS_BUTTON_ACTION);
			m_prev.Name = "m_prev";
			m_prev.Location = new System.Drawing.Point(0, 0);
			m_prev.Size = new System.Drawing.Size(72, 24);
			m_prev.Text = actionInfo.getText();
			m_prev.Click += new EventHandler(this.prevBtn_Click);

			m_apply = new System.Windows.Forms.Button();
			actionInfo = Res.getActionInfo(ResIDs.ITEM_PROP_DIALOG_APPLY_BUTTON_ACTION);
			m_apply.Name = "m_apply";
			m_apply.Location = new System.Drawing.Point(0, 0);
			m_apply.Size = new System.Drawing.Size(72, 24);
			m_apply.Text = actionInfo.getText();
			m_apply.Click += new EventHandler(this.applyBtn_Click);

			m_reset = new System.Windows.Forms.Button();
			actionInfo = Res.getActionInfo(ResIDs.ITEM_PROP_DIALOG_RESET_BUTTON_ACTION);
			m_reset.Name = "m_reset";
			m_reset.Location = new System.Drawing.Point(0, 0);
			m_reset.Size = new System.Drawing.Size(72, 24);
			m_reset.Text = actionInfo.getText();
			m_reset.Click += new EventHandler(this.resetBtn_Click);

			// add the buttons
			Controls.Add(m_prev);
			Controls.Add(m_next);
			// The add order sets the default tab order of the button row: previous, next, OK,
			// cancel, apply, reset.
			Controls.Add(okBtn);
			Controls.Add(cancelBtn);
			Controls.Add(m_apply);
			Controls.Add(m_reset);

			ResumeLayout(false);

			// disable apply and reset when the current editor is read only
			if (m_editor.isReadOnly())
			{
				if (m_apply != null)
				{
					m_apply.Enabled = false;
				}
				if (m_reset != null)
				{
					m_reset.Enabled = false;
				}
			}
		} //createExtendedButtons

		/// <summary>
		/// Enables or disables the navigation and editing buttons for the current Item and
		/// updates the dialog's title.
		/// </summary>
		public virtual void enableButtons()
		{
			// Previous is disabled at index 0 and also at -1.
			if (m_currentItemIndex <= 0)
			{
				if (m_prev != null)
				{
					m_prev.Enabled = false;
				}
			}
			else
			{
				if (m_prev != null)
				{
					m_prev.Enabled = true;
				}
			}

			// With 5 items, index 4 meets 4 >= 4 and disables Next. With an empty list, size() - 1
			// is -1, so Next is always disabled.
			if (m_currentItemIndex >= m_itemList.size() - 1)
			{
				if (m_next != null)
				{
					m_next.Enabled = false;
				}
			}
			else
			{
				if (m_next != null)
				{
					m_next.Enabled = true;
				}
			}

			// we let the underlying editor handle readOnly issues except for the view-only
			// history situation (which technically should never be possible);
			if (m_isNewItem == false)
			{
				if (m_editor.isReadOnly())
				{
					if (okBtn != null)
					{
						okBtn.Enabled = false;
					}
					if (m_apply != null)
					{
						m_apply.Enabled = false;
					}
				}
				else
				{
					if (okBtn != null)
					{
						okBtn.Enabled = true;
					}
					if (m_apply != null)
					{
						m_apply.Enabled = true;
					}
				}
			}
			else
			{
				// the item is NEW
				if (m_itemList.getAt(m_currentItemIndex).isNew())
				{
					if (m_apply != null)
					{
						m_apply.Enabled = false;
					}
					if (m_reset != null)
					{
						m_reset.Enabled = false;
					}
				}
				else
				{
					if (m_apply != null)
					{
						m_apply.Enabled = true;
					}
					if (m_reset != null)
					{
						m_reset.Enabled = true;
					}
				}
			}

			// update the dialog's title
			setTitleForItem(m_itemList.getAt(m_currentItemIndex));
		} //enableButtons

		/// <summary>
		/// Returns the complete text of the item, including name and folder path for all item
		/// types.
		/// </summary>
		/// <param name="item">
		/// to build the text string for.
		/// </param>
		/// <returns> The text of the item, including the name and paths if possible.
		/// </returns>
		private string getItemText(Item item)
		{
			return ItemViewUtils.getBasicTitleForItem(item);
		} //getItemText;

		/// <summary>
		/// Sets the title of the dialog with the passed item's text and the editable state of
		/// the current editor.
		/// </summary>
		/// <param name="item">
		/// to get the text from
		/// </param>
		private void setTitleForItem(Item item)
		{
			if (m_editor != null)
			{
				this.Text = ItemViewUtils.getCompleteTitleForItem(item, !(m_editor.isReadOnly()));
			}
			else
			{
				this.Text = EMPTY;
			}
		} //setTitleForItem

		/// <summary>
		/// This button handles all issues of not overwriting data if dirty but also presenting
		/// to the user the option of overwriting the data with current information. It presents
		/// the "item changed" dialog when the current editor is dirty.
		/// </summary>
		/// <param name="sender">
		/// the object that initiated this method
		/// </param>
		private void nextBtn_Click(object sender, EventArgs e)
		{
			// Navigation needs an editor and no update already running. Otherwise the click is
			// ignored.
			if (m_isUpdating == false && m_editor != null)
			{
                ErrorHandlerOption[] options;
                ErrorHandlerOption value_Renamed;
                String reason;

                if (m_editor.isReadOnly() == false)
                {
                    if (m_editor.isDirty())
                    {
                        options = new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO, ErrorHandlerOption.CANCEL };
                        // YES saves and then moves one item forward, and NO discards the changes
                        // and moves forward. CANCEL, or any other answer, keeps the dialog on the
                        // current item.
                        value_Renamed = m_handler.handleMessage(null, Res.formatKey(ResIDs.ITEM_CHANGED_WARNING_MSG, new Object[] { getItemText(m_itemList.getAt(m_currentItemIndex)) }), options, 0, 2, ErrorHandler.WARNING);

                        if (value_Renamed.Equals(ErrorHandlerOption.YES))
                        {
                            updatePanels(true, 1);
                        }
                        else if (value_Renamed.Equals(ErrorHandlerOption.NO))
                        {
                            updatePanels(false, 1);
                        }
                        // else canceled
                    }
                    else
                    {
                        // item is not dirty and is allowed to be edited
                        updatePanels(false, 1);
                    }
                }
                else
                {
                    // A read-only editor cannot save its changes. If it is dirty, the user is told
                    // why and stays on the current item. New files are exempt and move on.
                    if (m_editor.isDirty() && isNewFile(m_itemList.getAt(m_currentItemIndex)) == false)
                    {
                        if (ItemModel.isLockedByAnotherUser(m_itemList.getAt(m_currentItemIndex)))
                        {
                            reason = Res.getString(ResIDs.ITEM_EDITOR_LOCKED_EXCEPTION);
                        }
                        else
                        {
                            reason = Res.getString(ResIDs.ITEM_EDITOR_READ_ONLY_EXCEPTION);
                        }
                        m_handler.handleMessage(null, reason, null, 0, 0, ErrorHandler.ERROR);
                        return;
                    }
                    // Step +1 without saving: either the editor is clean or it is a new file.
                    updatePanels(false, 1);
                }
			}
		} //nextBtn_Click

		/// <summary>
		/// This button handles all issues of not overwriting data if dirty but also presenting
		/// to the user the option of overwriting the data with current information. It presents
		/// the "item changed" dialog when the current editor is dirty.
		/// </summary>
		/// <param name="sender">
		/// the object that initiated this method
		/// </param>
		private void prevBtn_Click(object sender, EventArgs e)
		{
			if (m_isUpdating == false && m_editor != null)
			{
                ErrorHandlerOption[] options;
                ErrorHandlerOption value_Renamed;
                String reason;

                if (m_editor.isReadOnly() == false)
                {
                    if (m_editor.isDirty())
                    {
                        options = new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO, ErrorHandlerOption.CANCEL };
                        // This prompt works the same way as in Next, with step -1 to move back.
                        value_Renamed = m_handler.handleMessage(null, Res.formatKey(ResIDs.ITEM_CHANGED_WARNING_MSG, new Object[] { getItemText(m_itemList.getAt(m_currentItemIndex)) }), options, 0, 2, ErrorHandler.WARNING);

                        if (value_Renamed.Equals(ErrorHandlerOption.YES))
                        {
                            updatePanels(true, -1);
                        }
                        else if (value_Renamed.Equals(ErrorHandlerOption.NO))
                        {
                            updatePanels(false, -1);
                        }
                        // else canceled
                    }
                    else
                    {
                        // item is not dirty and is allowed to be edited
                        updatePanels(false, -1);
                    }
                }
                else
                {
                    // The same read-only rule as in Next: dirty changes that cannot be saved block
                    // the move, except for new files.
                    if (m_editor.isDirty() && isNewFile(m_itemList.getAt(m_currentItemIndex)) == false)
                    {
                        if (ItemModel.isLockedByAnotherUser(m_itemList.getAt(m_currentItemIndex)))
                        {
                            reason = Res.getString(ResIDs.ITEM_EDITOR_LOCKED_EXCEPTION);
                        }
                        else
                        {
                            reason = Res.getString(ResIDs.ITEM_EDITOR_READ_ONLY_EXCEPTION);
                        }
                        m_handler.handleMessage(null, reason, null, 0, 0, ErrorHandler.ERROR);
                        return;
                    }
                    updatePanels(false, -1);
                }
			}
		} //prevBtn_Click

		/// <summary>
		/// Records the new Item information to the StarTeam database, if the editor is not
		/// read-only, otherwise tells the user why the changes cannot be applied.
		/// </summary>
		/// <param name="sender">
		/// the object that initiated this method
		/// </param>
		private void applyBtn_Click(object sender, EventArgs e)
		{
			// if the editor is null when this is called, most likely a CannotEditItemException
			// is holding up the dialog and this button is disabled.
			if (m_editor != null)
			{
				if (m_editor.isReadOnly() == false)
				{
					// Step 0 saves and stays on the current item.
					updatePanels(true, 0);
				}
				else
				{
					// let the user know why apply () was not executed
					if (m_editor.isDirty() && isNewFile(m_itemList.getAt(m_currentItemIndex)) == false)
					{
						String reason;
						if (ItemModel.isLockedByAnotherUser(m_itemList.getAt(m_currentItemIndex)))
						{
							reason = Res.getString(ResIDs.ITEM_EDITOR_LOCKED_EXCEPTION);
						}
						else
						{
							reason = Res.getString(ResIDs.ITEM_EDITOR_READ_ONLY_EXCEPTION);
						}
						m_handler.handleMessage(null, reason, null, 0, 0, ErrorHandler.ERROR);
					}
				}
			}
		} //applyBtn_Click

		/// <summary>
		/// Resets the editor to its previous state. The reset button ignores any changes made to
		/// the Item data and resets to the previously displayed values.
		/// </summary>
		/// <param name="sender">
		/// the object that initiated this method
		/// </param>
		private void resetBtn_Click(object sender, EventArgs e)
		{
			if (m_editor != null)
			{
				// The editor reverts first. The panels are then refreshed in place with no save
				// (step 0).
				m_editor.reset();
				updatePanels(false, 0);
			}
		} //resetBtn_Click
	} //ItemEditorDialog

} //com.elrevia.starteam.gui
