/*
 * Menu item for a ToggleOperation. After the base enablement update, its check mark follows
 * whether the operation reports being on for the item's context.
 */
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	public class ToggleOpMenuItem : OpMenuItem
	{
		public ToggleOpMenuItem( ActionInfo info, ToggleOperation op, object context, ErrorHandler h ) 
			: base( info, op, context, h )
			{
			m_toggleOp				= op;
			}
			
		public override void fixEnablement()
			{
			base.fixEnablement();
			Checked = m_toggleOp.isToggleOn(m_context, m_handler);
			}

		private ToggleOperation m_toggleOp = null;
	}
}
