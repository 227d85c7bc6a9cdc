namespace com.quavavio.starteam.vts.pickle
{
    /// <summary>
    /// Reads a user account record from a command object and writes one back to it.
    /// </summary>
    internal interface UserMarshaller
    {
        MyUserAccount readMyUserAccount(com.quavavio.starteam.vts.comm.Command store);
        void writeMyUserAccount(com.quavavio.starteam.vts.comm.Command store, MyUserAccount acct);
    }
}
