/*
 * Gives empty view-event handlers so a listener can override only the ones it needs.
 */
namespace com.quavavio.starteam
{
	
	public abstract class ViewAdapter : ViewListener
	{
		public virtual void  viewAdded(ViewEvent e)
		{
		}
		
		public virtual void  viewChanged(ViewEvent e)
		{
		}
		
		public virtual void  viewDeleted(ViewEvent e)
		{
		}
	}
}
