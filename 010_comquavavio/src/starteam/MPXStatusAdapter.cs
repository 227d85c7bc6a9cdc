namespace com.quavavio.starteam
{
    /// <summary>
    /// This is the StarTeam MPX abstract adapter class providing a convenience mechansim for receiving notifications of StarTeam MPX status events.
    /// 
    /// 
    /// When you create one of these objects, you add it to an MPX status event
    /// multicast by calling MPXStatusEvent.addListener(MPXStatusListener).
    /// Whenever an MPX status event occurs, the enabled etc. method on the MPXStatusListener
    /// interface for this adapter object will respond to the generated event.
    /// 
    /// 
    /// All methods of this interface will do nothing by default and these methods
    /// must be overridden by your class.
    ///
    /// </summary>
    public abstract class MPXStatusAdapter : MPXStatusListener
    {
        public virtual void enabled(MPXStatusEvent e)
        {
        }

        public virtual void disabled(MPXStatusEvent e)
        {
        }

        public virtual void offline(MPXStatusEvent e)
        {
        }

        public virtual void online(MPXStatusEvent e)
        {
        }

        public virtual void exception(MPXStatusEvent e)
        {
        }
    }}
