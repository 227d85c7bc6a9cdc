/*
 * Exposes a few Server operations used during import, namely command time, command user ID, import
 * mode and user context switching, and forwards each call unchanged to the Server given at
 * construction.
 */
using com.quavavio.starteam;
using com.ms.vjsharp.lang;
namespace com.quavavio.starteam
{
    public class ImportUtility 
    {
        private Server m_server;
        
        public ImportUtility(Server server)
        {
            // No null check is made, so a null server fails only when one of the forwarding
            // methods is first called.
            m_server = server;
        }
        
        public virtual void setCommandTime(double time)
        {
            m_server.setCommandTime(time);
        }
        
        public virtual void setCommandUserID(int userID)
        {
            m_server.setCommandUserID(userID);
        }
        
        public virtual void enableImportMode()
        {
            m_server.enableImportMode();
        }
        
        public virtual void switchUserContext(int userID)
        {
            m_server.switchUserContext(userID);
        }
        
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
