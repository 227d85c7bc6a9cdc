/*
 * Reads and writes user accounts on a Command store, binding each newly read account to the server
 * given at construction; writing delegates to the account's own write method.
 */
using java.lang;
namespace com.quavavio.starteam
{
	
	internal class UserAccountMarshaller : com.quavavio.starteam.vts.pickle.UserMarshaller
	{
		
		public Server m_server = null;
		
		public virtual void  setUserID(int id, UserAccount acct)
		{
			acct.setID(id);
		}
		
		public virtual MyUserAccount readMyUserAccount(com.quavavio.starteam.vts.comm.Command store)
		{
			MyUserAccount acct = new MyUserAccount(m_server);
			acct.readSelfUserInfo(store);
			return acct;
		}
		
		public virtual void  writeMyUserAccount(com.quavavio.starteam.vts.comm.Command store, MyUserAccount acct)
		{
			acct.writeSelfUserInfo(store);
		}
		
		public UserAccountMarshaller(Server server)
		{
			m_server = server;
		}
		
		public virtual UserAccount readUserAccount(com.quavavio.starteam.vts.comm.Command store)
		{
			UserAccount acct = new UserAccount(m_server);
			acct.readUserInfo(store);
			return acct;
		}
		
		public virtual void  writeUserAccount(com.quavavio.starteam.vts.comm.Command store, UserAccount acct)
		{
			acct.writeUserInfo(store);
		}
	}
}
