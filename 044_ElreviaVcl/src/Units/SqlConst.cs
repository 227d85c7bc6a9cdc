using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The SqlConst unit: the keys of the dbExpress messages, "unit name:constant name". No file
	/// holds the texts, so a message reads as its key.
	/// </summary>
	public sealed class SqlConst
	{
		/// <summary>
		/// Each key is "Elrevia.Vcl.SqlConst:" plus the constant's own name in the same case, and a
		/// new message follows that pattern. A renamed constant needs its key string renamed with
		/// it, since the key is what a message reads as. C# copies const values into the code that
		/// uses them when that code is compiled, so a changed key reaches other assemblies only
		/// after they are rebuilt.
		/// </summary>
		[TResourceKeyString]
		public const string SBadFieldType = "Elrevia.Vcl.SqlConst:SBadFieldType";
		/// <summary>
		/// The constants run in ordinal order of their names, capitals before small letters
		/// (SCONNECTIONFAILED before SConnectionNameMissing). A new one goes in its place in that
		/// order.
		/// </summary>
		[TResourceKeyString]
		public const string SCONNECTIONFAILED = "Elrevia.Vcl.SqlConst:SCONNECTIONFAILED";
		[TResourceKeyString]
		public const string SConnectionNameMissing = "Elrevia.Vcl.SqlConst:SConnectionNameMissing";
		[TResourceKeyString]
		public const string SDBXError = "Elrevia.Vcl.SqlConst:SDBXError";
		[TResourceKeyString]
		public const string SDBXUNKNOWNERROR = "Elrevia.Vcl.SqlConst:SDBXUNKNOWNERROR";
		[TResourceKeyString]
		public const string SDLLLoadError = "Elrevia.Vcl.SqlConst:SDLLLoadError";
		[TResourceKeyString]
		public const string SDLLProcLoadError = "Elrevia.Vcl.SqlConst:SDLLProcLoadError";
		[TResourceKeyString]
		public const string SDRIVERINITFAILED = "Elrevia.Vcl.SqlConst:SDRIVERINITFAILED";
		[TResourceKeyString]
		public const string SDRIVERRESTRICTED = "Elrevia.Vcl.SqlConst:SDRIVERRESTRICTED";
		[TResourceKeyString]
		public const string SDUPLICATETXNID = "Elrevia.Vcl.SqlConst:SDUPLICATETXNID";
		/// <summary>
		/// This is not the key TDataSet raises for a closed dataset,
		/// "Elrevia.Vcl.DBConsts:SDataSetClosed". The unit part of the key tells the two apart.
		/// </summary>
		[TResourceKeyString]
		public const string SDataSetClosed = "Elrevia.Vcl.SqlConst:SDataSetClosed";
		[TResourceKeyString]
		public const string SDatabaseOpen = "Elrevia.Vcl.SqlConst:SDatabaseOpen";
		[TResourceKeyString]
		public const string SEOF = "Elrevia.Vcl.SqlConst:SEOF";
		[TResourceKeyString]
		public const string SEmptySQLStatement = "Elrevia.Vcl.SqlConst:SEmptySQLStatement";
		[TResourceKeyString]
		public const string SErrorMappingError = "Elrevia.Vcl.SqlConst:SErrorMappingError";
		[TResourceKeyString]
		public const string SINVALIDFLDTYPE = "Elrevia.Vcl.SqlConst:SINVALIDFLDTYPE";
		[TResourceKeyString]
		public const string SINVALIDHNDL = "Elrevia.Vcl.SqlConst:SINVALIDHNDL";
		[TResourceKeyString]
		public const string SINVALIDLEN = "Elrevia.Vcl.SqlConst:SINVALIDLEN";
		[TResourceKeyString]
		public const string SINVALIDPARAM = "Elrevia.Vcl.SqlConst:SINVALIDPARAM";
		[TResourceKeyString]
		public const string SINVALIDPRECISION = "Elrevia.Vcl.SqlConst:SINVALIDPRECISION";
		[TResourceKeyString]
		public const string SINVALIDREF = "Elrevia.Vcl.SqlConst:SINVALIDREF";
		[TResourceKeyString]
		public const string SINVALIDTIME = "Elrevia.Vcl.SqlConst:SINVALIDTIME";
		[TResourceKeyString]
		public const string SINVALIDTXNID = "Elrevia.Vcl.SqlConst:SINVALIDTXNID";
		[TResourceKeyString]
		public const string SINVALIDUSRPASS = "Elrevia.Vcl.SqlConst:SINVALIDUSRPASS";
		[TResourceKeyString]
		public const string SINVALIDXISOLEVEL = "Elrevia.Vcl.SqlConst:SINVALIDXISOLEVEL";
		[TResourceKeyString]
		public const string SINVALIDXLATION = "Elrevia.Vcl.SqlConst:SINVALIDXLATION";
		[TResourceKeyString]
		public const string SLOCALTRANSACTIVE = "Elrevia.Vcl.SqlConst:SLOCALTRANSACTIVE";
		[TResourceKeyString]
		public const string SLoginError = "Elrevia.Vcl.SqlConst:SLoginError";
		[TResourceKeyString]
		public const string SMISSINGPARAMINSQL = "Elrevia.Vcl.SqlConst:SMISSINGPARAMINSQL";
		[TResourceKeyString]
		public const string SMULTIPLETRANSNOTENABLED = "Elrevia.Vcl.SqlConst:SMULTIPLETRANSNOTENABLED";
		[TResourceKeyString]
		public const string SMissingDriverName = "Elrevia.Vcl.SqlConst:SMissingDriverName";
		[TResourceKeyString]
		public const string SMissingSQLConnection = "Elrevia.Vcl.SqlConst:SMissingSQLConnection";
		[TResourceKeyString]
		public const string SNODATA = "Elrevia.Vcl.SqlConst:SNODATA";
		[TResourceKeyString]
		public const string SNOERROR = "Elrevia.Vcl.SqlConst:SNOERROR";
		[TResourceKeyString]
		public const string SNOMEMORY = "Elrevia.Vcl.SqlConst:SNOMEMORY";
		[TResourceKeyString]
		public const string SNOTABLE = "Elrevia.Vcl.SqlConst:SNOTABLE";
		[TResourceKeyString]
		public const string SNOTSUPPORTED = "Elrevia.Vcl.SqlConst:SNOTSUPPORTED";
		[TResourceKeyString]
		public const string SNoCursor = "Elrevia.Vcl.SqlConst:SNoCursor";
		[TResourceKeyString]
		public const string SNoParameterValue = "Elrevia.Vcl.SqlConst:SNoParameterValue";
		[TResourceKeyString]
		public const string SNoSqlStatement = "Elrevia.Vcl.SqlConst:SNoSqlStatement";
		[TResourceKeyString]
		public const string SOPTLOCKFAILED = "Elrevia.Vcl.SqlConst:SOPTLOCKFAILED";
		[TResourceKeyString]
		public const string SOUTOFRANGE = "Elrevia.Vcl.SqlConst:SOUTOFRANGE";
		[TResourceKeyString]
		public const string SObjectNameError = "Elrevia.Vcl.SqlConst:SObjectNameError";
		[TResourceKeyString]
		public const string SObjectTypenameRequired = "Elrevia.Vcl.SqlConst:SObjectTypenameRequired";
		[TResourceKeyString]
		public const string SPrepareError = "Elrevia.Vcl.SqlConst:SPrepareError";
		[TResourceKeyString]
		public const string SSQLDataSetOpen = "Elrevia.Vcl.SqlConst:SSQLDataSetOpen";
		[TResourceKeyString]
		public const string SSQLERROR = "Elrevia.Vcl.SqlConst:SSQLERROR";
		[TResourceKeyString]
		public const string SSQLPARAMNOTSET = "Elrevia.Vcl.SqlConst:SSQLPARAMNOTSET";
		[TResourceKeyString]
		public const string SSQLServerError = "Elrevia.Vcl.SqlConst:SSQLServerError";
		[TResourceKeyString]
		public const string SWARNING = "Elrevia.Vcl.SqlConst:SWARNING";
	}
}
