/*
 * Holds the string constants behind the ECO properties shown in the Properties Window: property
 * names, category keys, editor names, and the stored form of each enumerated value. Enumerated
 * values follow a "$Type.Member" pattern. For optimistic locking, table mapping, persistence,
 * delete action and default region mode, the part after the dot matches a member name of the enums
 * in Elrevia.Studio.Together. Multiplicity is the exception: it is kept as bare symbolic names and
 * as UML range text.
 */
using Elrevia.Together.OpenAPI3.Properties;

namespace Elrevia.Together.EcoDiagram.Properties
{
	#region Internal Structures

	/// <summary>
	/// Enumerated values for EcoOptimisticLocking property.
	/// </summary>
	public struct EcoOptimisticLockingValues
	{
		/// <summary>
		/// Five values, one for each EcoOptimisticLockingSet member; that enum's numeric values 0
		/// to 4 follow the same declaration order as these constants.
		/// </summary>
		public const string DEFAULT = "$EcoOptimisticLocking.Default";
		public const string OFF = "$EcoOptimisticLocking.Off";
		public const string MODIFIEDMEMBERS = "$EcoOptimisticLocking.ModifiedMembers";
		public const string ALLMEMBERS = "$EcoOptimisticLocking.AllMembers";
		public const string TIMESTAMP = "$EcoOptimisticLocking.TimeStamp";
	}

	/// <summary>
	/// Enumerated values for TableMapping property.
	/// </summary>
	public struct EcoTableMappingValues
	{
		/// <summary>
		/// Own, Parent and Children correspond to EcoTableMappingSet values 0, 1 and 2.
		/// </summary>
		public const string OWN      = "$EcoTableMapping.Own";
		public const string PARENT   = "$EcoTableMapping.Parent";
		public const string CHILDREN = "$EcoTableMapping.Children";
	}

	/// <summary>
	/// Categories used in the Properties Window.
	/// </summary>
	/// <remarks>
	/// The text part of those values should be localizable.</remarks>
	public struct EcoCategories
	{
		public const string TAGGED_VALUES         	= "property.category.taggedvalues";
		public const string ASSOCIATION_ENDS      	= "property.category.associationends";
	}

	/// <summary>
	/// Enumerated values for PERSISTENCE property.
	/// </summary>
	public struct EcoPersistenceValues
	{
		/// <summary>
		/// The suffixes are lowercase, matching the EcoPersistence members persistent and
		/// transient. They must keep that casing, because C# string equality is case-sensitive.
		/// </summary>
		public const string PERSISTENT      = "$EcoPersistence.persistent";
		public const string TRANSIENT       = "$EcoPersistence.transient";
	}
	/// <summary>
	/// Names of ECO-specific properties.
	/// </summary>
	public struct EcoClassDiagramProperties
	{
		/// <summary>
		/// Every property key begins with "property.Eco.". PERSISTENCE and DERIVED keep lowercase
		/// suffixes, so any comparison against them must use the exact spelling shown here.
		/// </summary>
		public const string TABLE_MAPPING       	= "property.Eco.TableMapping";
		public const string TABLE_NAME           	= "property.Eco.TableName";
		public const string DEF_STRING_REPRESENTATION = "property.Eco.DefaultStringRepresentation";
		public const string DERIVATION_EXPRESSIONS    = "property.Eco.DerivationExpressions";
		public const string VERSIONED                 = "property.Eco.Versioned";
		public const string OPTIMISTIC_LOCKING    	= "property.Eco.OptimisticLocking";
		public const string GENERATE_DEFAULT_REGION = "property.Eco.GenerateDefaultRegion";
		public const string PERSISTENCE                = "property.Eco.persistence";
		public const string FORMER_NAMES          	= "property.Eco.FormerNames";
		public const string REGION_DEFINITIONS    	= "property.Eco.RegionDefinitions";
		public const string LENGTH                		= "property.Eco.Length";
		public const string ALLOW_NULL             	= "property.Eco.AllowNULL";
		public const string DELAYED_FETCH          	= "property.Eco.DelayedFetch";
		public const string COLUMN_NAME           	= "property.Eco.ColumnName";
		public const string PMAPPER               	= "property.Eco.PMapper";
		public const string DERIVATION_OCL        	= "property.Eco.DerivationOCL";
		public const string DERIVED_SETTABLE      	= "property.Eco.DerivedSettable";
		public const string DEFAULT_DB_VALUE      	= "property.Eco.DefaultDBValue";
		public const string DERIVED               	= "property.Eco.derived";
		public const string MULTIPLICITY           	= "property.Eco.Multiplicity";
		public const string AGGREGATION            	= "property.Eco.Aggregation";
		public const string DEFAULT_REGION_MODE 	= "property.Eco.DefaultRegionMode";
		public const string DELETE_ACTION         	= "property.Eco.DeleteAction";
		public const string EMBED                 	= "property.Eco.Embed";
		public const string ORDERED                	= "property.Eco.Ordered";
		public const string ASSOCIATION_END       	= "property.Eco.AssociationEnd";
		/// <summary>
		/// Unlike the keys around them, these two prefixes are bare words without the
		/// "property.Eco." part.
		/// </summary>
		public const string ASSOCIATION_END_PREFIX1	= "Client";
		public const string ASSOCIATION_END_PREFIX2	= "Supplier";
		public const string ASSOCIATION_END1      	= "property.Eco.AssociationEnd1";
		public const string ASSOCIATION_END2      	= "property.Eco.AssociationEnd2";
		public const string CONSTRAINTS             = "property.Eco.Constraints";
		public const string ECO_ASSOCIATED_CLASS   	= "property.Eco.AssociatedClass";
		public const string ECO_PARAMS              = "property.Eco.Params";
		public const string SAVE_ACTION             = "property.Eco.SaveAction";
	}


	/// <summary>
	/// Enumerated values for Multiplicity property.
	/// </summary>
	public struct EcoMultiplicityValues
	{
		// package multiplicities
		public const string ZEROONE_ZEROMANY= "ZEROONE_ZEROMANY";
		public const string ZEROONE         = "ZEROONE";
		public const string ZEROMANY        = "ZEROMANY";
		public const string ONE_ZEROMANY    = "ONE_ZEROMANY";
		public const string ONEMANY         = "ONEMANY";
		public const string ONE             = "ONE";

		// element multiplicities
		public const string M0_1 = "0..1";
		/// <summary>
		/// Element multiplicities are literal range text, with "*" as an unbounded upper bound.
		/// Exactly one is written "1", not "1..1".
		/// </summary>
		public const string M0_n = "0..*";
		public const string M1_n = "1..*";
		public const string M1_1 = "1";
	}

	/// <summary>
	/// Enumerated values for Aggregation property.
	/// </summary>
	public struct EcoAggregationValues
	{
		public const string NONE      = "$EcoAggregation.None";
		public const string AGGREGATE = "$EcoAggregation.Aggregate";
		public const string COMPOSITE = "$EcoAggregation.Composite";
	}

	/// <summary>
	/// Enumerated values for association-end's DeleteAction property.
	/// </summary>
	public struct DeleteActionValues
	{
		/// <summary>
		/// The suffixes match EcoDeleteAction members, whose numeric values run from Default 0 to
		/// Cascade 3.
		/// </summary>
		public const string DEFAULT  = "$EcoDeleteAction.Default";
		public const string ALLOW    = "$EcoDeleteAction.Allow";
		public const string PROHIBIT = "$EcoDeleteAction.Prohibit";
		public const string CASCADE  = "$EcoDeleteAction.Cascade";
	}

	/// <summary>
	/// Enumerated values for class' DefaultRegionMode property.
	/// </summary>
	public struct DefaultRegionModeValues
	{
		/// <summary>
		/// The suffixes match EcoDefaultRegionModeAssociation members, although the prefix here is
		/// "$EcoDefaultRegionMode" rather than that enum's full name.
		/// </summary>
		public const string DEFAULT = "$EcoDefaultRegionMode.Default";
		public const string NONE       = "$EcoDefaultRegionMode.None";
		public const string EXISTENCE  = "$EcoDefaultRegionMode.Existence";
		public const string CASCADE    = "$EcoDefaultRegionMode.Cascade";
	}

	/// <summary>
	/// Property editor names for ECO-specific properties.
	/// </summary>
	public struct EcoClassDiagramPropertyEditors
	{
		/// <summary>
		/// Every editor name carries the "[ECO]editor." prefix. Several share a member name with a
		/// property key in EcoClassDiagramProperties, for example AGGREGATION, MULTIPLICITY,
		/// TABLE_MAPPING, OPTIMISTIC_LOCKING, DELETE_ACTION and SAVE_ACTION.
		/// </summary>
		public const string AGGREGATION       = "[ECO]editor.Aggregation";
		public const string MULTIPLICITY   = "[ECO]editor.Multiplicity";
		public const string TABLE_MAPPING  = "[ECO]editor.TableMapping";
		public const string NAME_BODY_COLL = "[ECO]editor.NameBodyCollection";
		public const string NAME_COLL	   = "[ECO]editor.NameCollection";
		public const string BODY_COLLECTION= "[ECO]editor.BodyCollection";
		public const string OPTIMISTIC_LOCKING = "[ECO]editor.OptimisticLocking";
		public const string PERSISTENCE     = "[ECO]editor.persistence";
		public const string INTEGER        = "[ECO]editor.Integer";
		public const string DEFAULT_REGION_MODE = "[ECO]editor.DefaultRegionMode";
		public const string DELETE_ACTION  = "[ECO]editor.DeleteAction";
		public const string ECO_CLASS_EDITOR		=  "[ECO]editor.ClassEditor\t";
		public const string SAVE_ACTION    = "[ECO]editor.SaveAction";
	}
	public struct SaveActionValues
	{
		/// <summary>
		/// Values whose member name matches the SAVE_ACTION property key and the SAVE_ACTION editor
		/// name.
		/// </summary>
		public const string NONE = "$EcoSaveAction.None";
		public const string FREEZE = "$EcoSaveAction.Freeze";
		public const string DBASSIGN = "$EcoSaveAction.DbAssign";
	}
	#endregion

}// namespace
