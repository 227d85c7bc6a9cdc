/*
 * Stores an integer option through a NumericUpDown that shows the value divided by a scale.
 * getOptionValue saves the shown value times m_scale. setOptionValue divides the stored value by
 * m_scale, clamps the result to the control's range and shows it. A null value shows the default,
 * which is in shown, unscaled units.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
namespace com.elrevia.starteam.gui
{
	//summary
	//A PersonalOptionControl that wraps a simple IntegerField and scales the value
	//
	public class PersonalOptionIntegerField : System.Windows.Forms.NumericUpDown, PersonalOptionControl
	{
		private string m_optionKey;
		private int m_default;
		private int m_scale;

		public PersonalOptionIntegerField(string controlName,string optionKey,
			int min,int max,int defaultValue,int scale)
		{
			//initLocalVars
			m_optionKey = null;
			m_default = 0;
			m_scale = 1;

			//
			configure(controlName, optionKey,min,max,defaultValue,scale);
		}

		public virtual void configure(string controlName,string optionKey,
				int min,int max,int defaultValue,int scale)
		{
			this.Name = controlName;
			m_optionKey = optionKey;
			this.Minimum = new decimal(min);
			this.Maximum = new decimal(max);
			m_default = defaultValue;
			// Set after Minimum and Maximum so it is checked against the new range. A default
			// outside min..max makes the Value setter throw ArgumentOutOfRangeException.
			this.Value = new decimal(defaultValue);
			m_scale = scale;
		}

		public virtual string getOptionKey()
		{
			return m_optionKey;
		}

		public virtual string getOptionValue()
		{
			decimal dblvalue = this.Value;
			int value = decimal.ToInt32(dblvalue);
			// Example: shown 5 with scale 60 is saved as "300".
			return java.lang.Integer.toString(value * m_scale);
		}

		public virtual void setOptionValue(string val)
		{
			if (val == null)
			{
				Value = new decimal(m_default);
			}
			else
			{
				// Integer division truncates, so "330" with scale 60 shows 5. The scale must be
				// nonzero, and text parseInt rejects throws.
				int intValue = (java.lang.Integer.parseInt(val.Trim()) / m_scale);
				int min = decimal.ToInt32(this.Minimum), max = decimal.ToInt32(this.Maximum);
				// Clamping keeps the Value setter from throwing. For example, min 1, max 10 and
				// "900" with scale 60 gives 15, which is shown as 10.
				if (intValue < min)
				{
					intValue = min;
				}
				else if(intValue > max)
				{
					intValue = max;					
				}

				this.Value = new decimal(intValue);
			}
		}
		public virtual void requestFocus()
		{
			if(CanFocus)
				Focus();
		}
	}
}
