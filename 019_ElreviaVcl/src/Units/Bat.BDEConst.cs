/*
 * Defines a fixed set of string constants, each marked with TResourceKeyString, whose values
 * follow one pattern: "Elrevia.Vcl.BDEConst", a colon, then the constant's own name. The class
 * holds no other data; its only other members are a static constructor and an Initialize method.
 * The static constructor first forces the type initializer of the System type in
 * Elrevia.Delphi.Units to run, then calls Initialize, so that order holds whenever this class is
 * first initialized. Reading one of the constants does not start that sequence, because C# copies
 * const values into the code that reads them at compile time.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Sealed, with no fields that are not const, so no object of this type carries any state and
	/// every member is reached through the type name.
	/// </summary>
	public sealed class BDEConst
	{
		/// <summary>
		/// Worked example of the key pattern: SAutoSessionExclusive has the value
		/// "Elrevia.Vcl.BDEConst:SAutoSessionExclusive", which is the namespace and class name
		/// joined to the field name by a colon. Field names within one class are always distinct,
		/// so a new constant that keeps this pattern also gets a distinct key.
		/// </summary>
		[TResourceKeyString]
		public const string SAutoSessionExclusive = "Elrevia.Vcl.BDEConst:SAutoSessionExclusive";
		[TResourceKeyString]
		public const string SAutoSessionExists = "Elrevia.Vcl.BDEConst:SAutoSessionExists";
		[TResourceKeyString]
		public const string SAutoSessionActive = "Elrevia.Vcl.BDEConst:SAutoSessionActive";
		[TResourceKeyString]
		public const string SDuplicateDatabaseName = "Elrevia.Vcl.BDEConst:SDuplicateDatabaseName";
		[TResourceKeyString]
		public const string SDuplicateSessionName = "Elrevia.Vcl.BDEConst:SDuplicateSessionName";
		[TResourceKeyString]
		public const string SInvalidSessionName = "Elrevia.Vcl.BDEConst:SInvalidSessionName";
		[TResourceKeyString]
		public const string SDatabaseNameMissing = "Elrevia.Vcl.BDEConst:SDatabaseNameMissing";
		[TResourceKeyString]
		public const string SSessionNameMissing = "Elrevia.Vcl.BDEConst:SSessionNameMissing";
		[TResourceKeyString]
		public const string SDatabaseOpen = "Elrevia.Vcl.BDEConst:SDatabaseOpen";
		[TResourceKeyString]
		public const string SDatabaseClosed = "Elrevia.Vcl.BDEConst:SDatabaseClosed";
		[TResourceKeyString]
		public const string SDatabaseHandleSet = "Elrevia.Vcl.BDEConst:SDatabaseHandleSet";
		[TResourceKeyString]
		public const string SSessionActive = "Elrevia.Vcl.BDEConst:SSessionActive";
		[TResourceKeyString]
		public const string SHandleError = "Elrevia.Vcl.BDEConst:SHandleError";
		[TResourceKeyString]
		public const string SInvalidFloatField = "Elrevia.Vcl.BDEConst:SInvalidFloatField";
		[TResourceKeyString]
		public const string SInvalidIntegerField = "Elrevia.Vcl.BDEConst:SInvalidIntegerField";
		[TResourceKeyString]
		public const string STableMismatch = "Elrevia.Vcl.BDEConst:STableMismatch";
		[TResourceKeyString]
		public const string SFieldAssignError = "Elrevia.Vcl.BDEConst:SFieldAssignError";
		[TResourceKeyString]
		public const string SNoReferenceTableName = "Elrevia.Vcl.BDEConst:SNoReferenceTableName";
		[TResourceKeyString]
		public const string SCompositeIndexError = "Elrevia.Vcl.BDEConst:SCompositeIndexError";
		[TResourceKeyString]
		public const string SInvalidBatchMove = "Elrevia.Vcl.BDEConst:SInvalidBatchMove";
		[TResourceKeyString]
		public const string SEmptySQLStatement = "Elrevia.Vcl.BDEConst:SEmptySQLStatement";
		[TResourceKeyString]
		public const string SNoParameterValue = "Elrevia.Vcl.BDEConst:SNoParameterValue";
		[TResourceKeyString]
		public const string SNoParameterType = "Elrevia.Vcl.BDEConst:SNoParameterType";
		[TResourceKeyString]
		public const string SLoginError = "Elrevia.Vcl.BDEConst:SLoginError";
		[TResourceKeyString]
		public const string SInitError = "Elrevia.Vcl.BDEConst:SInitError";
		[TResourceKeyString]
		public const string SDatabaseEditor = "Elrevia.Vcl.BDEConst:SDatabaseEditor";
		[TResourceKeyString]
		public const string SExplore = "Elrevia.Vcl.BDEConst:SExplore";
		[TResourceKeyString]
		public const string SLinkDetail = "Elrevia.Vcl.BDEConst:SLinkDetail";
		[TResourceKeyString]
		public const string SLinkMasterSource = "Elrevia.Vcl.BDEConst:SLinkMasterSource";
		[TResourceKeyString]
		public const string SLinkMaster = "Elrevia.Vcl.BDEConst:SLinkMaster";
		[TResourceKeyString]
		public const string SGQEVerb = "Elrevia.Vcl.BDEConst:SGQEVerb";
		[TResourceKeyString]
		public const string SBindVerb = "Elrevia.Vcl.BDEConst:SBindVerb";
		/// <summary>
		/// Renaming a constant or changing its value reaches other assemblies only after they are
		/// recompiled, because the compiler copies const string values into every place that uses
		/// them.
		/// </summary>
		[TResourceKeyString]
		public const string SIDAPILangID = "Elrevia.Vcl.BDEConst:SIDAPILangID";
		[TResourceKeyString]
		public const string SDisconnectDatabase = "Elrevia.Vcl.BDEConst:SDisconnectDatabase";
		[TResourceKeyString]
		public const string SBDEError = "Elrevia.Vcl.BDEConst:SBDEError";
		[TResourceKeyString]
		public const string SLookupSourceError = "Elrevia.Vcl.BDEConst:SLookupSourceError";
		[TResourceKeyString]
		public const string SLookupTableError = "Elrevia.Vcl.BDEConst:SLookupTableError";
		[TResourceKeyString]
		public const string SLookupIndexError = "Elrevia.Vcl.BDEConst:SLookupIndexError";
		[TResourceKeyString]
		public const string SParameterTypes = "Elrevia.Vcl.BDEConst:SParameterTypes";
		[TResourceKeyString]
		public const string SInvalidParamFieldType = "Elrevia.Vcl.BDEConst:SInvalidParamFieldType";
		[TResourceKeyString]
		public const string STruncationError = "Elrevia.Vcl.BDEConst:STruncationError";
		[TResourceKeyString]
		public const string SDataTypes = "Elrevia.Vcl.BDEConst:SDataTypes";
		[TResourceKeyString]
		public const string SResultName = "Elrevia.Vcl.BDEConst:SResultName";
		[TResourceKeyString]
		public const string SDBCaption = "Elrevia.Vcl.BDEConst:SDBCaption";
		[TResourceKeyString]
		public const string SParamEditor = "Elrevia.Vcl.BDEConst:SParamEditor";
		[TResourceKeyString]
		public const string SIndexFilesEditor = "Elrevia.Vcl.BDEConst:SIndexFilesEditor";
		[TResourceKeyString]
		public const string SNoIndexFiles = "Elrevia.Vcl.BDEConst:SNoIndexFiles";
		[TResourceKeyString]
		public const string SIndexDoesNotExist = "Elrevia.Vcl.BDEConst:SIndexDoesNotExist";
		[TResourceKeyString]
		public const string SNoTableName = "Elrevia.Vcl.BDEConst:SNoTableName";
		[TResourceKeyString]
		public const string SNoDataSetField = "Elrevia.Vcl.BDEConst:SNoDataSetField";
		[TResourceKeyString]
		public const string SBatchExecute = "Elrevia.Vcl.BDEConst:SBatchExecute";
		[TResourceKeyString]
		public const string SNoCachedUpdates = "Elrevia.Vcl.BDEConst:SNoCachedUpdates";
		[TResourceKeyString]
		public const string SInvalidAliasName = "Elrevia.Vcl.BDEConst:SInvalidAliasName";
		[TResourceKeyString]
		public const string SNoFieldAccess = "Elrevia.Vcl.BDEConst:SNoFieldAccess";
		[TResourceKeyString]
		public const string SUpdateSQLEditor = "Elrevia.Vcl.BDEConst:SUpdateSQLEditor";
		[TResourceKeyString]
		public const string SNoDataSet = "Elrevia.Vcl.BDEConst:SNoDataSet";
		[TResourceKeyString]
		public const string SUntitled = "Elrevia.Vcl.BDEConst:SUntitled";
		[TResourceKeyString]
		public const string SUpdateWrongDB = "Elrevia.Vcl.BDEConst:SUpdateWrongDB";
		[TResourceKeyString]
		public const string SUpdateFailed = "Elrevia.Vcl.BDEConst:SUpdateFailed";
		[TResourceKeyString]
		public const string SSQLGenSelect = "Elrevia.Vcl.BDEConst:SSQLGenSelect";
		[TResourceKeyString]
		public const string SSQLNotGenerated = "Elrevia.Vcl.BDEConst:SSQLNotGenerated";
		[TResourceKeyString]
		public const string SSQLDataSetOpen = "Elrevia.Vcl.BDEConst:SSQLDataSetOpen";
		[TResourceKeyString]
		public const string SLocalTransDirty = "Elrevia.Vcl.BDEConst:SLocalTransDirty";
		[TResourceKeyString]
		public const string SMissingDataSet = "Elrevia.Vcl.BDEConst:SMissingDataSet";
		[TResourceKeyString]
		public const string SNoProvider = "Elrevia.Vcl.BDEConst:SNoProvider";
		[TResourceKeyString]
		public const string SNotAQuery = "Elrevia.Vcl.BDEConst:SNotAQuery";
		/// <summary>
		/// This is the last key in the list. Neither the static constructor nor Initialize reads
		/// any of these constants, so their order in the class has no effect at run time.
		/// </summary>
		[TResourceKeyString]
		public const string SInvalidStreamOffset = "Elrevia.Vcl.BDEConst:SInvalidStreamOffset";
		/// <summary>
		/// Runs once, before the first access to a static member that is not const or the first
		/// creation of an instance. A read of one of the constants above is compiled to a literal
		/// and does not trigger it.
		/// </summary>
		static BDEConst()
		{
			// RunClassConstructor runs the System type's initializer if it has not already run,
			// and does nothing if it has. This guarantees that System is set up before Initialize
			// runs in the next step.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			// Runs this class's own initialization step, which comes only after the dependency
			// above has been initialized.
			Initialize();
		}
		/// <summary>
		/// Public, and empty apart from its placeholder comment. The first direct call from outside
		/// triggers the static constructor, which calls this method itself, so any code placed here
		/// runs on that path as well as on the direct call.
		/// </summary>
		public static void Initialize()
		{
			/* Unit initialization code */
		}
	}
}
