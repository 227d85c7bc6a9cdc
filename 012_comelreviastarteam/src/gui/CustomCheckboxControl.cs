/*
 * Binds a check box to an item property whose checked and unchecked values are supplied by
 * setCheckedAtt and setUncheckedAtt. The box shows checked when the property's string form equals
 * that of the checked value. The init call also records that state and the property, and hooks a
 * click handler that reports the mapped value to the workflow listener. doUpdateOfValue compares
 * the box with the recorded state and, when asked, stores the mapped value in the item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This convenience class is tuned to enable the <c>Checkbox</c>
	/// to participate in the script controlled user interface elements.
	/// </summary>
	public class CustomCheckboxControl : CustomControl
    {
		private Object m_checked;
		private Object m_unchecked;
		private bool m_initChecked = false;
		private Property m_currentProp = null;
		
        /// <summary>
        /// Constructor.
        /// </summary>		
		public CustomCheckboxControl() : base()
		{
			this.setControl(new CheckBox());
		}

		public override void updateControlValue( Item it, Object val ) 
		{			
			if( isPropertyControl() ) 
				((CheckBox)this.getControl()).Checked = ObjectImpl.toString(val).Equals(ObjectImpl.toString(m_checked));				
		}

		public override void setControlValue(Item it, bool init)
		{
			if( isPropertyControl() )
			{
				Property pTmp = it.getType().propertyForName(m_propertyName);
				((CheckBox)this.getControl()).Checked = ObjectImpl.toString(it.get(pTmp.getName())).Equals(ObjectImpl.toString(m_checked));				
				if(init)
				{
                    m_currentProp = pTmp;
					m_initChecked = ((CheckBox)this.getControl()).Checked;
					((CheckBox)this.getControl()).Click += new System.EventHandler(this.checkbox_Click);
				}
			}
		}

		//	iss1183
		public override bool doUpdateOfValue( Item it, bool doChange ) 
		{
			if( isPropertyControl() )
			{
				// Example: checked value Y, unchecked N, property read as Y at init. After the
				// user clears the box this returns true and, with doChange, puts N into the
				// property; toggling back returns false.
				if( ((CheckBox)this.getControl()).Checked != m_initChecked ) 
				{
                    if(doChange)
                    {
						Property pTmp = it.getType().propertyForName(m_propertyName);
						if (((CheckBox)this.getControl()).Checked)
							it.put(pTmp.getName(), m_checked);
						else
							it.put(pTmp.getName(), m_unchecked);
					}
					return true;
				}
				return false;
			} 
			else 
			{
				return false;
			}
		}
			
		public override void setCaptionAtt(System.String val)
		{
			((CheckBox)this.getControl()).Text = val;
		}

		/// <summary>
		/// Access keys are accepted and ignored for this control.
		/// </summary>
		public override void setAccessKeyAtt(System.Object o)
		{
		}

		public override void setCheckedAtt(System.Object o) 
		{
			m_checked = o;
		}

		public override void setUncheckedAtt(System.Object o) 
		{
			m_unchecked = o;
		}

        public override void setTextAlignAtt(System.Object value)
        {
            // Only string values are applied; any string other than Right or Center takes the last
            // branch.
            if (value is String)
            {
				String txtAlign = ((String)value);
                if (txtAlign.Equals("Right"))
					((CheckBox)this.getControl()).TextAlign = ContentAlignment.BottomLeft;
                else if (txtAlign.Equals("Center"))
					((CheckBox)this.getControl()).TextAlign = ContentAlignment.BottomCenter;
                else // Left
					((CheckBox)this.getControl()).TextAlign = ContentAlignment.BottomRight;
            }
        }	

		public virtual void checkbox_Click(Object sender, EventArgs ea)
		{		
   			// Nothing is reported before the init call has stored the property, or when no
   			// workflow listener is set.
   			if (this.m_workflowListener != null && (m_currentProp != null))
			{
				 this.m_workflowListener.propertyChanged(m_currentProp, ((CheckBox)this.getControl()).Checked ? m_checked : m_unchecked);	
			}
		}
	} // class CustomCheckboxControl
}
