/*
 * Assigns project command identifiers 1030 to 1041 to filter and query operations, each with a
 * static _NAME string. Filters use 1030–1034 and queries 1035–1039, both in add, modify, get,
 * get-list, delete order, so each query value is its filter counterpart plus five. The values 1040
 * and 1041 fetch the class identifiers for filters and queries.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class FilterQueryCommands
	{
		/// <summary>
		/// For example, PROJ_CMD_FILTER_GET is 1032 and PROJ_CMD_QUERY_GET is 1037, five higher;
		/// inserting a value into either block would shift that offset.
		/// </summary>
		public const int PROJ_CMD_FILTER_ADD = 1030;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_FILTER_ADD_NAME;
		
		public const int PROJ_CMD_FILTER_MODIFY = 1031;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_FILTER_MODIFY_NAME;
		
		public const int PROJ_CMD_FILTER_GET = 1032;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_FILTER_GET_NAME;
		
		public const int PROJ_CMD_FILTER_GET_LIST = 1033;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_FILTER_GET_LIST_NAME;
		
		public const int PROJ_CMD_FILTER_DELETE = 1034;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_FILTER_DELETE_NAME;
		
		public const int PROJ_CMD_QUERY_ADD = 1035;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_QUERY_ADD_NAME;
		
		public const int PROJ_CMD_QUERY_MODIFY = 1036;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_QUERY_MODIFY_NAME;
		
		public const int PROJ_CMD_QUERY_GET = 1037;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_QUERY_GET_NAME;
		
		public const int PROJ_CMD_QUERY_GET_LIST = 1038;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_QUERY_GET_LIST_NAME;
		
		public const int PROJ_CMD_QUERY_DELETE = 1039;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_QUERY_DELETE_NAME;
		
		/// <summary>
		/// These two close the block at 1041, and no class in this namespace uses 1042.
		/// </summary>
		public const int PROJ_GET_FILTER_CLASS_ID = 1040;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_GET_FILTER_CLASS_ID_NAME;
		
		public const int PROJ_GET_QUERY_CLASS_ID = 1041;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_GET_QUERY_CLASS_ID_NAME;
		
		public FilterQueryCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			// The class has no instance fields, so the copy made after this call duplicates no
			// state.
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
