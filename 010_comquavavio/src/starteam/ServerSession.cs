/*
 * Identifies a session by a GUID and gives the user ID it belongs to.
 */
namespace com.quavavio.starteam
{
    public interface ServerSession
    {
        com.quavavio.util.GUID getID();
        int getUserID();
    }
}
