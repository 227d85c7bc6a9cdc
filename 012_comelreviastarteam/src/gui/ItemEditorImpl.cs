using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using java.util;
using java.beans;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using com.quavavio.starteam.gui.basic;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This user control hosts the editor that suits the type of the Item being displayed
	/// (custom layout, File, Change Request, Folder, Task, Topic or Requirement) and forwards
	/// all ItemEditor calls to it.
	/// </summary>
	public partial class ItemEditorImpl : UserControl, ItemEditor
	{
		/// <summary>
		/// The ItemEditorImpl constructor assigns null or the default value to all
		/// instance variables and fields. Sets the name for the underlying system.
		/// </summary>
		public ItemEditorImpl()
		{
			m_editor = null;
			// The flag is kept so that an editor created later inherits it (see setItem);
			// isReadOnly returns it while there is no editor.
			m_isReadOnly = false;

			Name = "ItemEditorImpl";
		} //ItemEditorImpl

		/// <summary>
		/// Returns the displayed component as a GUI Control. Provided to unify access across
		/// different implementations of the UI toolkit.
		/// </summary>
		/// <returns> The graphical component which implements the interface.
		/// </returns>
		public virtual Control getComponent()
		{
			return this;
		} //getComponent

		/// <summary>
		/// Disposes the hosted editor and cleans up any resources being used.
		/// </summary>
		/// <param name="disposing"> True if managed resources should be disposed, otherwise false.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// The hosted editor is disposed and nulled before the base disposal, so the forwarding
			// methods return their defaults afterwards.
			if (m_editor != null) {
				((Component) m_editor).Dispose();
				m_editor = null;
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the StarTeam Item currently being viewed by the editor.
		/// </summary>
		/// <returns> The StarTeam Item currently being held by the editor.
		/// </returns>
		public virtual Item getItem()
		{
			if (m_editor != null)
				return m_editor.getItem();
			return null;
		} //getItem

		/// <summary>
		/// Depending on the Item type, sets one of the editors to view or update the data of
		/// the Item provided. If the current editor cannot handle the Item, it is replaced by
		/// an editor that can.
		/// </summary>
		/// <param name="item">
		/// Item to display and possibly edit.
		/// </param>
		/// <exception cref="com.quavavio.starteam.gui.basic.CannotEditItemException">
		/// if no editor is able to edit the Item.
		/// </exception>
		public virtual void setItem(Item item)
		{
			// remove the current editor
			if (item == null)
			{
				// A null item is passed to the existing editor, which is kept. If there is no
				// editor, a null item does nothing.
				if (m_editor != null)
				{
					m_editor.setItem(item);
					return;
				}
			}
			else
			{
				if (m_editor == null)
				{
					// The first non-null item chooses the editor type. If no editor fits,
					// CannotEditItemException is thrown and nothing is added to Controls.
					this.findEditorComponent(item);
					if (m_editor == null)
						throw (new CannotEditItemException(item));

					// The stored read-only flag is applied before the editor is shown, so a
					// setReadOnly call made before any item was set still takes effect.
					m_editor.setReadOnly(m_isReadOnly);

					SuspendLayout();

					((System.Windows.Forms.Control) m_editor).Location = new System.Drawing.Point(0, 0);
					((System.Windows.Forms.Control) m_editor).Dock = DockStyle.Fill;
					this.Controls.Add((Control) m_editor);
					// The editor's client size is read after it has been added and docked, and
					// this control is resized to that size.
					int hh = ((Control) m_editor).ClientSize.Height;
					int ww = ((Control) m_editor).ClientSize.Width;
					this.ClientSize = new Size(ww, hh);

					ResumeLayout(false);
				}
				if (m_editor != null)
				{
					// if the new editor can edit the item correctly provide the item and return.
					if (canEditItem(item))
						m_editor.setItem(item);
						// otherwise, discard the editor and try re-configuring the control
					else
					{
						// The incompatible editor is removed from Controls and disposed. m_editor
						// is then nulled, so the recursive call takes the path that creates a new
						// editor.
						Controls.Clear();
						if (m_editor != null)
							((Component) m_editor).Dispose();
						m_editor = null;
						this.setItem(item);
					}
				}
			}
		} //setItem

		/// <summary>
		/// Applies the changes from the editor to the current StarTeam Item.
		/// </summary>
		/// <returns> True if the item has been changed in such a way that the
		/// values stored on the server need to be updated, or if they coould not
		/// be updated, otherwise false.
		/// </returns>
		public virtual bool apply()
		{
			if (m_editor != null)
			{
				// With no editor, nothing is applied and false is returned.
				return m_editor.apply();
			}
			return false;
		} //apply

		/// <summary>
		/// Discards changes to the component since the last applied property change.
		/// </summary>
		public virtual void reset()
		{
			if (m_editor != null)
			{
				m_editor.reset();
			}
		} //reset

		/// <summary>
		/// Returns true if the user has made changes to the Item's Properties that have not
		/// been applied.
		/// </summary>
		/// <returns> True if the Item is "dirty" and has unapplied changes.
		/// </returns>
		public virtual bool isDirty()
		{
			if (m_editor != null)
			{
				return m_editor.isDirty();
			}
			// With no editor, the control is never dirty, so navigating away does not prompt.
			return false;
		} //isDirty

		/// <summary>
		/// Empty function to satisfy the ItemEditor interface.
		/// </summary>
		/// <param name="listener">
		/// PropertyChangeListener to respond to this method
		/// </param>
		public virtual void addPropertyChangeListener(PropertyChangeListener listener)
		{
		} //addPropertyChangeListener

		/// <summary>
		/// Empty function to satisfy the ItemEditor interface.
		/// </summary>
		/// <param name="propertyName">
		/// Name of the property to add the listener to
		/// </param>
		/// <param name="listener">
		/// PropertyChangeListener to respond to this method
		/// </param>
		public virtual void addPropertyChangeListener(System.String propertyName, PropertyChangeListener listener)
		{
		} //addPropertyChangeListener

		/// <summary>
		/// Empty function to satisfy the ItemEditor interface.
		/// </summary>
		/// <param name="listener">
		/// PropertyChangeListener to respond to this method
		/// </param>
		public virtual void removePropertyChangeListener(PropertyChangeListener listener)
		{
		} //removePropertyChangeListener

		/// <summary>
		/// Empty function to satisfy the ItemEditor interface.
		/// </summary>
		/// <param name="propertyName">
		/// Property to remove the listener from
		/// </param>
		/// <param name="listener">
		/// PropertyChangeListener to respond to this method
		/// </param>
		public virtual void removePropertyChangeListener(System.String propertyName, PropertyChangeListener listener)
		{
		} //removePropertyChangeListener

		/// <summary>
		/// Passes the error handler on to the current editor.
		/// </summary>
		/// <param name="handler">
		/// ErrorHandler implementation to handle all exceptions
		/// </param>
		public virtual void setErrorHandler(ErrorHandler handler)
		{
			if (m_editor != null)
				m_editor.setErrorHandler(handler);
		} //setErrorHandler

		/// <summary>
		/// Sets the current Item view as editable or not editable and passes the setting on
		/// to the current editor.
		/// </summary>
		/// <param name="readonly_Renamed">
		/// state of this editor/viewer: true to disable editing, false to enable editing
		/// </param>
		public virtual void setReadOnly(bool readonly_Renamed)
		{
			m_isReadOnly = readonly_Renamed;
			if (m_editor != null)
				m_editor.setReadOnly(readonly_Renamed);
		} //setReadOnly

		/// <summary>
		/// Returns true if the Item Editor is only displaying, and further, if it can be dirty it
		/// may be discarded silently.
		/// </summary>
		/// <returns> True if the editor is in read-only mode, or the item's editable state is false.
		/// </returns>
		public virtual bool isReadOnly()
		{
			// With no editor, the flag last passed to setReadOnly is reported.
			if (m_editor != null)
				return m_editor.isReadOnly();
			else
				return m_isReadOnly;
		} //isReadOnly

		/// <summary>
		/// Called internally to configure which editor will be set to view or edit the Item.
		/// </summary>
		/// <param name="item">
		/// item to find a compatible editor for
		/// </param>
		private void findEditorComponent(Item item)
		{
			// An available custom layout takes precedence over every type-specific editor.
			if (canUseCustomEditor()
				&& ItemModel.isNewLayoutInfoAvailable(item))
			{
				m_editor = new CustomItemEditor();
				return;
			}
			if (item is File)
			{
				m_editor = new FileItemEditor();
				return;
			}
			if (item is ChangeRequest)
			{
				m_editor = new CRItemEditor();
				return;
			}
			if (item is Folder)
			{
				m_editor = new FolderItemEditor();
				return;
			}
			if (item is Task)
			{
				m_editor = new TaskItemEditor();
				return;
			}
			if (item is Topic)
			{
				m_editor = new TopicItemEditor();
				return;
			}
			// Requirements are recognised by type and tested after the class checks, so an item
			// that matches ChangeRequest gets CRItemEditor first.
			if (SDKTypeUtils.isRequirement(item.getType()))
			{
				m_editor = new RequirementItemEditor();
				return;
			}
			// No match leaves m_editor null, which makes setItem throw CannotEditItemException.
			m_editor = null;
		} //findEditorComponent

		/// <summary>
		/// Called internally to determine the current editor's compatibility with the
		/// passed item.
		/// </summary>
		/// <param name="item">
		/// item to determine compatibility with this editor.
		/// </param>
		/// <returns> True if this editor can display/edit the passed item, otherwise
		/// false.
		/// </returns>
		private bool canEditItem(Item item)
		{
			// if current editor is custom
			if (m_editor is CustomItemEditor)
			{
				CustomItemEditor customEditor = (CustomItemEditor) m_editor;
				if (customEditor.canEditItem(item))
					return true;
			}
			// if editor is FileItemEditor
			if ((m_editor is FileItemEditor) && (item is File))
			{
				return true;
			}
			// if editor is CRItemEditor
			if ((m_editor is CRItemEditor) && (item is ChangeRequest))
			{
				return true;
			}
			// if editor is FolderItemEditor
			if ((m_editor is FolderItemEditor) && (item is Folder))
			{
				return true;
			}
			// if editor is TaskItemEditor
			if ((m_editor is TaskItemEditor) && (item is Task))
			{
				return true;
			}
			// if editor is TopicItemEditor
			if ((m_editor is TopicItemEditor) && (item is Topic))
			{
				return true;
			}
			// the fallback for Requirement comparisons of all C/R sub-types
			if ((m_editor is RequirementItemEditor)
				&& (SDKTypeUtils.isRequirement(item.getType())))
			{
				return true;
			}
			return false;
		} //canEditItem

		// key placeholder
		private static readonly sbyte[] secret = { 0 };
		private bool m_isReadOnly;
		private static bool same(sbyte[] data, sbyte[] key)
		{
			int keylen = key.Length;
			if (data.Length != keylen)
				return false;
			for (int i = 0; i < keylen; i++)
				if (data[i] != key[i])
					return false;
			return true;
		} //same
	} //ItemEditorImpl

} //com.elrevia.starteam.gui
