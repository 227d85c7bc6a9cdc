using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>Provides a combo box or list box editor control for a property value.
	/// The&nbsp;<b>ComboPropertyEditor</b>&nbsp;class is a type of&nbsp;<b>UserControl</b>
	/// object, a public class.
	/// </summary>
	public class ComboPropertyEditor : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox comboBox = null;
		private System.Windows.Forms.ListBox listBox = null;
		private bool m_isCombo = true;
		/// <summary>
		/// The model must be set before init or any getter or setter below is called. Until init
		/// runs, the combo box and list box are both null.
		/// </summary>
		public com.elrevia.starteam.gui.model.ComboPropertyEditorModel m_model = null;

		/// <summary>
		/// Construct the initial dialog.
		/// </summary>
		public ComboPropertyEditor()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Gets if this is a combo box editor.
		/// </summary>
		/// <returns>True if this is a combo box editor</returns> 
		public virtual bool getIsCombo()
		{
			return m_isCombo;
		}

		/// <summary>Sets if this is a combo box editor.</summary>
		/// <param name="val">Boolean value which determines if this is a combo or not</param>
		/// <returns>Nothing</returns> 
		public virtual void setIsCombo(bool val)
		{
			m_isCombo = val;
		}

		/// <summary>Gets the model.</summary>
		/// <returns>ComboPropertyEditorModel</returns> 
		public virtual com.elrevia.starteam.gui.model.ComboPropertyEditorModel getModel()
		{
			return m_model;
		}

		/// <summary>Sets the model.</summary>
		/// <param name="value">ComboPropertyEditorModel</param>
		/// <returns>Nothing</returns> 
		public virtual void setModel(com.elrevia.starteam.gui.model.ComboPropertyEditorModel value)
		{
			m_model = value;
			init();
		}

		/// <summary>Builds the combo box or list box.</summary>
		/// <remarks>This gets spun up *after* the model is set up; it uses information in the model to set up the 
		///	editor.</remarks>
		/// <returns>Nothing</returns> 
		public virtual void init()
		{
			// Each call creates a fresh control and adds it, so calling init again stacks another
			// control onto this one.
			m_model.init();
			if (m_isCombo) 
			{
				comboBox = new System.Windows.Forms.ComboBox();
				comboBox.Items.AddRange(m_model.getDisplayValues());
				
				int initialIndex = m_model.getIndexForInitialValue();
				// -1 means the model's initial value is not among its values. Then the first entry
				// is chosen if any exist, and an empty model leaves nothing selected.
				if (initialIndex != -1) 
					comboBox.SelectedIndex = initialIndex; 
				else 
				{
					// The value returned by the script is not in the list
					if (m_model.getValues().Length > 0 ) 
						// Safe to make a selection
						comboBox.SelectedIndex = 0;
				}
				
				// Enable incremental search
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				// The drop-down list style blocks free text. The key handler then jumps to the
				// first item whose first letter is at or after the typed key.
				comboBox.KeyPress += new KeyPressEventHandler(this.comboBox_KeyPressed);

				this.SuspendLayout();
				comboBox.Dock = DockStyle.Fill;
			    comboBox.Location = new System.Drawing.Point(0, 0);
				comboBox.Name = "comboBox";
				this.Controls.Add(comboBox);
				this.Name = "ComboPropertyEditor";

				// The editor is sized 5 pixels larger than its child in each direction.
				int width        = comboBox.Size.Width + 5;
				int height       = comboBox.Size.Height + 5;
				this.Size = new System.Drawing.Size(width, height);
				this.ResumeLayout(false);
			}
			else 
			{
				listBox = new System.Windows.Forms.ListBox();
				listBox.Items.AddRange(m_model.getDisplayValues());
				listBox.SelectionMode = SelectionMode.One;
				
				int initialIndex = m_model.getIndexForInitialValue();
				if (initialIndex != -1) 
					listBox.SelectedIndex = initialIndex; 
				else 
				{
					if (m_model.getValues().Length > 0) // The value returned by the script is not in the list
						// Safe to make a selection
						listBox.SelectedIndex = 0;
				}

				this.SuspendLayout();
				listBox.Dock = DockStyle.Fill;
			    listBox.Location = new System.Drawing.Point(0, 0);
				listBox.Name = "listBox1";
				this.Controls.Add(listBox);
				this.Name = "ComboPropertyEditor";

				int width        = listBox.Size.Width + 5;
				int height       = listBox.Size.Height + 5;
				this.Size = new System.Drawing.Size(width, height);
				this.ResumeLayout(false);
			}
		}

		/// <summary>Creates layout engine.</summary>
		/// <returns>Nothing</returns>
		private void layoutControl(Control control, String constraints)
		{
			FormLayoutEngine constrain = new FormLayoutEngine();
			constrain.setConstraints(constraints);
			constrain.SetEnabled(control, true);
		}

		/// <summary>
		/// Selects the first item whose first character is not below the given key.
		/// </summary>
		private void firstComboSelection (char key)
		{
			// Case is ignored on both sides. For example, with items "Apple", "delta", "Zulu",
			// typing 'C' selects "delta". If no item qualifies, the selection stays unchanged.
			char ch = char.ToLower (key);
			String[] items = m_model.getDisplayValues();
			int n = items.Length;
			for (int i = 0; i < n; i++) 
			{
				String val = items[i];
				if (val.Length > 0 && java.lang.Character.toLowerCase(val[0]) >= ch) 
				{
					comboBox.SelectedItem = val;
					break;
				}
			}
		}

		
		/// <summary>
		/// Restricts the values that can be chosen from this combo box.
		/// </summary>
		/// <param name="possibleValues">List of values that are acceptable.</param>
		/// <returns>Nothing</returns>
		public virtual void restrictValues(int[] possibleValues)
		{
			// The current value is read before the model is restricted, because restriction can
			// change which index maps to which value.
			int value = getSelectedValue();
			
			m_model.restrictValues(possibleValues);
			
			// Needed to keep the indices constant; during rebuilding the indices
			// may change
			String[] newList = m_model.getDisplayValues();
			if (m_isCombo) 
			{
                // Clearing the selection first keeps SelectedIndex from referring to a removed
                // item while the items are rebuilt.
                comboBox.SelectedIndex = -1;
                comboBox.Items.Clear();
                comboBox.Items.AddRange(newList);
                int index = m_model.getIndexFor(value);
				if (index != -1) 
					comboBox.SelectedIndex = index;
				else
				{
					// If the old value was dropped, the first remaining entry is chosen, and the
					// selection stays empty when there are none.
					if (possibleValues.Length > 0)
						comboBox.SelectedIndex = 0;
				}
			} 
			else 
			{
                listBox.Items.Clear();
                listBox.Items.AddRange(newList);
                int index = m_model.getIndexFor(value);
				if (index != -1) 
					listBox.SelectedIndex = index; 
				else 
				{
					if (possibleValues.Length > 0) 
						listBox.SelectedIndex = 0;
				}
            }
		}


		/// <summary>Sets the state of this object.</summary>
		/// <remarks>Sets the state of this object as enabled or disabled.</remarks>
		/// <param name="value">Boolean value which determines if this is to be enable or not.</param>
		/// <returns>Nothing</returns> 
		public virtual void setEnabled(bool value)
		{
			if (m_isCombo)
			{
				comboBox.Enabled = value;
			}
			else
			{
				listBox.Enabled = value;
			}
		}

		/// <summary>Returns true if the object is active otherwise returns false.</summary>
		/// <returns>Boolean, true if enabled false otherwise</returns>
		public virtual bool getEnabled()
		{
			if (m_isCombo)
				return comboBox.Enabled;
			else
				return listBox.Enabled;
		}

		/// <summary>Sets the selected value.</summary>
		/// <param name="val">The value to select</param>
		/// <returns>Nothing</returns> 
		public virtual void setSelectedValue(int val)
		{
			// An unknown value gives -1, which clears the selection.
			int tempVal = m_model.getIndexFor(val);
			if (m_isCombo) 
			{
				comboBox.SelectedIndex = tempVal;
			} 
			else 
			{
				listBox.SelectedIndex = tempVal;
			}
		}
	
		/// <summary>Returns the value that is selected.</summary>
		/// <returns>0 if nothing is selected, the selected integer value otherwise.</returns> 
		public virtual int getSelectedValue()
		{
			int index = 0;
			if (m_isCombo)
				index = comboBox.SelectedIndex; 
			else
				index = listBox.SelectedIndex; 
            
			// Having no selection returns 0, which cannot be told apart from a real value of 0.
			if (index == -1)
				return 0;
			else 
				return m_model.getValues()[index];
		}

		/// <summary>Sets the selected index</summary>
		/// <param name="val">The new index</param>
		/// <returns>Nothing</returns> 
		public virtual void setSelectedIndex(int val)
		{
			if (m_isCombo)
				comboBox.SelectedIndex = val;
			else
				listBox.SelectedIndex = val;
		}

		/// <summary>Gets the initial value that was set.</summary>
		/// <returns>The initial value that was set.</returns> 
		public virtual int getInitialValue()
		{
			return m_model.getInitialValue();
		}

		/// <summary>Gets the combo box</summary>
		/// <returns>The ComboBox.</returns>
		public virtual System.Windows.Forms.ComboBox getComboBox()
		{
			return comboBox;
		}

		/// <summary>Gets the list box.</summary>
		/// <returns>The ListBox.</returns> 
		public virtual System.Windows.Forms.ListBox getListBox()
		{
			return listBox;
		}

			
		// implements IDisposable
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is called from the constructor to initialize the component.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>Event handler for KeyPressEvent. Selects an item by the pressed key.</summary>
		/// <param name="sender">The originator of the event.</param>
		/// <param name="kea">Information about the event.</param>
		/// <returns>Nothing</returns> 
		public virtual void comboBox_KeyPressed(System.Object sender, System.Windows.Forms.KeyPressEventArgs kea)
		{
			this.firstComboSelection (kea.KeyChar);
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
	} //ComboPropertyEditor
} //com.elrevia.starteam.gui
