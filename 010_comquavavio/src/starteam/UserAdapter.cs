/*
 * Gives empty user-event handlers so a listener can override only the ones it needs.
 */
namespace com.quavavio.starteam
{
	
	public abstract class UserAdapter : UserListener
	{
		public virtual void  userAdded(UserEvent e)
		{
		}
		
		public virtual void  userChanged(UserEvent e)
		{
		}
		
		public virtual void  userDeleted(UserEvent e)
		{
		}
	}
}
