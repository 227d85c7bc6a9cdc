/*
 * Holds item-level project command identifiers, each with a static _NAME string. Values 2001 to
 * 2031 fetch, update, delete, lock, move, share and give history of items, and 5001 covers item
 * versions. Mixed in are three small values that are not commands: an update-flags value of 0 and
 * update-parameter values 0 and 1. Only const and static members are declared, so instances hold
 * no state.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class ItemDataCommands
	{
		/// <summary>
		/// Commands 2001–2007 act on single items and trees. The gaps at 2008–2009, 2011–2019 and
		/// 2024–2029 are unused in this class.
		/// </summary>
		public const int PROJ_CMD_GET_FOLDER_ITEMS = 2001;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_FOLDER_ITEMS_NAME;
		
		public const int PROJ_CMD_REFRESH_ITEMS = 2002;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_REFRESH_ITEMS_NAME;
		
		public const int PROJ_CMD_GET_ITEM = 2003;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_ITEM_NAME;
		
		public const int PROJ_CMD_UPDATE_ITEM = 2004;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_ITEM_NAME;
		
		/// <summary>
		/// FLAGS_NONE and PARAM_UNKNOWN are both 0, so the two cannot be told apart by value alone,
		/// and PROPERTY_UPDATE is 1.
		/// </summary>
		public const int PROJ_CMD_UPDATE_FLAGS_NONE = 0;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_FLAGS_NONE_NAME;
		
		public const int PROJ_CMD_UPDATE_PARAM_UNKNOWN = 0;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_PARAM_UNKNOWN_NAME;
		
		public const int PROJ_CMD_UPDATE_PARAM_PROPERTY_UPDATE = 1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_PARAM_PROPERTY_UPDATE_NAME;
		
		public const int PROJ_CMD_DELETE_ITEM = 2005;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_DELETE_ITEM_NAME;
		
		public const int PROJ_CMD_SET_ITEM_LOCK = 2006;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_SET_ITEM_LOCK_NAME;
		
		public const int PROJ_CMD_DELETE_TREE_ITEM = 2007;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_DELETE_TREE_ITEM_NAME;
		
		public const int PROJ_CMD_GET_ITEM_HISTORY = 2010;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_ITEM_HISTORY_NAME;
		
		/// <summary>
		/// Move and share each have a plain form and a tree form, 2020/2021 and 2022/2023, with the
		/// tree form one higher.
		/// </summary>
		public const int PROJ_CMD_MOVE_ITEMS = 2020;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_MOVE_ITEMS_NAME;
		
		public const int PROJ_CMD_MOVE_TREE_ITEMS = 2021;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_MOVE_TREE_ITEMS_NAME;
		
		public const int PROJ_CMD_SHARE_ITEMS = 2022;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_SHARE_ITEMS_NAME;
		
		public const int PROJ_CMD_SHARE_TREE_ITEMS = 2023;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_SHARE_TREE_ITEMS_NAME;
		
		public const int PROJ_CMD_GET_COMMON_ANCESTOR_ITEM = 2030;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_COMMON_ANCESTOR_ITEM_NAME;
		
		public const int PROJ_CMD_UPDATE_REVISION_COMMENT = 2031;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_REVISION_COMMENT_NAME;
		
		/// <summary>
		/// 5001 stands apart from the 2000 block used by every other command in this class.
		/// </summary>
		public const int PROJ_CMD_GET_ITEMS_VERSIONS = 5001;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_ITEMS_VERSIONS_NAME;
		
		public ItemDataCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
