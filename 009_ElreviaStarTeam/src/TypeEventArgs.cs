namespace Elrevia.StarTeam
{
	/// <summary>
	/// Provides information about the item which triggered the associated ITypeListener interface method.
	/// You must register a ITypeListener implementation with the the StarTeamServer instance before
	/// these events will be triggered.
	/// </summary>
	public class TypeEventArgs
		: System.EventArgs
		, Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		static TypeEventArgs()
		{
			// Sets up the SDK bridge before any instance reaches the underlying library.
			Elrevia.StarTeam.SDKWrapper.Init();
		}

		public object Unwrap()
		{
			return this.m_impl;
		}
		public override string ToString()
		{
			return m_impl.ToString();
		}
		public override bool Equals(object obj)
		{
			// A wrapper argument is unwrapped first, so it compares as its wrapped event.
			return this.m_impl.Equals(obj is Elrevia.StarTeam.Util.JSharp.IWrapper ? ((Elrevia.StarTeam.Util.JSharp.IWrapper)obj).Unwrap() : obj);
		}
		public override int GetHashCode()
		{
			return this.m_impl.GetHashCode();
		}

		/// <summary>
		/// Null maps to null so optional arguments can be passed straight through to the library.
		/// </summary>
		public static implicit operator com.quavavio.starteam.TypeEvent(Elrevia.StarTeam.TypeEventArgs arg) { if (arg != null) return arg.m_impl; return null; }

		private com.quavavio.starteam.TypeEvent m_impl = null;

		internal TypeEventArgs(com.quavavio.starteam.TypeEvent impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// The Type instance that was changed.
		/// </summary>
		public Elrevia.StarTeam.Type Type
		{
			get
			{
				try
				{
					// Library errors are rethrown below as .NET exceptions, so callers never have
					// to catch Java throwables.
					return Elrevia.StarTeam.Type.Wrap(m_impl.getType());
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //Type
	}
}
