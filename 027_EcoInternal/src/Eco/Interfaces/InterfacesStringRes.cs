using Eco.Globalization;

namespace Eco.Interfaces
{
	/// <summary>
	/// The localized strings of the persistence interfaces. A key that no resource holds resolves
	/// to the key itself.
	/// </summary>
	public sealed class InterfacesStringRes
	{
		private InterfacesStringRes()
		{
		}

		public static string sConnectionNotOpen
		{
			get { return ResManager.GetString(typeof(InterfacesStringRes), "sConnectionNotOpen"); }
		}

		public static string sSQLConfigEmpty
		{
			get { return ResManager.GetString(typeof(InterfacesStringRes), "sSQLConfigEmpty"); }
		}

		public static string sUMVUseTimeStampRequired
		{
			get { return ResManager.GetString(typeof(InterfacesStringRes), "sUMVUseTimeStampRequired"); }
		}

		public static string sUnableToFindMapperForAttribute(object className, object attributeName, object mapperName, object typeName)
		{
			return ResManager.GetString(typeof(InterfacesStringRes), "sUnableToFindMapperForAttribute", className, attributeName, mapperName, typeName);
		}
	}
}
