/*
 * Defines ten integer identifiers, 1 through 10, for access-control-list commands at component,
 * level and object scope, each followed by a static string field named by adding _NAME. Values 1–6
 * come in get/set pairs for ACLs and 7–10 in check/test pairs for access. The class declares only
 * const and static members, so an instance carries no state, and its clone and string overrides go
 * through the vjsharp runtime helpers.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class CompSecurityCommands
	{
		/// <summary>
		/// As const values these are copied into any assembly that reads them, so a renumbering
		/// takes effect there only after that code is rebuilt.
		/// </summary>
		public const int SRVC_CMD_GET_COMPONENT_ACL = 1;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_GET_COMPONENT_ACL_NAME;
		
		public const int SRVC_CMD_SET_COMPONENT_ACL = 2;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_SET_COMPONENT_ACL_NAME;
		
		public const int SRVC_CMD_GET_COMPONENT_LEVEL_ACL = 3;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_GET_COMPONENT_LEVEL_ACL_NAME;
		
		public const int SRVC_CMD_SET_COMPONENT_LEVEL_ACL = 4;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_SET_COMPONENT_LEVEL_ACL_NAME;
		
		public const int SRVC_CMD_GET_COMPONENT_OBJECT_ACL = 5;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_GET_COMPONENT_OBJECT_ACL_NAME;
		
		public const int SRVC_CMD_SET_COMPONENT_OBJECT_ACL = 6;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_SET_COMPONENT_OBJECT_ACL_NAME;
		
		public const int SRVC_CMD_COMPONENT_OBJECT_ACCESS_CHECK = 7;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_COMPONENT_OBJECT_ACCESS_CHECK_NAME;
		
		public const int SRVC_CMD_COMPONENT_OBJECT_ACCESS_TEST = 8;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_COMPONENT_OBJECT_ACCESS_TEST_NAME;
		
		public const int SRVC_CMD_COMPONENT_LEVEL_ACCESS_CHECK = 9;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_COMPONENT_LEVEL_ACCESS_CHECK_NAME;
		
		public const int SRVC_CMD_COMPONENT_LEVEL_ACCESS_TEST = 10;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String SRVC_CMD_COMPONENT_LEVEL_ACCESS_TEST_NAME;
		
		public CompSecurityCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			// This runtime call runs first; if it throws, base.MemberwiseClone is never reached
			// and no copy is made.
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
