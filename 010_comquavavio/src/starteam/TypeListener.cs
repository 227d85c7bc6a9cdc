namespace com.quavavio.starteam
{
    /// <summary>
    /// Notified when a type (its properties or enumerated values) changes.
    /// </summary>
    public interface TypeListener : java.util.EventListener
    {
        void typeChanged(TypeEvent e);
    }
}
