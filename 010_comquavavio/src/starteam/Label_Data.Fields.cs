// Fields of the partial classes in Label_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Label_Data
	{
		// Bits of the modified mask: which fields readGuts and writeGuts carry (1 ID, 2 name,
		// 4 description, 8 build flag, then these). NON_ITEM is every field.
		internal const int TIME = 0x10;
		internal const int REVISION_TIME = 0x20;
		internal const int LABEL_TYPE = 0x40;
		internal const int LOCK = 0x80;
		internal const int NON_ITEM = 0xFF;
		internal int m_id;
		internal string m_name;
		internal string m_description;
		internal bool m_bBuildLabel;
		internal bool m_bRevisionLabel;
		internal bool m_bLocked;
		internal bool m_bDeleted;
		internal OLEDate m_time;
		internal OLEDate m_revTime;
		internal int m_modifiedMask;
	}

}
