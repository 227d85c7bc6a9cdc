/*
 * Declares no command identifiers at all, only an empty constructor and the same clone and string
 * overrides as the other command classes.
 */
namespace com.quavavio.starteam.vts.commands
{
	
	
	sealed internal class ObsoleteCommands
	{
		public ObsoleteCommands()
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
