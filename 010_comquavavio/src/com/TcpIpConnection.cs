/*
 * Talks to the server over one TCP socket, with one Command object bound to it. connect or
 * reconnect opens the socket and builds a BinaryCommand. Before each command, prepareCommand
 * resets that same object with the session's revision, compression, cipher and identity settings
 * and returns it. execCommand and terminateCommand then call its terminatePush and terminatePop.
 * disconnect disposes the encrypter and closes the socket.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.io;
using java.net;

namespace com
{
	namespace quavavio
	{
		namespace starteam
		{
			namespace vts
			{
				namespace comm
				{
					class TcpIpConnection : Connection
					{
						[JavaFlags(0x4)] protected internal Socket m_Socket;

						public override void  commandNotInUse()
						{
							// Flushes received data that the command still holds, turning failures
							// into SDK or command exceptions. The base cleanup runs whether or not
							// the flush throws.
							try
							{
								// Assures all local data(if any) has been transferred
								m_command.getReceiveFile().flushInput();
							}
							catch (CommandExceptionDetected e)
							{
								throw new SDKRuntimeException(Res.getString(ResIDs.PROBLEM_FLUSHING_INPUT), e);
							}
							catch (IOException e)
							{
								throw CommandException.forError(e);
							}
							finally
							{
								base.commandNotInUse();
							}
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						public override void  connect()
						{
							// connect refuses to run while a socket is open; reconnect makes no
							// such check.
							if (m_Socket != null)
								com.quavavio.util.Assert.internalError("TcpIpConnection.connect()");
							
							internalConnect();
						}
						
						public override void  reconnect(com.quavavio.util.GUID clientID)
						{
							try
							{
								internalConnect();
							}
							catch (java.io.IOException e)
							{
								throw CommandException.forError(e);
							}

							// After a fresh socket is opened, a server-reconnect command is
							// executed carrying the client ID, session name and session bytes.
							System.String name = getSessionName(clientID);
							sbyte[] hash = getSessionBytes(clientID);
							CmdServerReconnect reconn = new CmdServerReconnect(clientID, name, hash);
							reconn.execute(this, clientID, 0, 0);
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						private void  internalConnect()
						{
							// The socket is opened before the protocol is checked. Only protocol
							// value 6 is accepted; any other value throws a RuntimeException with
							// the formatted message.
							Socket socket = new Socket(getHostName(), getPort());

							if (getProtocol() == 6)
							{
								Command cmd = new BinaryCommand(getServer(), socket);
								m_Socket = socket;
								m_command = cmd;
							}
							else
							{
								System.Object[] args = new System.Object[1];
								args[0] = new java.lang.Integer(getProtocol());
								throw new java.lang.RuntimeException(Res.formatKey(ResIDs.INVALID_PROTOCOL_TYPE_FMT, args));
							}
						}

						public override void  disconnect()
						{
							if (m_Socket != null)
							{
								try
								{
									// The encrypter is disposed before the socket closes. An
									// IOException from close is swallowed, and m_Socket is cleared
									// either way, so a later connect passes its check.
									if (getEncrypter() != null)
										((EncryptContext) getEncrypter()).dispose();

									m_Socket.close();
									m_command = null;
								}
								catch (IOException)
								{
									// nothing we can do at this point
								}
								m_Socket = null;
							}
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						[JavaFlags(0)] internal override Command prepareCommand(int nFlags, int nKeyID, Cipher pEncrypter, Cipher pDecrypter, com.quavavio.util.GUID aClientID, int nConnectID, int nComponentID, int nCommandID, int serviceID)
						{
							// The same Command object is reset and returned for every prepared
							// command.
							m_commandCount++;
							
							m_command.setRevisionLevel(getRevisionLevel());
							m_command.setCommandAPIRevisionLevel(getCommandAPIRevisionLevel());
							// The component argument packs two values: the low 16 bits come from
							// nComponentID and the high 16 bits from serviceID. For example,
							// component 0x0012 with service 0x00030000 gives 0x00030012.
							m_command.resetForNewCommand(getSessionTag(), 0, nFlags, nKeyID, getCompressionLevel(), pEncrypter, pDecrypter, nCommandID, aClientID, nConnectID, nComponentID & 0xffff | serviceID & unchecked((int) 0xffff0000), getCommandTime(), getCommandUserID());
							
							return m_command;
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						public override void  execCommand(Command pCommand)
						{
							if (pCommand == null)
								com.quavavio.util.Assert.internalError("TcpIpConnection.execCommand(), command=null");
							
							pCommand.terminatePush();
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						public override void  terminateCommand(Command pCommand)
						{
							if (pCommand == null)
								com.quavavio.util.Assert.internalError("TcpIpConnection.terminateCommand(), command=null");
							
							pCommand.terminatePop();
						}
						
						public override void  onCommandException(java.lang.Exception e)
						{
						}
						private Command m_command;
						
						public TcpIpConnection(System.String hostName, int port, int protocol, Server server):base(hostName, port, protocol, server)
						{
							initializeFields();
						}

						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8000 | 0x2)] private void  initializeFields()
						{
							m_Socket = null;
							m_command = null;
						}
					}
				}
			}
		}
	}
}
