/*
 * Defines the property-name keys for Eco model settings as compile-time string constants, so
 * callers share one spelling of each key. Because they are const, the values are copied into the
 * assemblies that use them, so changing one means rebuilding those callers.
 */
namespace Elrevia.Together.EcoDiagram.Properties
{
	public class EcoPropertySet 
	{
	  	public const string TABLE_MAPPING = "[TV]Eco.TableMapping";
	  	public const string TABLE_NAME = "[TV]Eco.TableName";
	  	public const string DEF_STRING_REPRESENTATION = "[TV]Eco.DefaultStringRepresentation";
	  	public const string DERIVATION_EXPRESSIONS = "[TV]Eco.DerivationExpressions";
	  	public const string VERSIONED = "[TV]Eco.Versioned";
	  	public const string OPTIMISTIC_LOCKING = "[TV]Eco.OptimisticLocking";
	  	public const string GENERATE_DEFAULT_REGION = "[TV]Eco.GenerateDefaultRegion";
	  	public const string PERSISTENCE = "[TV]persistence";
	  	/// <summary>
	  	/// Underscore-prefixed constants hold the bare key, and the paired public constant adds
	  	/// "[TV]" in front by concatenation, so the two forms cannot drift apart. Keys such as
	  	/// PERSISTENCE and DERIVED have no bare form here.
	  	/// </summary>
	  	public const string _FORMER_NAMES = "Eco.FormerNames";
	  	public const string FORMER_NAMES = "[TV]" + _FORMER_NAMES;
	  	public const string REGION_DEFINITIONS = "[TV]Eco.RegionDefinitions";
	  	public const string LENGTH = "[TV]Eco.Length";
	  	public const string ALLOW_NULL = "[TV]Eco.AllowNULL";
	  	public const string DELAYED_FETCH = "[TV]Eco.DelayedFetch";
	  	public const string _COLUMN_NAME = "Eco.ColumnName";
	  	public const string COLUMN_NAME = "[TV]" + _COLUMN_NAME;
	  	public const string PMAPPER = "[TV]Eco.PMapper";
	  	public const string _DERIVATION_OCL = "Eco.DerivationOCL";
	  	public const string DERIVATION_OCL = "[TV]" + _DERIVATION_OCL;
	  	public const string DERIVED_SETTABLE = "[TV]Eco.DerivedSettable";
	  	public const string DEFAULT_DB_VALUE = "[TV]Eco.DefaultDBValue";
	  	/// <summary>
	  	/// Unlike the Eco-prefixed keys, this one and PERSISTENCE use a lower-case name after the
	  	/// prefix.
	  	/// </summary>
	  	public const string DERIVED = "[TV]derived";
	  	public const string _DEFAULT_REGION_MODE = "Eco.DefaultRegionMode";
	  	public const string DEFAULT_REGION_MODE = "[TV]" + _DEFAULT_REGION_MODE;
	  	public const string _DELETE_ACTION = "Eco.DeleteAction";
	  	public const string DELETE_ACTION = "[TV]" + _DELETE_ACTION;
	  	public const string _EMBED = "Eco.Embed";
	  	public const string EMBED = "[TV]" + _EMBED;
	  	public const string _ORDERED = "Eco.Ordered";
	  	public const string ORDERED = "[TV]" + _ORDERED;
	  	public const string _SAVE_ACTION = "Eco.SaveAction";
	  	public const string SAVE_ACTION = "[TV]" + _SAVE_ACTION;
	}
}
