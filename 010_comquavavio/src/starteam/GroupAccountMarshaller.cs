/*
 * Connects the group marshalling interface to GroupAccount objects. Reading creates a GroupAccount
 * bound to the server given at construction and lets it read its own fields from the command.
 * Writing and ID assignment are passed straight to the account.
 */
namespace com.quavavio.starteam
{
    /// <summary>
    /// This class defines how information about a GroupAccount
    /// is marshalled.
    /// </summary>
    internal class GroupAccountMarshaller : com.quavavio.starteam.vts.pickle.GroupMarshaller
    {
        //
        // Constructors
        //

        public GroupAccountMarshaller(Server server)
        {
            m_server = server;
        }


        //
        // Interface
        //

        public virtual void setGroupID(int id, GroupAccount acct)
        {
            acct.setID(id);
        }

        public virtual GroupAccount readGroupAccount(com.quavavio.starteam.vts.comm.Command store)
        {
            // Every account that is read is tied to the same server that was given to the
            // constructor.
            GroupAccount acct = new GroupAccount(m_server);
            acct.readGroupAccount(store);
            return acct;
        }

        public virtual void writeGroupAccount(com.quavavio.starteam.vts.comm.Command store, GroupAccount acct)
        {
            acct.writeGroupAccount(store);
        }


        //
        // Implementation
        //
        public Server m_server;
    }
}
