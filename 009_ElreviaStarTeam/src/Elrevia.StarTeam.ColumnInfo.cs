/*
 * Wraps a Java column-info object so .NET callers can read and set its property ID and pixel
 * width. Each accessor forwards to the wrapped object and rethrows any java.lang.Throwable through
 * Wrapper.Wrap. Equality, hashing and ToString come from the wrapped object, and the implicit
 * conversion hands it back for calls into the Java API.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;

	public class ColumnInfo : IWrapper
	{
		#region Implementation Details
		/// <summary>
		/// Running SDKWrapper.Init in the static constructor means it happens before any instance
		/// is made or any static member is used.
		/// </summary>
		static ColumnInfo() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			ColumnInfo impl = obj as ColumnInfo; 
			// The cast unwraps the other instance through the implicit operator, so two wrappers
			// are equal exactly when their Java objects are equal.
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.ColumnInfo)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		/// <summary>
		/// A null wrapper becomes a null Java reference instead of throwing.
		/// </summary>
		public static implicit operator com.quavavio.starteam.ColumnInfo( ColumnInfo arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.ColumnInfo m_impl = null;
		public ColumnInfo( com.quavavio.starteam.ColumnInfo impl ) { m_impl = impl; }
		public static ColumnInfo Wrap( com.quavavio.starteam.ColumnInfo impl )
		{
			// Null maps to null here, whereas the public constructor would store null and any
			// later member call would throw NullReferenceException.
			return( impl != null ? new ColumnInfo( impl ) : null );
		}
		#endregion
		
		public ColumnInfo(
			System.Int32 propertyID, 
			System.Int32 pixelWidth
		)
		{
			m_impl = new com.quavavio.starteam.ColumnInfo( (int)propertyID, (int)pixelWidth );
		}

        public System.Int32 PropertyID
        {
			get { try { return (System.Int32)( m_impl.getPropertyID() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
			set { try { m_impl.setPropertyID( (int)value ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.Int32 PixelWidth
        {
			get { try { return (System.Int32)( m_impl.getPixelWidth() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
			set { try { m_impl.setPixelWidth( (int)value ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.String DebugString
        {
			get { try { return (System.String)( m_impl.toDebugString() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
