/*
 * A request that sends a configuration path, a user name, a password and a project type integer.
 * It reads nothing back. The constructor unmangles the password at once with Connection.unmangle
 * and keeps the plain string until push writes it as an ordinary string. It is the only command
 * here whose isRetrySupported returns true. The route is resolved once per class.
 */
using System.ComponentModel;

namespace com.quavavio.starteam.vts.comm
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
    internal class CmdSetForeignProjectPw:CommandMacro
    {
		
		
		private string m_cfgPath;
		
		private string m_userName;
		
		private string m_pw;
		
		private int m_projectType;
		
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
        public CmdSetForeignProjectPw(string cfgPath, string userName, sbyte[] mangledPwd, int projectType)
        {
            initFields();
			m_cfgPath = cfgPath;
			m_userName = userName;
			// Unmangling happens at construction, so the instance holds the plain password from
			// then on, not the mangled bytes.
			m_pw = Connection.unmangle(mangledPwd);
			m_projectType = projectType;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {
            // Retry is allowed. Push only writes the fields, which the shown code never changes
            // after construction.
            return true;
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
        {
            // Request layout: path, user name, password, project type.
            cmd.writeString(m_cfgPath);
			cmd.writeString(m_userName);
			cmd.writeString(m_pw);
			cmd.writeInt(m_projectType);
        }
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
        {
        }
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
        {
            return m_route;
        }
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void  initFields()
		{
			m_cfgPath = null;
			m_userName = null;
			m_pw = null;
			// The -1 default is overwritten at once by the constructor argument.
			m_projectType = -1;
		}
		static CmdSetForeignProjectPw()
		{
			// The route is resolved once and shared by every instance.
			m_route = CommandRouting.getCommandRoute(12741665291069859640L);
		}
    }
}
