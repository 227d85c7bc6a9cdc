namespace com.quavavio.starteam
{
    /// <summary>
    /// Common base of FilterListener and QueryListener, so a type accepts either or both.
    /// </summary>
    public interface IFilterQueryListener : java.util.EventListener
    {
    }
}
