using System;
using System.ComponentModel;

using java.lang;
using java.util;

using com.ms.vjsharp.lang;

using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Class Query offers a query that asks the Repository class for information.
	/// This information will be returned as List objects or as Extrinsic objects.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class is considered internal.  User code should
	/// not be written to have any exposure to it.  Its only reason to exist
	/// is to support the StarTeam Command Layer.  It may in the future be
	/// converted from a public class to one with package visibility.
	/// </para>
	/// </remarks>
	internal class Query
	{
		/// <summary>
		/// Create a Query to query the List of those objects of the given type
		/// that are contained by the given container.
		/// </summary>
		/// <param name="typeName">
		/// StarTeamType.getName() or Type.getName()
		/// </param>
		/// <param name="container">
		/// Folder or VFile whose contents are desired
		/// </param>
		/// <returns>
		/// The new Query.
		/// </returns>
		public static Query newQueryContainedBy(String typeName,
													   Object container)
		{
			// The query kind is fixed at construction; callers tell the queries apart by getType()
			// and read the parameters that kind defines.
			Query q = new Query(Query.Types.CONTAINED_BY); // #1
										
			q.putParameter(
				Query.ParameterKeys.TYPE,
				typeName);   // #2

			q.putParameter(
				Query.ParameterKeys.CONTAINER,
				container);  // #3
			
			return q;
		} // newQueryContainedBy
		
		/// <summary>
		/// Create a Query to query the List of those objects of the given type
		/// that are contained by the given containers.
		/// </summary>
		/// <param name="typeName">
		/// StarTeamType.getName() or Type.getName()
		/// </param>
		/// <param name="containers">
		/// Vector of Folder or VFile whose contents are desired
		/// </param>
		/// <returns>
		/// The new Query.
		/// </returns>
		public static Query newBulkQueryContainedBy(String typeName,
														   Vector containers)
		{
			// Assert.internalError is relied on to stop here, since the isEmpty() call below would
			// otherwise run on a null Vector.
			if (containers == null)
				Assert.internalError("Query.newBulkQueryContainedBy(), " +
									 "containers=null");
			// An empty list is treated as an internal error rather than as a query with no
			// results.
			if (containers.isEmpty())
				Assert.internalError("Query.newBulkQueryContainedBy(), " +
									 "containers.isEmpty()");
			
			Query q = new Query(Query.Types.BULK_CONTAINED_BY); 
			
			q.putParameter(
				Query.ParameterKeys.TYPE,
				typeName); 

			// The Vector is stored as given, so later changes the caller makes to it are seen
			// through getParameter.
			q.putParameter(
				Query.ParameterKeys.CONTAINER_LIST,
				containers);
			
			return q;
		} // newBulkQueryContainedBy
		
		/// <summary>
		/// Create a Query to query for a the object [Item, Extrinsic, ...]
		/// specified by the StarTeamType and ID.  Note that for VersionedFormat
		/// objects, this will get you the latest tip.
		/// </summary>
		/// <param name="typeName">
		/// StarTeamType.getName() 
		/// </param>
		/// <param name="id">
		/// value for StarTeamType.getID()
		/// </param>
		/// <returns>
		/// The new Query.
		/// </returns>
		public static Query newQueryForID(String typeName,
												 int id)
		{
			Query q = new Query(Query.Types.FOR_ID); 
			
			q.putParameter(
				Query.ParameterKeys.TYPE,
				typeName);                 

			// The id is boxed as a java.lang.Integer because the parameter table holds only
			// objects.
			q.putParameter(
				Query.ParameterKeys.ID,
				new Integer(id));

			return q;
		} // newQueryForID
		
		/// <summary>
		/// Create a Query to query for a list of the type (
		/// the StarTeamType.getName() )
		/// </summary>
		/// <param name="typeName"> 
		/// StarTeamType.getName() 
		/// </param>
		/// <returns>
		/// The new Query.
		/// </returns>
		public static Query newQueryAllOfType(String typeName)
		{
			Query q = new Query(Query.Types.ALL_OF_TYPE); // #1
			q.putParameter(Query.ParameterKeys.TYPE,
				typeName); // #2
			return q;
		} // newQueryAllOfType
		
		/// <summary>
		/// Create a Query to query for a list of all Items that belong to 
		/// the named VersionedObject.
		/// </summary>
		/// <param name="item"> 
		/// Item
		/// </param>
		/// <returns>
		/// The new Query.
		/// </returns>
		public static Query newQueryVersionsOf(Item item)
		{
			Query q = new Query(Query.Types.VERSIONS_OF); // #1
			q.putParameter(Query.ParameterKeys.VERSIONED_OBJECT,
				item); // #2
			return q;
		} // newQueryVersionsOf

		/// <summary>
		/// The constructor is private so that the factory methods are the only way to get a Query,
		/// and each one sets the parameters its kind needs.
		/// </summary>
		private Query(Query.Type type) : base()
		{
			// m_params must exist before any putParameter call made by the factory methods.
			_initFieldsEarly();
			m_type = type;
		}
		
		public virtual Query.Type getType()
		{
			return m_type;
		}
		
		/// <summary>
		/// Include a named parameter in the Query.
		/// </summary>
		/// <param name="key">
		/// the name of the named parameter
		/// </param>
		/// <param name="parameter">
		/// value for the named parameter
		/// </param>
		private void putParameter(Query.Key key,
								   Object parameter)
		{
			// Hashtable.put replaces an earlier value under an equal key, so putting the same key
			// twice keeps only the last value.
			m_params.put(key,
						parameter);
		} // putParameter
		
		/// <summary>
		/// Get a parameter value given the parameter key name.
		/// </summary>
		/// <param name="key">
		/// parameter key string
		/// </param>
		public virtual Object getParameter(Query.Key key)
		{
			// This returns null for a key this kind of query never set, for example ID on a
			// CONTAINED_BY query.
			return m_params.get(key);
		}
		
		public virtual String debugDump()
		{
			StringBuffer sb = new StringBuffer(300);
			String eolString = java.lang.System.getProperty("line.separator");
			
			sb.append(ObjectImpl.jloToString(this) + eolString);
			sb.append(" Type: " + m_type + eolString);
			// Keys and values are walked in two enumerations of the same table; this relies on
			// them yielding entries in matching order.
			Enumeration keys = m_params.keys();
			Enumeration elements = m_params.elements();
			while (keys.hasMoreElements())
			{
				sb.append(" " + keys.nextElement() + " = "
				+ elements.nextElement() + eolString);
			}

			return sb.ToString();
		} // debugDump
		
		/// <summary>
		/// Caller must insure unique parameter keys.
		/// Where practical, type-safe dictionary.
		/// </summary>
		private Hashtable m_params;
		
		/// <summary>
		/// This is compared with Types constants through Type.Equals, which matches on the name
		/// string.
		/// </summary>
		private Type m_type;
		
		// This defines the known nature of the Query
		internal static class Types
		{
			public static readonly Type BULK_CONTAINED_BY = new Query.Type("BULK_CONTAINED_BY");
			public static readonly Type CONTAINED_BY      = new Query.Type("CONTAINED_BY");
			public static readonly Type FOR_ID			= new Query.Type("FOR_ID");
			public static readonly Type VERSIONS_OF		= new Query.Type("VERSIONS_OF");
			public static readonly Type ALL_OF_TYPE       = new Query.Type("ALL_OF_TYPE");
		}

		// This defines the known parameter keys
		internal static class ParameterKeys
		{
			public static readonly Key TYPE           = new Query.Key("TYPE");
			public static readonly Key CONTAINER      = new Query.Key("CONTAINER");
			public static readonly Key CONTAINER_LIST = new Query.Key("CONTAINER_LIST");
			public static readonly Key ID             = new Query.Key("ID");
			public static readonly Key ID_LIST        = new Query.Key("ID_LIST");
			public static readonly Key VERSIONED_OBJECT = new Query.Key("VERSIONED_OBJECT");
		}
		
		// This class is part of a type-safe dictionary
		internal class Type
		{
			private String m_name;
			
			internal Type(String name) : base()
			{
				m_name = name;
			}
			
			/// <summary>
			/// Equals is overridden but GetHashCode is not, so equal instances with different
			/// identities may fall into different Hashtable buckets; lookups work because the
			/// shared static ParameterKeys instances are used.
			/// </summary>
			public override bool Equals(Object obj)
			{
				return (obj != null
					&& (obj is Type)
					&& m_name.Equals(((Type)obj).m_name));
			}
			
			public override String ToString()
			{
				return m_name;
			}
		}
		
		// This class is part of a type-safe dictionary
		internal class Key
		{
			private String m_name;
			
			internal Key(String name) : base()
			{
				m_name = name;
			}
			
			/// <summary>
			/// The same rule as Type.Equals applies: a Key matches by name, while hashing still
			/// follows object identity.
			/// </summary>
			public override bool Equals(Object obj)
			{
				return (obj != null
					&& (obj is Key)
					&& m_name.Equals(((Key) obj).m_name));
			}
			
			public override String ToString()
			{
				return m_name;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initFieldsEarly()
		{
			m_params = new Hashtable();
		}
	}
}
