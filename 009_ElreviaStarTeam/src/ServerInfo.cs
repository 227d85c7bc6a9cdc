/*
 * Wraps one SDK-side server record (description, connection type, host, endpoint, compression,
 * encryption and an MPX profile name) so .NET code can read and change it. Every accessor forwards
 * to the wrapped object and rethrows any java.lang.Throwable as the .NET exception that
 * Wrapper.Wrap returns, so callers only have to catch .NET exceptions. Identity, hashing and text
 * all come from the wrapped object, and the implicit operator hands that object back to SDK calls.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;
	
	public class ServerInfo : IWrapper
	{
		/// <summary>
		/// Runs SDKWrapper.Init before the first instance or static member of this type is used.
		/// </summary>
		static ServerInfo()
		{
			SDKWrapper.Init();
		}
		object IWrapper.Unwrap()
		{
			return m_impl;
		}
		public override String ToString()
		{
			return m_impl.ToString();
		}
		/// <summary>
		/// Any object that is not a ServerInfo, including null, gives false; otherwise the argument
		/// is unwrapped through the implicit operator and the two SDK objects are compared with
		/// their own Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			ServerInfo wrapper = (obj as ServerInfo);
			return ((wrapper != null) && m_impl.Equals((com.quavavio.starteam.ServerInfo)wrapper));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		/// <summary>
		/// Null maps to null, so an absent wrapper can still be passed to SDK calls that take the
		/// raw type.
		/// </summary>
		public static implicit operator com.quavavio.starteam.ServerInfo(ServerInfo arg)
		{
			return ((arg == null) ? null : arg.m_impl);
		}
		private com.quavavio.starteam.ServerInfo m_impl = null;
		public ServerInfo(com.quavavio.starteam.ServerInfo impl)
		{
			m_impl = impl;
		}
		/// <summary>
		/// Returns null rather than an empty wrapper for a null input, so null results from the SDK
		/// stay null.
		/// </summary>
		public static ServerInfo Wrap(com.quavavio.starteam.ServerInfo impl)
		{
			return ((impl != null) ? new ServerInfo(impl) : null);
		}
		/// <summary>
		/// Builds a new record on the SDK side; the encryption value goes through an explicit
		/// conversion to the SDK's EncryptionAlgorithm before the call.
		/// </summary>
		public ServerInfo(System.String description, int connectionType, System.String host, System.String endpoint, bool compression, EncryptionAlgorithm encryption)
		{
			m_impl = new com.quavavio.starteam.ServerInfo(description, connectionType, host, endpoint, compression, (com.quavavio.starteam.vts.comm.EncryptionAlgorithm)encryption);
		}
		public System.String MPXProfileName
		{
			get
			{
				try
				{
					return m_impl.getMPXProfileName();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setMPXProfileName(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public EncryptionAlgorithm Encryption
		{
			get
			{
				try
				{
					// The SDK value is passed through EncryptionAlgorithm.Wrap so callers see the
					// .NET type.
					return EncryptionAlgorithm.Wrap(m_impl.getEncryption());
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setEncryption((com.quavavio.starteam.vts.comm.EncryptionAlgorithm)value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public System.String Endpoint
		{
			get
			{
				try
				{
					return m_impl.getEndpoint();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setEndpoint(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public System.String Description
		{
			get
			{
				try
				{
					return m_impl.getDescription();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public bool IsCompression
		{
			get
			{
				try
				{
					return m_impl.isCompression();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setCompression(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		/// <summary>
		/// Read-only; gives the list that holds this record through ServerList.Wrap, so a null
		/// owner from the SDK comes back as null.
		/// </summary>
		public ServerList Owner
		{
			get
			{
				try
				{
					return ServerList.Wrap(m_impl.getOwner());
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public System.String Host
		{
			get
			{
				try
				{
					return m_impl.getHost();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setHost(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		public int ConnectionType
		{
			get
			{
				try
				{
					return m_impl.getConnectionType();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
			set
			{
				try
				{
					m_impl.setConnectionType(value);
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
		/// <summary>
		/// Text from the SDK's toDebugString, separate from what ToString returns.
		/// </summary>
		public System.String DebugString
		{
			get
			{
				try
				{
					return m_impl.toDebugString();
				}
				catch (java.lang.Throwable e)
				{
					throw ((Exception)Wrapper.Wrap(e));
				}
			}
		}
	}
}
