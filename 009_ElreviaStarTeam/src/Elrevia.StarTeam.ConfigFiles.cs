/*
 * Gives static access to the locations of StarTeam configuration files and directories. Each
 * static property asks the Java ConfigFiles class for a java.io.File, adapts it to a .NET FileInfo
 * through a new FileAdapter, and rethrows any Java throwable through Wrapper.Wrap. Instances only
 * hold a Java object for equality, hashing and unwrapping. The constructor is internal, so only
 * this assembly can create one.
 */
namespace Elrevia.StarTeam
{
	using System;
	using System.IO;
	using Elrevia.StarTeam.Util.JSharp;

	public class ConfigFiles : IWrapper
	{
		#region Implementation Details
		/// <summary>
		/// Because a static constructor runs before the first access to any static member, reading
		/// one of the properties below first runs SDKWrapper.Init.
		/// </summary>
		static ConfigFiles() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			ConfigFiles impl = obj as ConfigFiles; 
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.ConfigFiles)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.ConfigFiles( ConfigFiles arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.ConfigFiles m_impl = null;
		internal ConfigFiles( com.quavavio.starteam.ConfigFiles impl ) { m_impl = impl; }
		#endregion
	
        public static FileInfo NonWindowsConfig
        {
			// The cast to FileInfo relies on the conversion FileAdapter provides, and each read
			// creates a new adapter.
			get { try { return (FileInfo)new FileAdapter( com.quavavio.starteam.ConfigFiles.getNonWindowsConfig() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public static FileInfo StarTeamINI
        {
			get { try { return (FileInfo)new FileAdapter( com.quavavio.starteam.ConfigFiles.getStarTeamINI() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public static FileInfo ConnectionManagerINI
        {
			get { try { return (FileInfo)new FileAdapter( com.quavavio.starteam.ConfigFiles.getConnectionManagerINI() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public static FileInfo ServerList
        {
			get { try { return (FileInfo)new FileAdapter( com.quavavio.starteam.ConfigFiles.getServerList() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public static FileInfo DefaultCentralStatusDirectory
        {
			// This is a directory location, but it is returned as FileInfo like the other
			// properties, because the same adapter is used.
			get { try { return (FileInfo)new FileAdapter( com.quavavio.starteam.ConfigFiles.getDefaultCentralStatusDirectory() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
