using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Contains information about a StarTeam workstation.
	/// </summary>
	public class Workstation : IWrapper
	{
		/// <summary>
		/// Makes sure the library layer is set up before this type touches it.
		/// </summary>
		static Workstation() {
			// Do not remove!  This ensures that our wrapper for 
			// the impl layer is properly & fully initialized.
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals( Object obj )
		{
			Workstation other = obj as Workstation;
			// Two wrappers are equal when their impl workstations are equal.
			return (other != null) && m_impl.Equals( (com.quavavio.starteam.Workstation) other );
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.Workstation(Workstation arg)
		{
			if( arg != null ) {
				return arg.m_impl;
			} else {
				return null;
			}
		}

		private com.quavavio.starteam.Workstation m_impl = null;
		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl"></param>
		public Workstation(com.quavavio.starteam.Workstation impl)
		{
			m_impl = impl;
		}

		/// <summary>
		/// Wrap an existing impl object.
		/// </summary>
		/// <param name="impl">The impl object to be wrapped.</param>
		/// <returns>A Workstation wrapper or null if impl is null.</returns>
		public static Workstation Wrap( com.quavavio.starteam.Workstation impl )
		{
			// Null maps to null so missing workstations pass through unchanged.
			if( impl != null ) {
				return new Workstation( impl );
			} else {
				return null;
			}
		}

		/// <summary>
		/// Retrieve the ID associated with this workstation.
		/// </summary>
		public int ID
		{
			get
			{
				try {
					return m_impl.getID();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Retrieve the name associated with this workstation.
		/// </summary>
		public String Name
		{
			get
			{
				try {
					return m_impl.getName();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
