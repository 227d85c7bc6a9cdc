/*
 * Defines a single project command identifier, 1018, with its static _NAME string; 1018 lies in
 * the gap between NotifyCommands' 1014 and 1020.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class MailCommands
	{
		public const int PROJ_CMD_MAIL_LIST_ITEMS = 1018;
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static System.String PROJ_CMD_MAIL_LIST_ITEMS_NAME;
		
		public MailCommands()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal System.Object MemberwiseClone()
		{
			// A throw from this call stops the copy below.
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
