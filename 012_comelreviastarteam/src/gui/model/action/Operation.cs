using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	/// <summary>
	/// Base for operations keyed by the identifier from getID; performAction and isEnabled take an
	/// untyped source and must tolerate objects they cannot handle.
	/// </summary>
	[JavaInterfaces("1;com/elrevia/starteam/gui/model/action/ItemsOperation;")]
	public abstract class Operation : ItemsOperation
	{
		public abstract System.String getID();
		/// <summary>
		/// Result codes returned by performSingleItemAction for each item.
		/// </summary>
		public const int SUCCESS = 0;
		public const int FAILED = 1;
		public const int SKIPPED = 2;
		
		/// <summary> Performs an action on a Object.  If the object cannot be
		/// acted upon, it is simply ignored and no code is executed.</summary>
		public abstract void  performAction(System.Object source, ErrorHandler handler);
		
		/// <summary> Tests whether or not this action can be performed on a particular
		/// object and returns true if it can.</summary>
		public abstract bool isEnabled(System.Object source, ErrorHandler handler);
		
		public Operation()
		{
		}
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
