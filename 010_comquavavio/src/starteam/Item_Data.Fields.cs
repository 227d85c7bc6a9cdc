// Fields of the partial classes in Item_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Item_Data
	{
		// Snapshot time of an item that has none.
		internal static readonly OLEDate ZERO_DATE = new OLEDate(0.0);
		internal int m_nItemID;
		internal string m_dotNotation;
		internal OLEDate m_snapshotTime;
	}

}
