using Eco.Globalization;

namespace Eco.Persistence
{
	/// <summary>
	/// The persistence mappers' strings, looked up in the resources keyed by this type.
	/// </summary>
	public sealed class PersistenceStringRes : StringResources
	{
		/// <summary>
		/// Every property below passes its own key through here. The lookup uses the key string,
		/// not the property name, so the string must keep matching the resource entry if a property
		/// is renamed.
		/// </summary>
		internal static string InternalGetString(string key)
		{
			return GetString(typeof(PersistenceStringRes), key);
		}

		/// <summary>
		/// Each key string equals its property's name. Changing one without the other does not
		/// break the lookup; changing the string alone does.
		/// </summary>
		public static string ConnectionStringNotSet { get { return InternalGetString("ConnectionStringNotSet"); } }
		public static string sANSI92Setup { get { return InternalGetString("sANSI92Setup"); } }
		public static string sAccessSetup { get { return InternalGetString("sAccessSetup"); } }
		public static string sCannotConvertImageToString { get { return InternalGetString("sCannotConvertImageToString"); } }
		public static string sCannotConvertStringToByteArray { get { return InternalGetString("sCannotConvertStringToByteArray"); } }
		public static string sConnectionNotSetInPMapper { get { return InternalGetString("sConnectionNotSetInPMapper"); } }
		public static string sDB2Setup { get { return InternalGetString("sDB2Setup"); } }
		public static string sInterbase3Setup { get { return InternalGetString("sInterbase3Setup"); } }
		public static string sMySql4Setup { get { return InternalGetString("sMySql4Setup"); } }
		public static string sMySql5Setup { get { return InternalGetString("sMySql5Setup"); } }
		public static string sOracleSetup { get { return InternalGetString("sOracleSetup"); } }
		public static string sPersistenceMapperInUseWithOtherTypeSystem { get { return InternalGetString("sPersistenceMapperInUseWithOtherTypeSystem"); } }
		public static string sSqlServer7Setup { get { return InternalGetString("sSqlServer7Setup"); } }
		public static string sSqlServerSetup { get { return InternalGetString("sSqlServerSetup"); } }
		public static string sSybaseSetup { get { return InternalGetString("sSybaseSetup"); } }
		public static string sSyncNotActive { get { return InternalGetString("sSyncNotActive"); } }
	}
}
