using System;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// This is the panel that is displayed in the dialog when one clicks on the sort options button.
	/// </summary>
	public class SortOptionsComponent : UserControl
	{
		private RadioButton m_internal;
		private RadioButton m_text;
		private CheckBox m_case;
		
		private Property m_prop;
		
		/// <summary>
		/// Constructor.  Just Initializes the component and sets the layout.
		/// </summary>
		public SortOptionsComponent() : base()
		{
			m_prop = null;
			InitializeComponent();
			
			layoutControl(this, "m_internal.top=form.top,m_internal.left=form.left,m_text.top=m_internal.bottom+3," + "m_text.left=form.left,m_case.left=m_text.right,m_case.top=m_text.top");
			
			TabOrder.setTabOrder("m_internal, m_text, m_case", this);
		}
		
		public virtual void setProperty(Property prop)
		{
			m_prop = prop;
			if (m_prop != null)
			{
				// Only these type codes allow sorting by internal key; the other types can only be
				// sorted as text.
				switch (m_prop.getTypeCode())
				{
					case Property.Types.USER_ID: 
					case Property.Types.OBJECT_ID: 
					case Property.Types.ENUMERATED: 
					case Property.Types.VIEW_ID: 
						m_internal.Enabled = true;
						break;
					
					default: 
						m_internal.Enabled = false;
						break;
				}
				
				// Choosing a property resets the choice to text; setText afterwards applies the
				// saved value.
				m_text.Checked = true;
			}
		}
		
		public virtual Property getProperty()
		{
			return m_prop;
		}
		
		public virtual void setText(bool isText)
		{
			m_text.Checked = isText;
			// When text is turned off, internal is selected only if it is enabled. Otherwise
			// m_text just becomes unchecked, even though nothing else is chosen.
			if (! isText)
				if (m_internal.Enabled)
					m_internal.Checked = true;
		}
		
		public virtual void setCase(bool isCase)
		{
			m_case.Checked = isCase;
		}
		
		public virtual bool isText()
		{
			return m_text.Checked;
		}
		
		public virtual bool isCase()
		{
			return m_case.Checked;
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
			FormLayoutEngine engine = new FormLayoutEngine();
			engine.setConstraints(constraints);
			engine.SetEnabled(control, true);
		}
		
		private void InitializeComponent()
		{
			m_internal = new RadioButton();
			m_text = new RadioButton();
			m_case = new CheckBox();
			this.SuspendLayout();
			
			m_internal.Name = "m_internal";
			m_internal.Text = Res.getActionInfo(ResIDs.SORT_OPTIONS_INTERNAL_KEY_RADIO_ACTION).getText();
			m_internal.Enabled = false;

			m_text.Name = "m_text";
			m_text.Text = Res.getActionInfo(ResIDs.SORT_OPTIONS_AS_TEXT_RADIO_ACTION).getText();
			m_text.Checked = true;
			m_text.CheckedChanged += new EventHandler(this.textChanged);
			
			m_case.Name = "m_case";
			m_case.Text = Res.getActionInfo(ResIDs.SORT_OPTIONS_CASE_SENSITIVE_CHECKBOX_ACTION).getText();
			
			this.Controls.Add(m_internal);
			this.Controls.Add(m_text);
			this.Controls.Add(m_case);
			
			this.Name = "SortOptionsComponent";
			this.Size = new Size(200, 60);
			this.ResumeLayout(false);
		}
		
		private void textChanged(Object sender, System.EventArgs e)
		{
			// Case sensitivity only applies to text sorting, so it is cleared and disabled when
			// text is off.
			m_case.Enabled = m_text.Checked;
			if (! m_text.Checked)
				m_case.Checked = false;
		}
	} //SortOptionsComponent
}
