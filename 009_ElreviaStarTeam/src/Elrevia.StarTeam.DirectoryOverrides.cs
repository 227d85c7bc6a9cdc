/*
 * Wraps a Java DirectoryOverrides object and forwards its loading operations to it. Load reads a
 * given INI file. LoadDefault, Reload and ReloadIfNeeded call the Java methods of the same names,
 * and SourceFile reports the loaded file as FileInfo. The no-argument constructor creates a new
 * Java instance, while Wrap and the other constructor adopt an existing one. Every call rethrows
 * Java throwables through Wrapper.Wrap.
 */
namespace Elrevia.StarTeam
{
	using System;
	using System.IO;
	using Elrevia.StarTeam.Util.JSharp;

	public class DirectoryOverrides : IWrapper
	{
		#region Implementation Details
		static DirectoryOverrides() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			DirectoryOverrides impl = obj as DirectoryOverrides; 
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.DirectoryOverrides)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.DirectoryOverrides( DirectoryOverrides arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.DirectoryOverrides m_impl = null;
		public DirectoryOverrides( com.quavavio.starteam.DirectoryOverrides impl ) { m_impl = impl; }
		public static DirectoryOverrides Wrap( com.quavavio.starteam.DirectoryOverrides impl )
		{
			return( impl != null ? new DirectoryOverrides( impl ) : null );
		}
		#endregion
	
		/// <summary>
		/// A new, independent Java object is created here, unlike Wrap, which adopts one.
		/// </summary>
		public DirectoryOverrides()
		{
			m_impl = new com.quavavio.starteam.DirectoryOverrides(  );
		}

		/// <summary>
		/// These methods are virtual, so a subclass can override any of them.
		/// </summary>
		public virtual void ReloadIfNeeded()
		{
			try { m_impl.reloadIfNeeded(  ); } 
			catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); }
		}

		public virtual void Reload()
		{
			try { m_impl.reload(  ); } 
			catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); }
		}

		public virtual void Load( FileInfo iniFile )
		{
			// The .NET FileInfo is adapted to java.io.File through FileAdapter before the Java
			// call.
			try { m_impl.load( (java.io.File)new FileAdapter( iniFile ) ); } 
			catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); }
		}

		public virtual void LoadDefault()
		{
			try { m_impl.loadDefault(  ); } 
			catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); }
		}

        public FileInfo SourceFile
        {
			// A new FileAdapter is created on every read.
			get { try { return (FileInfo)new FileAdapter( m_impl.getSourceFile() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
