/*
 * An empty form with a 616 by 550 client area. Dispose releases the components container when one
 * was created and then defers to the base form.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BraraNia.ObjectMapper.EcoGui
{
	public class ReportForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.Container components = null;

        public ReportForm()
		{
			InitializeComponent();
		}

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 550);
            this.Name = "ReportForm";
            this.Text = "ReportForm";
        }
	}
}
