namespace $rootnamespace$
{
	partial class $safeitemname$
	{
		private System.Windows.Forms.Label lblServer;

		private void InitializeComponent()
		{
			this.lblServer = new System.Windows.Forms.Label();
			this.lblServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblServer.Text = "$PersistenceServerName$ serves at $ServerUrl$";
			this.Controls.Add(this.lblServer);
			this.Text = "$PersistenceServerName$";
		}
	}
}
