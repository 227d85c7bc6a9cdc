namespace com.elrevia.starteam.gui
{
	public partial class OpMenuItem
	{
		/// <summary> The item is enabled while its operation is enabled for the context.
		/// </summary>
		public virtual void  fixEnablement()
		{
			this.Enabled = m_op != null && m_op.isEnabled(m_context, m_handler);
		}

		/// <summary> A click runs the operation on the context.
		/// </summary>
		private void OpMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (m_op != null)
				m_op.performAction(m_context, m_handler);
		}
	}
}
