namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a query is added, changed or deleted.
    /// </summary>
    public interface QueryListener : IFilterQueryListener
    {
        void queryAdded(QueryEvent e);
        void queryChanged(QueryEvent e);
        void queryDeleted(QueryEvent e);
    }
}
