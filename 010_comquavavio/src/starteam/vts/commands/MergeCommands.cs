/*
 * Numbers four merge service commands, 1 to 4 (resolve, record, delete and history), each with a
 * static _NAME string, in a class with no instance state.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class MergeCommands
	{
		/// <summary>
		/// These small values also name security and profile commands in other classes, so the
		/// class, not the number, tells which command is meant.
		/// </summary>
		public const int SRVC_CMD_MERGE_RESOLVE = 1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_MERGE_RESOLVE_NAME;
		
		public const int SRVC_CMD_MERGE_RECORD = 2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_MERGE_RECORD_NAME;
		
		public const int SRVC_CMD_MERGE_DELETE = 3;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_MERGE_DELETE_NAME;
		
		public const int SRVC_CMD_MERGE_HISTORY = 4;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_MERGE_HISTORY_NAME;
		
		public MergeCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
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
