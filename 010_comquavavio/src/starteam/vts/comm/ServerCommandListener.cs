namespace com.quavavio.starteam.vts.comm
{
    /// <summary>
    /// Receives events for the start, end and error of a server command.
    /// </summary>
    public interface ServerCommandListener : java.util.EventListener
    {
        void start(ServerCommandEvent e);
        void end(ServerCommandEvent e);
        void error(ServerCommandEvent e);
    }
}
