/*
 * Numbers profile service commands 1 to 3 (get, set, delete) and profile-type commands 10 to 13
 * (get list, get, set, delete), each with a static _NAME string; values 4 to 9 are unused here.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class ProfileCommands
	{
		public const int SRVC_CMD_PROFILE_GET = 1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_GET_NAME;
		
		public const int SRVC_CMD_PROFILE_SET = 2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_SET_NAME;
		
		public const int SRVC_CMD_PROFILE_DELETE = 3;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_DELETE_NAME;
		
		/// <summary>
		/// Each profile-type command is its profile counterpart plus 10 (get 1 → 11, set 2 → 12,
		/// delete 3 → 13). Get-list at 10 has no profile counterpart.
		/// </summary>
		public const int SRVC_CMD_PROFILE_TYPE_GET_LIST = 10;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_TYPE_GET_LIST_NAME;
		
		public const int SRVC_CMD_PROFILE_TYPE_GET = 11;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_TYPE_GET_NAME;
		
		public const int SRVC_CMD_PROFILE_TYPE_SET = 12;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_TYPE_SET_NAME;
		
		public const int SRVC_CMD_PROFILE_TYPE_DELETE = 13;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_PROFILE_TYPE_DELETE_NAME;
		
		public ProfileCommands()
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
			// The string form comes from the vjsharp runtime helper rather than from
			// object.ToString.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
