using System;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>
    /// A modified combo box.
	/// The&nbsp;<b>ComboBoxEx</b>&nbsp;class is of type&nbsp;<b>ComboBox</b>.
	/// </summary>
    public class ComboBoxEx : System.Windows.Forms.ComboBox
	{
		private com.elrevia.starteam.gui.model.ITableModel m_model;
		private int m_column;

		/// <summary>
		/// Construct a Combo Box.
		/// </summary>
		public ComboBoxEx()
        {
			m_model = null;
			m_column = 0;
            // Owner-drawn fixed mode means item painting is left to a DrawItem handler.
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}

		/// <summary>Sets the model specified by  this object .</summary>
		/// <param name="model">ITableModel</param>
		/// <returns>Nothing.</returns> 
		public virtual void setTableModel(com.elrevia.starteam.gui.model.ITableModel model)
		{
			m_model = model;
			resetFromModel();
		}

		/// <summary>Sets the column.</summary>
		/// <param name="col">The column index.</param>
		/// <returns>Nothing.</returns> 
		public virtual void setTableColumn(int col)
		{
			m_column = col;
		}

		/// <summary>Refreshes the value stored in this object 
		/// from the value stored in the model.</summary>
		/// <returns>Nothing.</returns> 
		public virtual void resetFromModel()
		{
			// BeginUpdate and EndUpdate wrap the rebuild, so the list is not repainted after each
			// added row.
			BeginUpdate();
			Items.Clear();
			// With no model the box is left empty. Items are the model's row objects in row order,
			// so item index equals row index.
			if (m_model != null) 
			{
				int rowCount = m_model.getRowCount();
				for (int i = 0; i < rowCount; i++)
					Items.Add(m_model.getRowObject(i));
			}
			EndUpdate();		 
		}

		/// <summary>Gets the model object at the current selection index.</summary>
		/// <returns>The row object.</returns> 
		public virtual Object getSelectedModelObject()
		{
			int index = SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, and that -1 is passed on to the model
			// as a row.
			return m_model.getRowObject(index);
		}

		/// <summary>
		/// Explicitely sets the selection to a given row
		/// </summary>
		public virtual void moveCursorTo(int row, int col)
		{
			// Only the row is used; the column argument is ignored.
			SelectedIndex = row;
		}		

		#region VJ++ Header

		/// <summary>Creates a copy of this object.</summary>
		/// <returns>The new object.</returns>
		/// <exception>CloneNotSupportedException Object cannot be cloned.</exception>
		/// <exception>OutOfMemoryException If there is insufficient memory to create a new object.</exception>
		public new System.Object MemberwiseClone() // implements java.lang.Cloneable
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone

		#endregion VJ++ Header
	} //ComboBoxEx
} //com.elrevia.starteam.gui
