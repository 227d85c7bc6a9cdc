namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// Holds ColumnInfo wrappers over an array of Java ColumnInfo objects. The overrides give the
	/// ArrayAdapter base the element count and wrap each element on read. Converting to the Java
	/// array rebuilds the backing array from the current contents only when Modified is set, then
	/// clears the flag, so later conversions return the same array until the list changes again.
	/// The typed members forward to the IList implementation, and Append, Sort and Reverse return
	/// this so calls can be chained.
	/// </summary>
	public class ColumnInfoCollection : ArrayAdapter, IWrapper
	{
		#region Implementation Details
		/// <summary>
		/// A single static empty array is shared, so a default collection, or one built from null,
		/// has zero elements without allocating.
		/// </summary>
		private static com.quavavio.starteam.ColumnInfo[] EMPTY = new com.quavavio.starteam.ColumnInfo[] {};
		private com.quavavio.starteam.ColumnInfo[] m_impl = EMPTY;
		public ColumnInfoCollection() {}
		public ColumnInfoCollection( com.quavavio.starteam.ColumnInfo[] impl ) { if (impl != null) m_impl = impl; }
		public ColumnInfoCollection( ColumnInfoCollection collection ) : base( collection ) {}
		public ColumnInfoCollection( ColumnInfo[] array ) : base( array ) {}
		public static ColumnInfoCollection Wrap( com.quavavio.starteam.ColumnInfo[] impl )
		{ 
			return( impl != null ? new ColumnInfoCollection( impl ) : null );
		}
		protected override int _GetImplElementCount() { return( m_impl.Length ); }
		/// <summary>
		/// Each read builds a new wrapper around element i, so two reads give distinct objects that
		/// are still equal through ColumnInfo.Equals.
		/// </summary>
		protected override Object _GetImplElementAt( int i ) { return( ColumnInfo.Wrap( m_impl[i] ) ); }
		/// <summary>
		/// The cast throws InvalidCastException for any object that is not a ColumnInfo; null
		/// passes through.
		/// </summary>
		protected override Object _GetValidElement( Object obj ) { return( (ColumnInfo)obj ); }
		Object IWrapper.Unwrap() { return( (com.quavavio.starteam.ColumnInfo[])this ); }
		public static implicit operator com.quavavio.starteam.ColumnInfo[]( ColumnInfoCollection arg )
		{
			// Example: after Add on a three-element collection, Count is 4, so a four-element
			// array is built, each slot unwrapped through ColumnInfo's implicit operator, and it
			// replaces m_impl.
			if( arg.Modified )
			{
				arg.m_impl = new com.quavavio.starteam.ColumnInfo[arg.Count];
				for( int i = 0; i < arg.Count; i++ )
					arg.m_impl[i] = (com.quavavio.starteam.ColumnInfo)arg[i];
				arg.Modified = false;
			}
			return( arg.m_impl );
		}
		public static implicit operator ColumnInfo[]( ColumnInfoCollection arg )
		{
			// A fresh array is built on every conversion, so the caller can change it without
			// affecting the collection.
			ColumnInfo[] array = new ColumnInfo[arg.Count];
			arg.CopyTo( array, 0 );
			return( array );
		}
		public void CopyTo( Elrevia.StarTeam.ColumnInfo[] array, int index ) { ((ICollection)this).CopyTo( (Array)array, index ); }
		public ColumnInfo this[int index] 
		{ 
			get { return( (ColumnInfo)GetAt( index ) ); }
			set { SetAt( index, value ); }
		}
		public int Add( ColumnInfo value ) { return( ((IList)this).Add( value ) ); }
		public bool Contains( ColumnInfo value ) { return( ((IList)this).Contains( value ) ); }
		public int IndexOf( ColumnInfo value ) { return( ((IList)this).IndexOf( value ) ); }
		public void Insert( int index, ColumnInfo value ) { ((IList)this).Insert( index, value ); }
		public void Remove( ColumnInfo value ) { ((IList)this).Remove( value ); }
		public ColumnInfoCollection Append( ColumnInfoCollection collection ) { base.Append( collection ); return( this ); }
		public ColumnInfoCollection Append( Elrevia.StarTeam.ColumnInfo[] array ) { base.Append( array ); return( this ); }
		public ColumnInfoCollection Sort( System.Collections.IComparer comparer ) { base.Sort( comparer ); return( this ); }
		public ColumnInfoCollection Reverse() { base.Reverse(); return( this ); }
		#endregion
	}
}
