/*
 * Resets the current filter of an IFilteredItems source after the user confirms a warning that
 * names the filter. Any other source is ignored and reported as disabled.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using star = com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ResetSettingsOp:Operation
	{
		public ResetSettingsOp()
		{
		}
		
		public override System.String getID()
		{
			return OperationNames.RESET_FILTER;
		}
		
		public override void  performAction(System.Object source, ErrorHandler handler)
		{
			if (source == null)
				return ;
			
			if (!(source is IFilteredItems))
				return ;
			
			IFilteredItems items = (IFilteredItems) source;
			
			star.Filter filter = items.getFilter();
			// With no current filter, there is no name to show, so the method returns without
			// prompting.
			if (filter == null)
				return ;
			
			// The filter name fills the confirmation message. The reset runs only if okCancelWarn
			// returns true.
			System.String msg = Res.formatKey(ResIDs.RESET_FILTER_CONFIRM_MSG, new System.Object[]{filter.getName()});
			if (UserInput.okCancelWarn(handler, msg))
				items.resetCurrentFilter();
		}
		
		public override bool isEnabled(System.Object source, ErrorHandler handler)
		{
			if (source == null)
				return false;
			
			// Enablement depends only on the source type. A source without a filter is still
			// enabled, but performAction then returns without prompting.
			return source is IFilteredItems;
		}
	}
}
