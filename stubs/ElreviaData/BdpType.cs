// Stands in for the Elrevia Data Provider's (BDP) parameter type enumeration (Elrevia.Data.Common.BdpType).
namespace Elrevia.Data.Common
{
	/// <summary>The provider's logical parameter types and, for String and Blob, their subtypes.</summary>
	public enum BdpType
	{
		Unknown = 0,
		String = 1,
		Blob = 2,
		Clob = 3,
		stHBinary = 4,
		stHMemo = 5
	}
}
