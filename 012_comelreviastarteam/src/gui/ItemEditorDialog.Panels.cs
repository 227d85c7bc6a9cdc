using com.quavavio.starteam;
using com.quavavio.starteam.gui.basic;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public partial class ItemEditorDialog
	{
		/// <summary>
		/// Shows the first item in the editor that suits its type, with the previous, next,
		/// apply and reset buttons; OK applies the changes first.
		/// </summary>
		private void initDialog(Items list, int firstItemIndex, bool isHistory)
		{
			m_itemList = list;
			m_firstItemIndex = firstItemIndex;
			m_currentItemIndex = firstItemIndex;
			Item item = list.getAt(firstItemIndex);
			m_isNewItem = item.isNew();
			ItemEditorImpl editor = new ItemEditorImpl();
			editor.setReadOnly(isHistory);
			editor.setItem(item);
			editor.setErrorHandler(m_handler);
			m_editor = editor;
			addCenterControl(editor);
			createExtendedButtons();
			// OK, cancel, apply and reset at the bottom right, previous and next on the left above
			// them, so that the two rows never overlap.
			engine.setConstraints("m_reset.right=form.right-6,m_reset.bottom=form.bottom-6,m_apply.right=m_reset.left-6,m_apply.bottom=form.bottom-6,"
				+ "cancelBtn.right=m_apply.left-6,cancelBtn.bottom=form.bottom-6,okBtn.right=cancelBtn.left-6,okBtn.bottom=form.bottom-6,"
				+ "m_prev.left=form.left+6,m_prev.bottom=okBtn.top-6,m_next.left=m_prev.right+6,m_next.bottom=okBtn.top-6,"
				+ editor.Name + ".left=form.left+6," + editor.Name + ".top=form.top+6," + editor.Name + ".right=form.right-6," + editor.Name + ".bottom=m_prev.top-6");
			setInputValidator(new ApplyOnOk(this));
			enableButtons();
		}

		/// <summary>
		/// Saves the current item when asked, then moves step items on (0 stays) and shows that
		/// item; a save that fails keeps the dialog on the current item.
		/// </summary>
		private void updatePanels(bool save, int step)
		{
			m_isUpdating = true;
			try
			{
				if (save && m_editor.isDirty() && !m_editor.apply())
					return;
				m_currentItemIndex += step;
				Item item = m_itemList.getAt(m_currentItemIndex);
				m_isNewItem = item.isNew();
				m_editor.setItem(item);
				enableButtons();
			}
			finally
			{
				m_isUpdating = false;
			}
		}

		/// <summary>
		/// OK closes the dialog once the editor's changes are saved (or there are none).
		/// </summary>
		private class ApplyOnOk : InputValidator
		{
			private ItemEditorDialog m_dialog;

			public ApplyOnOk(ItemEditorDialog dialog)
			{
				m_dialog = dialog;
			}

			public virtual bool isValidInput()
			{
				ItemEditor editor = m_dialog.m_editor;
				if (editor == null || editor.isReadOnly() || !editor.isDirty())
					return true;
				return editor.apply();
			}
		}
	}
}
