namespace $rootnamespace$
{
	partial class $safeitemname$
	{
		private void InitializeComponent()
		{
			this.Text = "$safeitemname$";
		}
	}
}
