namespace com.elrevia.starteam.gui
{
	public partial class UIUtils
	{
		/// <summary>
		/// Runs a call queued by invokeLater on the control's thread.
		/// </summary>
		private static void doRunAsync(java.lang.Runnable r)
		{
			r.run();
		}
	}
}
