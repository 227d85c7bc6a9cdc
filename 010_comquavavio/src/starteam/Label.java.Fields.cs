// Fields of the partial classes in Label.java.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class Label_Repository
	{
		internal View m_view;
	}

	public partial class Link
	{
		/// <summary>
		/// The verbs of link events, which the other MPX event families share: an object was
		/// added, changed or deleted, as the server spells them in its event messages.
		/// </summary>
		public class LinkEvent
		{
			public static readonly string VERB_ADDED = "New";
			public static readonly string VERB_CHANGED = "Modify";
			public static readonly string VERB_DELETED = "Delete";
		}

		internal View m_view;
		internal Item m_parentItem;
		internal Item m_childItem;
	}

	public partial class LinkEndpoint
	{
		internal Type m_type;
	}

	internal partial class LinkReader
	{
		internal Item m_item;
	}

}
