/*
 * A .NET exception around a Java DisembodiedItemException. It either adopts an existing one
 * through Wrap or builds a new one from an optional message and item. The Item property returns
 * the Java object's item wrapped as an Item. Messages go only to the Java object, so ToString
 * shows the Java text while the inherited System.Exception.Message keeps its default.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;

	public class DisembodiedItemException : System.Exception, IWrapper
	{
		#region Implementation Details
		static DisembodiedItemException() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			DisembodiedItemException impl = obj as DisembodiedItemException; 
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.DisembodiedItemException)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.DisembodiedItemException( DisembodiedItemException arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.DisembodiedItemException m_impl = null;
		public DisembodiedItemException( com.quavavio.starteam.DisembodiedItemException impl ) { m_impl = impl; }
		public static DisembodiedItemException Wrap( com.quavavio.starteam.DisembodiedItemException impl )
		{ 
			return( impl != null ? new DisembodiedItemException( impl ) : null );
		}
		#endregion
	
		public DisembodiedItemException(  )
		{
			m_impl = new com.quavavio.starteam.DisembodiedItemException(  );
		}

		public DisembodiedItemException( System.String message )
		{
			m_impl = new com.quavavio.starteam.DisembodiedItemException( (string)message );
		}

		public DisembodiedItemException( System.String message, Elrevia.StarTeam.Item disembodiedItem )
		{
			// The cast unwraps the .NET Item to the Java item the Java exception stores.
			m_impl = new com.quavavio.starteam.DisembodiedItemException( (string)message, (com.quavavio.starteam.Item)disembodiedItem );
		}

        public Item Item
        {
			// Item.Wrap creates a new wrapper on each read.
			get { try { return Item.Wrap( m_impl.getItem() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
