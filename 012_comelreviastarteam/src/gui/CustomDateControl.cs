/*
 * Edits a date-valued item property through two spinner-style pickers in one panel, one showing
 * the date part and one the time part. setControlValue reads the stored OLE date as UTC and loads
 * it into both pickers. On the first call with init it also records the baseline and wires change
 * handlers, and updateControlValue pushes later values in. getDateTime recombines the pickers into
 * a UTC OLE date, which doUpdateOfValue compares with the baseline and dateTime_Changed forwards
 * to the workflow listener.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomDateControl:CustomControl {
		private string m_dateTime = "Both";
		/// <summary>
		/// Baseline OLE date captured on the init load; doUpdateOfValue reports a change only when
		/// the edited value differs from it.
		/// </summary>
		private com.quavavio.util.OLEDate m_initDate;
		private System.Windows.Forms.DateTimePicker m_datePicker;
		private System.Windows.Forms.DateTimePicker m_timePicker;
		private com.quavavio.starteam.Property m_currentProp=null;

		public CustomDateControl(System.String date):base() {
			m_dateTime=date;
			m_datePicker=new System.Windows.Forms.DateTimePicker();
			m_timePicker=new System.Windows.Forms.DateTimePicker();
			setControl(new System.Windows.Forms.UserControl());
			m_datePicker.ShowUpDown=true;
			m_timePicker.ShowUpDown=true;
			// Both pickers hold a full DateTime; the Format chosen here decides which part each
			// one shows and edits.
			m_datePicker.Format=System.Windows.Forms.DateTimePickerFormat.Short;
			m_timePicker.Format=System.Windows.Forms.DateTimePickerFormat.Time;
			m_datePicker.Name="datePicker";
			m_timePicker.Name="timePicker";
			m_datePicker.Location=new System.Drawing.Point(0,0);
			m_datePicker.Size=new System.Drawing.Size(104,20);
			m_timePicker.Location=new System.Drawing.Point(120,0);
			m_timePicker.Size=new System.Drawing.Size(96,20);
			m_datePicker.TabIndex=0;
			m_timePicker.TabIndex=1;
			((System.Windows.Forms.UserControl)getControl()).Controls.AddRange(new System.Windows.Forms.Control[]{m_datePicker,m_timePicker});
			FormLayoutEngine l=new FormLayoutEngine();
			l.SetEnabled(getControl(),true);
			// Constraints keep both pickers on the top edge, with the time picker 6 pixels right
			// of the date picker.
			l.setConstraints("datePicker.left=form.left, datePicker.top=form.top, timePicker.left=datePicker.right+6, timePicker.top=form.top");
		}

		
		public override void updateControlValue(com.quavavio.starteam.Item it,System.Object val) {
			if (isPropertyControl()) {
				com.quavavio.util.OLEDate o=(com.quavavio.util.OLEDate)val;
				// A stored value of zero is shown as the current time; a null value leaves the
				// pickers unchanged.
				if (o!=null && o.getDoubleValue()==0) o=new com.quavavio.util.OLEDate(new java.util.Date());
				if (o!=null) {
					// The stored value is read as UTC and shown in local time; both pickers get
					// the same instant and each displays its own part.
					m_datePicker.Value=System.DateTime.FromOADate(o.getDoubleValue()).ToLocalTime();
					m_timePicker.Value=System.DateTime.FromOADate(o.getDoubleValue()).ToLocalTime();
				}
			}
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {
			if (isPropertyControl()) {
				com.quavavio.starteam.Property p=it.getType().propertyForName(m_propertyName);
				m_currentProp=p;
				if (p!=null) {
					System.Object o=it.get(p.getName());
					com.quavavio.util.OLEDate date=(com.quavavio.util.OLEDate)o;
					// A zero or missing stored date is replaced by the current time, and init stores
					// that substitute as the baseline.
					if (date==null || date.getDoubleValue()==0) date=new com.quavavio.util.OLEDate(new java.util.Date());
					if (date!=null) {
						if (init)
							m_initDate=date;
						m_datePicker.Value=System.DateTime.FromOADate(date.getDoubleValue()).ToLocalTime();
						m_timePicker.Value=System.DateTime.FromOADate(date.getDoubleValue()).ToLocalTime();
					}
				}
			}
			if (init && isPropertyControl()) {
				com.quavavio.starteam.Property p=it.getType().propertyForName(m_propertyName);
				m_currentProp=p;
				if (p!=null) {
					// Handlers are attached only on init, so reloads don't stack duplicate
					// subscriptions. They come after the values are set, so the initial load
					// raises no propertyChanged.
					m_timePicker.ValueChanged+=new System.EventHandler(dateTime_Changed);
					m_datePicker.ValueChanged+=new System.EventHandler(dateTime_Changed);
				}
			}
		}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			if (isPropertyControl()) {
				com.quavavio.starteam.Property p=it.getType().propertyForName(m_propertyName);
				if (p!=null) {
					double dt=getDateTime();
					// Exact double comparison against the baseline; with doChange false this only
					// reports whether a save would change anything.
					if (dt!=m_initDate.getDoubleValue()) {
						if (doChange)
							it.put(p.getName(),new com.quavavio.util.OLEDate(dt));
						return true;
					}
				}
			}
			return false;
		}

		public override void setDateTimeAtt(System.Object value) {
			System.String upperCaseValue=com.ms.vjsharp.lang.ObjectImpl.toString(value);
			if (upperCaseValue!=null)
				m_dateTime = upperCaseValue;
		}

		private void dateTime_Changed(System.Object sender,System.EventArgs e) {
			if (m_workflowListener!=null && m_currentProp!=null) {
				m_workflowListener.propertyChanged(m_currentProp,new com.quavavio.util.OLEDate(getDateTime()));
			}
		}

		public virtual double getDateTime() {
			System.DateTime time=m_timePicker.Value;
			System.DateTime date=m_datePicker.Value;
			// Takes year, month and day from the date picker and hour through millisecond from the
			// time picker, e.g. a date picker on day D at 09:00 and a time picker at 14:30 give
			// day D at 14:30 local.
			System.DateTime dt=new System.DateTime(date.Year,date.Month,date.Day,time.Hour,time.Minute,time.Second,time.Millisecond);
			// Converted back to UTC to match how values were read in, before producing the OLE
			// date.
			dt=dt.ToUniversalTime();
			return dt.ToOADate();
		}
	}
}
