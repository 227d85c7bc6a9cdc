/*
 * Gathers five project command identifiers for list read state, new items and item status, 1014
 * and then 1020 through 1023, each with a static _NAME string.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class NotifyCommands
	{
		/// <summary>
		/// 1014 stands alone. 1015–1019 are not used here, and 1018 belongs to MailCommands.
		/// </summary>
		public const int PROJ_CMD_LIST_SET_READ = 1014;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_LIST_SET_READ_NAME;
		
		public const int PROJ_CMD_LIST_ANY_NEWITEMS = 1020;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_LIST_ANY_NEWITEMS_NAME;
		
		public const int PROJ_CMD_LIST_GET_NEWITEMS = 1021;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_LIST_GET_NEWITEMS_NAME;
		
		/// <summary>
		/// The two NS_ commands, 1022 and 1023, follow directly after the two new-item list
		/// commands at 1020 and 1021.
		/// </summary>
		public const int PROJ_CMD_NS_CHK_ITEMSTATUS = 1022;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_NS_CHK_ITEMSTATUS_NAME;
		
		public const int PROJ_CMD_NS_GET_UNREADITEMS = 1023;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_NS_GET_UNREADITEMS_NAME;
		
		public NotifyCommands()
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
