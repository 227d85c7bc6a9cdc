namespace Elrevia.StarTeam
{
	using Elrevia.StarTeam.Util.JSharp;
	using Elrevia.StarTeam.Util;

	using System;
	using System.Collections;

	/// <summary>
	/// Typed project list. Until it is modified it reads lazily from the raw array, wrapping each
	/// element on access.
	/// </summary>
	public class ProjectCollection : ArrayAdapter, IWrapper
	{
		private static readonly com.quavavio.starteam.Project[] EMPTY 
			= new com.quavavio.starteam.Project[] { };

		/// <summary>
		/// Never null. A null array passed to the constructor keeps the shared empty array.
		/// </summary>
		private com.quavavio.starteam.Project[] m_impl = EMPTY;

		public ProjectCollection()
		{
		}

		public ProjectCollection( 
			com.quavavio.starteam.Project[] impl ) // Wrapped Type
		{
			if ( impl != null )
				m_impl = impl;
		}
		public ProjectCollection( ProjectCollection collection )
			: base( collection )
		{
		}
		public ProjectCollection( Project[] array )
			: base( array )
		{
		}

		static public ProjectCollection Wrap(
			com.quavavio.starteam.Project[] impl ) // Wrapped Type
		{
			return (impl == null) ? null : new ProjectCollection( impl );
		}
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}
		protected override object _GetImplElementAt( int i )
		{
			return Project.Wrap( // Wrapper
				m_impl[ i ]
				);
		}
		/// <summary>
		/// Only Project instances can be stored. Anything else fails the cast.
		/// </summary>
		protected override object _GetValidElement( object obj )
		{
			// could throw InvalidCastException
			return (Project)obj;
		}

		object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.Project[]) this;
		}

		/// <summary>
		/// The raw array is rebuilt only when the collection was modified since the last
		/// conversion. Otherwise the cached array is returned, and its elements are not copied.
		/// </summary>
		static public implicit operator com.quavavio.starteam.Project[]( // Wrapped Type
			ProjectCollection arg ) 
		{
			if ( arg.Modified )
			{
				// The checked cast to uint throws rather than allocating when Count is negative.
				arg.m_impl = new com.quavavio.starteam.Project[checked((uint) arg.Count)];
				for ( int i = 0; i < arg.Count; i++ ) 
				{
					arg.m_impl[ i ]
						= (com.quavavio.starteam.Project)arg[ i ]; // Wrapper
				}
				arg.Modified = false;
			}
			return arg.m_impl;
		}
		
		/// <summary>
		/// Always builds a new array, so changes to it do not touch the collection.
		/// </summary>
		static public implicit operator Project[]( 
			ProjectCollection arg ) 
		{
			Project[] result =  new Project[ checked(
				(uint) arg.Count ) ];
			arg.CopyTo( result, 0 );
			return result;
		}

		/// <summary>
		/// Copies all the elements of the current ArrayList to the specified one-dimensional Array starting at the specified destination Array index.
		/// </summary>
		/// <param name="array">The Array that is the destination of the elements copied from the current 
		/// ArrayList. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		/// <exception cref="T:ArgumentNullException">array is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="T:ArgumentOutOfRangeException">index is less than zero.</exception>
		///	<exception cref="T:ArgumentException">array is multidimensional.-or-The number of elements in
		/// the source ArrayList is greater than the available space from
		/// index to the end of the destination array.</exception>
		/// <exception cref="T:InvalidCastException">The type of the source
		/// ArrayList cannot be cast
		/// automatically to the type of the destination array.</exception>
		public void CopyTo( Project[] array, int index )
		{
			((ICollection)this).CopyTo( 
				array,
				index 
				); 
		}

		public new Project this[ int index ]
		{
			get
			{
				return (Project) GetAt( index );
			}
			set
			{
				SetAt( index, value );
			}
		}

		#region Untyped Semantics - Replaced

		public int Add( Project value ) 
		{
			return ((IList)this).Add((object) value);
		}
		public bool Contains( Project value ) 
		{
			return ((IList)this).Contains( (object) value );
		}
		public int IndexOf( Project value ) 
		{
			return ((IList)this).IndexOf( (object) value );
		}
		public void Insert( int index, Project value ) 
		{
			((IList)this).Insert( index, (object) value );
		}
		public void Remove( Project value ) 
		{
			((IList)this).Remove( (object) value );
		}
		public ProjectCollection Append( 
			ProjectCollection collection )
		{
			base.Append( collection );
			return this;
		}
		public ProjectCollection Append( 
			Project[] array )
		{
			base.Append( array );
			return this;
		}

		public ProjectCollection Sort( IComparer comparer )
		{
			base.Sort( comparer );
			return this;
		}
		public ProjectCollection Reverse()
		{
			base.Reverse();
			return this;			
		}
		#endregion Untyped Semantics

		#region Typed Semantics // Semantics Specific to Collection Element Type(s)

		/// <summary>
		/// Linear search that returns the first match. Duplicate IDs after the first are never
		/// returned.
		/// </summary>
		public Project FindByID( int id )
		{
			foreach ( Project item in this )
				if ( item.ID == id )
					return item;

			return null;
		}

		private class CompareByID : IComparer
		{
			public int Compare( object x, object y )
			{
				int lx = ((Project) x).ID;
				int ly = ((Project) y).ID;

				// Subtraction can overflow for IDs far apart in sign, for example int.MaxValue
				// minus -1.
				return lx-ly;
			}
		}
		public ProjectCollection SortByID()
		{
			Sort( new CompareByID() );
			return this;
		}

		/// <summary>
		/// Returns null when no project matches. The string indexer below uses this
		/// case-sensitively.
		/// </summary>
		public Project FindByName( string name, bool bIgnoreCase )
		{
			foreach ( Project item in this )
				if ( string.Compare( item.Name, name, bIgnoreCase ) == 0 )
					return item;

			return null;
		}
		public Project this[ string name ] 
		{ 
			get { return FindByName( name, false ); } 
		}

		private class CompareByName : IComparer
		{
			private bool m_bIgnoreCase = false;
			public CompareByName( bool bIgnoreCase )
			{
				m_bIgnoreCase = bIgnoreCase;
			}
			public int Compare( object x, object y )
			{
				string lx = ((Project) x).Name;
				string ly = ((Project) y).Name;

				// Null names are allowed. string.Compare orders null before any string.
				return string.Compare( lx, ly, m_bIgnoreCase );
			}
		}
		public ProjectCollection SortByName( bool bIgnoreCase )
		{
			Sort( new CompareByName( bIgnoreCase ) );
			return this;
		}

		#endregion Typed Semantics
	}
}
