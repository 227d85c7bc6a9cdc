namespace com.quavavio.starteam
{
    /// <summary>
    /// This is the StarTeam MPX abstract adapter class providing a convenience mechansim for receiving notifications of StarTeam MPX update events.
    /// 
    /// 
    /// When you create an object of this class, you add it to an MPX update event
    /// multicast by calling MPXNotificationEvent.addListener(MPXNotificationListener).
    /// Whenever an MPX update event occurs, the notify method from your object will respond to the generated event.
    /// 
    /// 
    /// This method will do nothing by default and must be overridden by your class.
    ///
    /// </summary>
    public abstract class NotificationAdapter : NotificationListener
    {
        public virtual void notify(NotificationEvent e)
        {
        }
    }}
