/*
 * Defines four project object commands numbered 3001 to 3004 (refresh, get, update and delete),
 * each with a static _NAME string. They parallel the item commands at 2002 to 2005 in
 * ItemDataCommands.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class ObjectDataCommands
	{
		/// <summary>
		/// Each object value is its item counterpart plus 999; refresh, for example, is 2002 for
		/// items and 3001 for objects.
		/// </summary>
		public const int PROJ_CMD_REFRESH_OBJECTS = 3001;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_REFRESH_OBJECTS_NAME;
		
		public const int PROJ_CMD_GET_OBJECT = 3002;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_GET_OBJECT_NAME;
		
		public const int PROJ_CMD_UPDATE_OBJECT = 3003;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_UPDATE_OBJECT_NAME;
		
		public const int PROJ_CMD_DELETE_OBJECT = 3004;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_DELETE_OBJECT_NAME;
		
		public ObjectDataCommands()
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
