/*
 * Wraps an integer code in an object whose constructor is private, so instances can be made only
 * inside the class; the public static fields NOUPDATE, DELETE and UPDATE name them, and getCode
 * returns the wrapped integer.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class SyncUpdateType
	{
		private int m_enum;
		public static SyncUpdateType NOUPDATE;
		public static SyncUpdateType DELETE;
		public static SyncUpdateType UPDATE;
		
		private SyncUpdateType(int @enum)
		{
			this.m_enum = @enum;
		}
		
		public virtual int getCode()
		{
			return this.m_enum;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
