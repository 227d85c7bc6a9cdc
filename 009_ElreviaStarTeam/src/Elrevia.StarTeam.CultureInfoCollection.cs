namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using System.Globalization;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class CultureInfoCollection : ArrayAdapter, IWrapper
	{
		#region Implementation Details
		/// <summary>
		/// Shared empty array avoids null checks when no locales were supplied.
		/// </summary>
		private static java.util.Locale[] EMPTY = new java.util.Locale[] {};
		private java.util.Locale[] m_impl = EMPTY;
		public CultureInfoCollection() {}
		/// <summary>
		/// A null locale array leaves the collection empty.
		/// </summary>
		public CultureInfoCollection( java.util.Locale[] impl ) { if (impl != null) m_impl = impl; }
		public CultureInfoCollection( CultureInfoCollection collection ) : base( collection ) {}
		public CultureInfoCollection( System.Globalization.CultureInfo[] array ) : base( array ) {}
		public static CultureInfoCollection Wrap( java.util.Locale[] impl )
		{ 
			return( impl != null ? new CultureInfoCollection( impl ) : null );
		}
		protected override int _GetImplElementCount() { return( m_impl.Length ); }
		/// <summary>
		/// Each read converts a library locale into a CultureInfo, so repeated reads give new
		/// objects.
		/// </summary>
		protected override Object _GetImplElementAt( int i ) { return( (CultureInfo)new LocaleAdapter( m_impl[i] ) ); }
		protected override Object _GetValidElement( Object obj ) { return( (CultureInfo)obj ); }
		Object IWrapper.Unwrap() { return( (java.util.Locale[])this ); }
		public static implicit operator java.util.Locale[]( CultureInfoCollection arg )
		{
			if( arg.Modified )
			{
				// Rebuilding converts every CultureInfo back into a library locale; edits are
				// visible to the library only after this conversion.
				arg.m_impl = new java.util.Locale[arg.Count];
				for( int i = 0; i < arg.Count; i++ )
					arg.m_impl[i] = (java.util.Locale)new LocaleAdapter( arg[i] );
				arg.Modified = false;
			}
			return( arg.m_impl );
		}
		public static implicit operator System.Globalization.CultureInfo[]( CultureInfoCollection arg )
		{
			// Always returns a new array independent of the collection.
			System.Globalization.CultureInfo[] array = new System.Globalization.CultureInfo[arg.Count];
			arg.CopyTo( array, 0 );
			return( array );
		}
		public void CopyTo( System.Globalization.CultureInfo[] array, int index ) { ((ICollection)this).CopyTo( (Array)array, index ); }
		public CultureInfo this[int index] 
		{ 
			get { return( (CultureInfo)GetAt( index ) ); }
			set { SetAt( index, value ); }
		}
		public int Add( System.Globalization.CultureInfo value ) { return( ((IList)this).Add( value ) ); }
		public bool Contains( System.Globalization.CultureInfo value ) { return( ((IList)this).Contains( value ) ); }
		public int IndexOf( System.Globalization.CultureInfo value ) { return( ((IList)this).IndexOf( value ) ); }
		public void Insert( int index, System.Globalization.CultureInfo value ) { ((IList)this).Insert( index, value ); }
		public void Remove( System.Globalization.CultureInfo value ) { ((IList)this).Remove( value ); }
		public CultureInfoCollection Append( CultureInfoCollection collection ) { base.Append( collection ); return( this ); }
		public CultureInfoCollection Append( System.Globalization.CultureInfo[] array ) { base.Append( array ); return( this ); }
		public CultureInfoCollection Sort( System.Collections.IComparer comparer ) { base.Sort( comparer ); return( this ); }
		public CultureInfoCollection Reverse() { base.Reverse(); return( this ); }
		#endregion
		
		/// <summary>
		/// Searches this CultureInfoCollection for a CultureInfo with a name specified by the 
		/// <b>name</b>, ignoring case if <b>bIgnoreCase</b> is true
		/// </summary>
		/// <param name="name">the name of the CultureInfo that is being searched for</param>
		/// <param name="bIgnoreCase">whether case is ignored while searching for <b>name</b></param>
		/// <returns>the CultureInfo with the specified name; null if no such CultureInfo is found</returns>
		public CultureInfo FindByName( string name, bool bIgnoreCase )
		{
			// Linear scan that returns the first match, so with duplicate names the earliest one
			// wins; a null name matches no culture with a non-empty name.
			foreach( CultureInfo ci in this )
				if( String.Compare( ci.Name, name, bIgnoreCase ) == 0 )
					return( ci );
			return( null );
		}
		
		/// <summary>
		/// The CultureInfo in this collection whose name matches <b>name</b> exactly, case-sensitively;
		/// null if no such CultureInfo is found
		/// </summary>
		public CultureInfo this[string name]
		{
			// Always case-sensitive; use FindByName to ignore case.
			get { return( FindByName( name, false ) ); }
		}
		
		/// <summary>
		/// Returns this sorted by CultureInfo.Name.
		/// </summary>
		/// <param name="bIgnoreCase">Compare strings with ignore case semantics if and only if true</param>
		/// <returns>this sorted</returns>
		public CultureInfoCollection SortByName( bool bIgnoreCase )
		{
			// Sorts in place and returns this, so calls can be chained.
			Sort( new CompareByName( bIgnoreCase ) );
			return( this );
		}
		private class CompareByName : IComparer
		{
			private bool m_bIgnoreCase = false;
			public CompareByName( bool bIgnoreCase )
			{
				m_bIgnoreCase = bIgnoreCase;
			}
			public int Compare( Object x, Object y )
			{
				string strX = ( (CultureInfo)x ).Name;
				string strY = ( (CultureInfo)y ).Name;
				// Compares names by culture-aware string comparison, so "en-us" and "en-US" are
				// equal only when ignoring case.
				return( String.Compare( strX, strY, m_bIgnoreCase ) );
			}
		}
	}
}
