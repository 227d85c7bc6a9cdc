using System;

namespace Elrevia.Together.EcoDiagram.Properties
{
	/// <summary>
	/// Holds ECO vale keywords
	/// </summary>
	public struct EcoPropertiesValue
	{
		/// <summary>
		/// Holds ECO value keywords for Persistence property
		/// </summary>
		public struct PersistenceValues
		{
			/// <summary>
			/// Values are const, so they are compiled into calling assemblies, which need
			/// rebuilding when one changes.
			/// </summary>
			public const string PERSISTENT = @"persistent";
			public const string TRANSIENT = @"transient";
		}

		/// <summary>
		/// Holds ECO value keywords for Save Action property
		/// </summary>
		public struct SaveActionValues
		{
			public const string NONE = @"None";
			public const string FREEZE = @"Freeze";
			public const string DBASSIGN = @"DbAssign";
		}
		
		/// <summary>
		/// Holds ECO value keywords for Optimistic locking property
		/// </summary>
		public struct OptimisticLockingValues
		{
			/// <summary>
			/// "Default" also appears in DeleteActionValues and DefaultRegionModeValues; the
			/// structs only group keywords and do not tell equal values apart.
			/// </summary>
			public const string DEFAULT = @"Default";
			public const string OFF = @"Off";
			public const string MODIFIEDMEMBERS = @"ModifiedMembers";
			public const string ALLMEMBERS = @"AllMembers";
			public const string TIMESTAMP = @"TimeStamp";			
		}

		/// <summary>
		/// Holds ECO value keywords for TableMapping property
		/// </summary>
		public struct TableMappingValues
		{
			public const string OWN = @"Own";
			public const string PARENT = @"Parent";
			public const string CHILDREN = @"Children";
		}

		/// <summary>
		/// Holds ECO value keywords for Default Delete Action property
		/// </summary>
		public struct DeleteActionValues
		{
			public const string DEFAULT = @"Default";
			public const string ALLOW = @"Allow";
			public const string PROHIBIT = @"Prohibit";
			public const string CASCADE = @"Cascade";
		}

		/// <summary>
		/// Holds ECO value keywords for Default Region Mode property
		/// </summary>
		public struct DefaultRegionModeValues
		{
			public const string DEFAULT = @"Default";
			public const string NONE = @"None";
			public const string EXISTENCE = @"Existence";
			public const string CASCADE = @"Cascade";
		}
	}
}

namespace Elrevia.Together.EcoPerformers
{
	/// <summary>
	/// Holds ECO vale keywords
	/// </summary>
	public struct EcoPropertiesValue
	{
		/// <summary>
		/// Holds ECO value keywords for Aggregation property
		/// </summary>
		public struct AggregationValues
		{
			/// <summary>
			/// Stored as the strings "0", "1" and "2"; EcoHelperImpl, in this namespace, uses this
			/// struct rather than the same-named one in EcoDiagram.Properties and matches these
			/// values exactly.
			/// </summary>
			public const string NONE = @"0"; // destinations are not part of the source, no relation
			public const string AGGREGATE = @"1"; // destinations are parts of the source, the life time of the source and the parts could be different
			public const string COMPOSITE = @"2"; // destinations are parts of the source, that must be destroyed when the source is destroyed
		}
	}
}
