/*
 * Logs which context events each change notification carried. The constructor hooks OnEvent to the
 * shared ContextController event, and OnEvent tests six flags in a fixed order.
 */
using Eco.Handles.Design;
using Elrevia.Delphi;
namespace Eco.Vcl.Design
{
	[TUnitNameAttribute("Eco.Vcl.Design.ContextCreatorManager")]
	public class TEventTester
	{
		internal void OnEvent(object Sender, ChangeEventArgs e)
		{
			MessageHelper.AddMessage("Received the following events:");
			LogEvent(e.DispatchedEvents, DispatchEvent.CreateContext);
			LogEvent(e.DispatchedEvents, DispatchEvent.BeforeLink);
			LogEvent(e.DispatchedEvents, DispatchEvent.BeforeUnlink);
			LogEvent(e.DispatchedEvents, DispatchEvent.AfterLink);
			LogEvent(e.DispatchedEvents, DispatchEvent.AfterUnlink);
			LogEvent(e.DispatchedEvents, DispatchEvent.RemoveContext);
		}

		internal void LogEvent(DispatchEvent eventBank, DispatchEvent eventBit)
		{
			// Reports a flag only when all its bits are in the set, so BeforeLink|AfterLink logs
			// exactly those two lines.
			if ((eventBank & eventBit) == eventBit)
			{
				MessageHelper.AddMessage("- (pas) " + eventBit.ToString());
			}
		}

		public TEventTester()
		{
			ContextController.Instance.ContextEvent += new ChangeEventHandler(OnEvent);
		}
	}
}
