/*
 * Describes the client side of a session by forwarding to a wrapped inner context: workstation ID,
 * host name, line-ending string, file-name case rule, path delimiter and directory overrides. It
 * can wrap an existing inner object, through the public constructor or the Wrap factory that maps
 * null to null. Three more constructors each create a fresh inner context. The static EOL_*
 * properties read constant strings from the inner class, and every accessor rethrows Java
 * Throwables as the exception Wrapper.Wrap builds.
 */
using System;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
namespace Elrevia.StarTeam{
	public class ClientContext : IWrapper{
		/// <summary>
		/// Makes sure SDKWrapper.Init runs before any EOL_* value is read or any context is
		/// created.
		/// </summary>
		static ClientContext(){
			SDKWrapper.Init();
		}
		Object IWrapper.Unwrap(){
			return m_impl;
		}
		public override String ToString(){
			return m_impl.ToString();
		}
		public override bool Equals(Object obj){
			ClientContext objAsComType = obj as ClientContext;
			if (objAsComType == null)
				return false;
			else
				return m_impl.Equals((com.quavavio.starteam.ClientContext) objAsComType);
		}
		public override int GetHashCode(){
			return m_impl.GetHashCode();
		}
		public static implicit operator com.quavavio.starteam.ClientContext(ClientContext arg){
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		com.quavavio.starteam.ClientContext m_impl = null;
		/// <summary>
		/// Stores impl without a null check; use Wrap when the inner object may be null, because
		/// Wrap returns null instead.
		/// </summary>
		public ClientContext(com.quavavio.starteam.ClientContext impl){
			m_impl = impl;
		}
		public static ClientContext Wrap(com.quavavio.starteam.ClientContext impl){
			if (impl != null)
				return new ClientContext(impl);
			else
				return null;
		}
		/// <summary>
		/// Each EOL_* property reads a static field of the inner class on every access; this
		/// wrapper caches nothing.
		/// </summary>
		public static String EOL_CRLF{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_CRLF;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String EOL_LF{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_LF;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String EOL_CR{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_CR;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String EOL_WINDOWS{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_WINDOWS;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String EOL_UNIX{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_UNIX;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public static String EOL_MAC{
			get{
				try{
					return com.quavavio.starteam.ClientContext.EOL_MAC;
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// Creates a fresh inner context using the inner class's own defaults.
		/// </summary>
		public ClientContext(){
			m_impl = new com.quavavio.starteam.ClientContext();
		}
		public ClientContext(GUID workStationID){
			m_impl = new com.quavavio.starteam.ClientContext(workStationID);
		}
		/// <summary>
		/// All six arguments go to the inner constructor in the same order; overrides is converted
		/// to its inner type by DirectoryOverrides' cast. Unlike the accessors, these constructors
		/// do not catch and convert Throwables.
		/// </summary>
		public ClientContext(GUID workStationID, String hostname, String eol, bool caseSensitive, String filePathDelim, DirectoryOverrides overrides){
			m_impl = new com.quavavio.starteam.ClientContext(workStationID, hostname, eol, caseSensitive, filePathDelim, (com.quavavio.starteam.DirectoryOverrides) overrides);
		}
		public GUID WorkStationID{
			get{
				try{
					return GUID.Wrap(m_impl.getWorkStationID());
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public String EOL{
			get{
				try{
					return m_impl.getEOL();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			set{
				try{
					m_impl.setEOL(value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public bool CaseSensitiveFileNames{
			get{
				try{
					return m_impl.getCaseSensitiveFileNames();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			set{
				try{
					m_impl.setCaseSensitiveFileNames(value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public String HostName{
			get{
				try{
					return m_impl.getHostName();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		public String FilePathDelimiter{
			get{
				try{
					return m_impl.getFilePathDelimiter();
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			set{
				try{
					m_impl.setFilePathDelimiter(value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// The getter wraps the inner overrides with DirectoryOverrides.Wrap, and the setter
		/// converts value back with an explicit cast before passing it on.
		/// </summary>
		public DirectoryOverrides DirectoryOverrides{
			get{
				try{
					return DirectoryOverrides.Wrap(m_impl.getDirectoryOverrides());
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
			set{
				try{
					m_impl.setDirectoryOverrides((com.quavavio.starteam.DirectoryOverrides)value);
				}
				catch(Throwable e){
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
