/*
 * Declares the same ten access-control command identifiers, 1 through 10, under the same names as
 * CompSecurityCommands, each followed by its static _NAME string. Both classes are internal, so
 * code in this assembly can reach either one, and a value changed here is not changed in the other
 * class.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class ComponentSecurityCommands
	{
		/// <summary>
		/// Values 1 to 10 here also appear in MergeCommands and ProfileCommands with other
		/// meanings, so a bare number does not identify a command without knowing which class it
		/// came from.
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
		
		public ComponentSecurityCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			// The shallow copy made next has nothing to carry over, because the class declares no
			// instance fields.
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
