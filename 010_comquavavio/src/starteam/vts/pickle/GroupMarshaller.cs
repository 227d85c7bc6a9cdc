namespace com.quavavio.starteam.vts.pickle
{
    /// <summary>
    /// Reads and writes a group account in a command, as UserMarshaller does for a user account.
    /// </summary>
    internal interface GroupMarshaller
    {
        GroupAccount readGroupAccount(com.quavavio.starteam.vts.comm.Command store);
        void writeGroupAccount(com.quavavio.starteam.vts.comm.Command store, GroupAccount acct);
    }
}
