using System;
using System.ComponentModel;
using com.quavavio.util;
using vjso = com.ms.vjsharp.cor;
using co = com.quavavio.starteam;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Base class of all command macros.  Provides shared functionality.  Many or
	/// all of the methods in this class are intended to be invoked only by the
	/// Connection object.  Applications should generally not need to come in
	/// contact with these methods.
	/// 
	/// </summary>
	
	internal abstract partial class CommandMacro
	{
		/// <summary> @exclude Override is not supported</summary>
		[vjso.JavaFlags(1028)]
		protected internal abstract bool isRetrySupported();
		/// <summary>
		/// Edit commands start out not retryable; handleForeignPasswordException sets the flag true
		/// before retrying.
		/// </summary>
		public CommandMacro()
		{
			InitBlock();
			return ;
		}
		/// <summary> @exclude Override is optional</summary>
		[vjso.JavaFlags(4)]
		protected internal virtual bool isRetrySupportedForEditCommand()
		{
			return m_bEditCommandsCanBeRetried;
		}
		/// <summary> @exclude Override is optional</summary>
		[vjso.JavaFlags(4)]
		protected internal virtual void  prepareForRetry()
		{
		}
		/// <summary> Execute the command.  An exception is thrown if there is any
		/// error condition whatsoever.  If the error is due to a transient network
		/// problem, a retry version of the command is constructed if possible, and
		/// the command is executed.
		/// </summary>
		[vjso.JavaFlags(17)]
		public void  execute(Connection conn, GUID clientID, int viewstate, int target)
		{
			// Only ConnectionException and ForeignPasswordException get special handling; any
			// other exception reaches the caller unchanged.
			try
			{
				executeOnce(conn, clientID, viewstate, target);
			}
			catch (ConnectionException ce)
			{
				handleConnectionException(ce, conn, clientID, viewstate, target);
			}
			catch (ForeignPasswordException fpe)
			{
				handleForeignPasswordException(fpe, conn, clientID, viewstate, target);
			}
			
			return ;
		}
		/// <summary> Execute the command on the connection, session and target its macro base class
		/// holds; a macro that holds none is executed with execute(conn, clientID, viewstate,
		/// target).
		/// </summary>
		public virtual void  execute()
		{
			Assert.internalError("CommandMacro.execute(), no connection for " + GetType().Name);
		}
		/// <summary> @exclude Not intended for external use</summary>
		[vjso.JavaFlags(1028)]
		[vjso.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal abstract void  push(Command aCmd);
		
		/// <summary> @exclude Not intended for external use</summary>
		[vjso.JavaFlags(1028)]
		[vjso.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal abstract void  pop(Command aCmd);
		
		private void  terminateCommand(Connection conn, Command aCmd)
		{
			try
			{
				conn.terminateCommand(aCmd);
			}
			catch (ServerException se)
			{
				// The connection is told of the failure before it is rethrown, for server and I/O
				// errors alike.
				conn.onCommandException((java.lang.Exception) se);
				throw se;
			}
			catch (java.io.IOException ioe)
			{
				conn.onCommandException((java.lang.Exception) ioe);
				throw CommandException.forError(ioe);
			}
		}
		/// <summary> @exclude Preparation step 1: one round trip of the command. The connection
		/// is held for the command; the request is prepared and pushed, sent, the reply popped and
		/// the command terminated. I/O failures reach the caller as CommandException (a
		/// ConnectionException when the socket failed, which execute may retry); server
		/// exceptions as they are.
		/// </summary>
		[vjso.JavaFlags(20)]
		internal void  executeOnce(Connection conn, GUID clientID, int viewstate, int target)
		{
			Command aCmd = null;
			lock (conn)
			{
				conn.usingCommand(GetType().Name);
				try
				{
					try
					{
						aCmd = prepare(conn, clientID, viewstate, target);
						push(aCmd);
						conn.execCommand(aCmd);
						pop(aCmd);
					}
					catch (java.io.IOException ioe)
					{
						if (aCmd != null)
							aCmd.onError(ioe);
						conn.onCommandException((java.lang.Exception) ioe);
						throw CommandException.forError(ioe);
					}
					terminateCommand(conn, aCmd);
				}
				finally
				{
					conn.commandNotInUse();
				}
			}
		}
		
		/// <summary> @exclude Preparation step 2: called by executeOnce</summary>
		[vjso.JavaFlags(20)]
		[vjso.JavaThrownExceptions("1;java/io/IOException;")]
		internal Command prepare(Connection conn, GUID clientID, int viewstate, int target)
		{
			int nEId = conn.getServerEncryptID();
			Cipher encrypter = conn.getEncrypter();
			Cipher decrypter = conn.getDecrypter();
			int flags = 0;
			
			// Bit 1 marks compression and bit 2 encryption; the route's own flag bits are ORed in
			// after them.
			if (conn.getCompressionLevel() != 0)
				flags|=1;
			
			if (conn.isEncryptionOn())
				flags|=2;
			
			CommandRoute route = CommandRouting.resolve(this, getCommandRoute());
			flags |= route.getFlag();
			
			// A null client ID is replaced by a new GUID for this command only; the caller's value
			// is not changed.
			if (clientID == null)
			{
				clientID = new GUID();
			}
			Command aCmd = conn.prepareCommand(flags, nEId, encrypter, decrypter, clientID, viewstate, target, route.getCommand(), route.getService());
			
			// The header is pushed only after the command has been started with its route and the
			// revision level.
			aCmd.startCommand(route.getCommand(), route.getCommandName(), conn.getRevisionLevel());
			aCmd.pushCommandHeader();
			return aCmd;
		}
		
		/// <summary> @exclude Subclasses may override</summary>
		[vjso.JavaFlags(1028)]
		internal abstract CommandRoute getCommandRoute();
		
		/// <summary> @exclude Preparation step 3 (exception handling path): called by
		/// execute if ConnectionException was thrown by executeOnce
		/// </summary>
		private void  handleConnectionException(ConnectionException e, Connection conn, GUID clientID, int viewstate, int target)
		{
			// Without retry support or auto-reconnect, the original ConnectionException is thrown
			// at once.
			if (isRetrySupported() && conn.isAutoReconnect(clientID))
			{
				int r = conn.getAutoReconnectAttempts();
				// The wait setting is in seconds; 5 becomes 5000 ms.
				int w = conn.getAutoReconnectWait() * 1000;
				
				// Each attempt waits first, including the first, so r attempts with wait w take at
				// least r*w ms.
				for (int i = 0; i < r; ++i)
				{
					try
					{
						// An interruption only shortens this wait; the attempt still goes ahead.
						java.lang.Thread.sleep((long) w);
					}
					catch (java.lang.InterruptedException)
					{
					}
					try
					{
						conn.reconnect(clientID);
						prepareForRetry();
						executeOnce(conn, clientID, viewstate, target);
						return ;
					}
					catch (CommandException ce)
					{
						// Failed attempts are added to the original exception, so the exception
						// finally thrown lists every reconnect failure.
						e.addReconnectException(ce.getIOException());
						continue;
					}
				}
				// Reached only when every attempt failed; reconnecting is paused for the same wait
				// before the original exception is thrown.
				conn.pauseReconnect((long) w);
			}
			
			throw e;
		}
		
		[vjso.JavaThrownExceptions("1;java/io/IOException;")]
		private void  testReconnect(int where, Connection conn, GUID clientID)
		{
			return ;
		}
		
		/// <summary> @exclude Preparation step 3 (exception handling path): called by
		/// execute if ForeignPasswordException was thrown by executeOnce
		/// </summary>
		private void  handleForeignPasswordException(ForeignPasswordException e, Connection conn, GUID clientID, int viewstate, int target)
		{
			System.String configPath = e.getConfigPath();
			int type = e.getProjectType();
			// A null password is stored for this config path and project type before any retry.
			conn.setForeignPassword(clientID, configPath, type, (sbyte[]) null);
			m_bEditCommandsCanBeRetried = true;
			if (isRetrySupported())
			{
				prepareForRetry();
				// Only one retry is made here; exceptions from it go straight to the caller
				// without another round of handling.
				executeOnce(conn, clientID, viewstate, target);
			}
			else
			{
				// When the command cannot be retried, the message is attached and the exception
				// goes back to the caller.
				setErrorMessage(e, conn, null);
				throw e;
			}
		}
		
		/// <summary> @exclude
		/// </summary>
		private void  setErrorMessage(ForeignPasswordException e, Connection c, System.String resID)
		{
			
			System.String configPath = e.getConfigPath();
			// The message is built only the first time a config path is reported on this
			// connection; later failures for that path keep their existing text unless a resource
			// ID is given.
			if (resID == null && !c.isNotifiedForeignPasswordException(configPath))
			{
				resID = ResIDs.FOREIGN_PW_REQUIRED_FMT;
				c.setNotifiedForeignPasswordException(configPath);
			}
			if (resID != null)
			{
				// The config path fills the format's only argument.
				System.Object[] args = new System.Object[]{configPath};
				e.setErrorMessage(Res.formatKey(resID, args));
			}
		}
		
		/// <summary> @exclude Not intended for external use</summary>
		[vjso.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_bEditCommandsCanBeRetried = false;
			m_nReconnectTested = false;
		}
		[vjso.JavaFlags(32772)]
		[vjso.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[vjso.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary> @exclude Not intended for external use
		/// Set this to true if and only if the command preparation code path
		/// handles ForeignPasswordException to call prepare() and execute()
		/// a SECOND time.
		/// 
		/// Almost all commands return a distinguished result that is not an error
		/// code and can be requested again.  Unless otherwise coded, in a few edit
		/// commands that could be retried, the transaction consumes a resource at
		/// the server that prevents the result from being retrieved again
		/// without some other step to clear the resource.  Therefore, simple
		/// retry should not be called for these command preparations.  Instead,
		/// specialized handling code needs to be reached.  Since most command
		/// preparations don't really need to do this, special-casing code for
		/// those commands was omitted in favor of specified preparations that do
		/// handle these conditions rather than accumulate special cases throughout
		/// the most generic code.  Some special cases remain, however, as code
		/// reduction would not come about as a result of rewrite.
		/// </summary>
		private bool m_bEditCommandsCanBeRetried;

		/// <summary>
		/// Reconnect test settings; testReconnect does nothing and the tested flag is only set in
		/// InitBlock.
		/// </summary>
		private const bool TEST_RECONNECT = false;
		private const int RECONNECT_FAIL_START = -1;
		private const int RECONNECT_FAIL_MIDDLE = 0;
		private const int RECONNECT_FAIL_END = 1;
		private const int m_nReconnectTestMode = 0;
		private bool m_nReconnectTested;
	}
}
