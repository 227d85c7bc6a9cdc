/*
 * Lists file command identifiers in the 10104–10143 range, two notification identifiers at 10001
 * and 10002, and four sync-information commands at 10111, 10112, 10117 and 10119, each with a
 * matching static _NAME string. The numbers are not in declaration order and leave gaps. A new
 * identifier therefore has to be checked against every value here rather than taken as one more
 * than the last line. Like the other command classes, it holds only const and static members.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class FileCommands
	{
		/// <summary>
		/// The command set is 10104, 10121–10123, 10130–10139 and 10141–10143. Values such as
		/// 10105–10110, 10124–10129 and 10140 are not used in this class.
		/// </summary>
		public const int FILE_CMD_CHECKOUT = 10104;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_CHECKOUT_NAME;
		
		public const int FILE_CMD_RESYNC_FILE = 10121;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_RESYNC_FILE_NAME;
		
		public const int FILE_CMD_CONVERT_ARCHIVE = 10122;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_CONVERT_ARCHIVE_NAME;
		
		public const int FILE_CMD_READ_PVCS_ARCHIVES = 10130;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_READ_PVCS_ARCHIVES_NAME;
		
		public const int FILE_CMD_ADD_PVCS_ARCHIVES = 10131;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_ADD_PVCS_ARCHIVES_NAME;
		
		public const int FILE_CMD_ADD_PVCS_BRANCHES = 10132;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_ADD_PVCS_BRANCHES_NAME;
		
		public const int FILE_CMD_FINISH_NEW_PVCS_PROJECT = 10133;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_FINISH_NEW_PVCS_PROJECT_NAME;
		
		public const int FILE_CMD_GET_NUMBER_VSS_ARCHIVES = 10134;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_GET_NUMBER_VSS_ARCHIVES_NAME;
		
		public const int FILE_CMD_READ_VSS_ARCHIVES = 10135;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_READ_VSS_ARCHIVES_NAME;
		
		public const int FILE_CMD_ADD_VSS_ARCHIVE_TO_FOLDER = 10136;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_ADD_VSS_ARCHIVE_TO_FOLDER_NAME;
		
		public const int FILE_CMD_FINISH_NEW_VSS_PROJECT = 10137;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_FINISH_NEW_VSS_PROJECT_NAME;
		
		public const int FILE_CMD_REFRESH_FOREIGN_FOLDER = 10138;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_REFRESH_FOREIGN_FOLDER_NAME;
		
		public const int FILE_CMD_START_GO_NATIVE = 10139;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_START_GO_NATIVE_NAME;
		
		public const int FILE_CMD_GET_PROJECT_TYPE = 10141;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_GET_PROJECT_TYPE_NAME;
		
		public const int FILE_CMD_SET_FOREIGN_PROJECT_PW = 10142;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_SET_FOREIGN_PROJECT_PW_NAME;
		
		public const int FILE_CMD_INTERNAL_NESTED_COMMAND = 10143;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_INTERNAL_NESTED_COMMAND_NAME;
		
		/// <summary>
		/// Declared after 10143 but numbered 10123, directly after FILE_CMD_CONVERT_ARCHIVE at
		/// 10122.
		/// </summary>
		public const int FILE_CMD_ARCHIVE_CONVERSION = 10123;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_ARCHIVE_CONVERSION_NAME;
		
		/// <summary>
		/// The notification values sit below every command value. FILE_NOTIFY_BASE is 10001, and
		/// the one notification declared after it is 10002, one above the base.
		/// </summary>
		public const int FILE_NOTIFY_BASE = 10001;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_NOTIFY_BASE_NAME;
		
		public const int FILE_NOTIFY_START_STOP_GO_NATIVE_II = 10002;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_NOTIFY_START_STOP_GO_NATIVE_II_NAME;
		
		/// <summary>
		/// The sync-information identifiers 10111, 10112, 10117 and 10119 fall between
		/// FILE_CMD_CHECKOUT (10104) and FILE_CMD_RESYNC_FILE (10121).
		/// </summary>
		public const int FILE_CMD_GET_SYNC_INFO = 10111;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_GET_SYNC_INFO_NAME;
		
		public const int FILE_CMD_DELETE_SYNC_INFO = 10112;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_DELETE_SYNC_INFO_NAME;
		
		public const int FILE_CMD_GET_PATH_IDS = 10117;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_GET_PATH_IDS_NAME;
		
		public const int FILE_CMD_SYNC_UPDATE_ALL_INFO = 10119;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String FILE_CMD_SYNC_UPDATE_ALL_INFO_NAME;
		
		public FileCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			// If this runtime call throws, the shallow copy below does not run.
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
