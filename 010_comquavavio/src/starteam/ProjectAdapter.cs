namespace com.quavavio.starteam
{
    /// <summary>
    /// This is the StarTeam MPX abstract adapter class providing a convenience mechansim for receiving notifications of StarTeam MPX events. When you create one of these objects, you add it to an MPX event multicast by calling MPXProjectEvent.addListener(ProjectListener). Whenever an MPX event occurs, the projectChanged, projectAdded or projectDeleted method of the derived object will respond to the generated event. All three methods can be overridden by your class. By default, these methods do nothing.
    /// </summary>
    public abstract class ProjectAdapter : ProjectListener
    {
        public virtual void projectAdded(ProjectEvent e)
        {
        }

        public virtual void projectChanged(ProjectEvent e)
        {
        }

        public virtual void projectDeleted(ProjectEvent e)
        {
        }
    }}
