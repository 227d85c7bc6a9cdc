namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a filter is added, changed or deleted.
    /// </summary>
    public interface FilterListener : IFilterQueryListener
    {
        void filterAdded(FilterEvent e);
        void filterChanged(FilterEvent e);
        void filterDeleted(FilterEvent e);
    }
}
