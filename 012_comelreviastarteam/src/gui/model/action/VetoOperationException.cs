/*
 * Runtime exception that vetoes an operation and carries a flag saying whether its message should
 * be displayed; the one-argument constructor sets that flag to true.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;

#pragma warning disable CS0109

namespace com.elrevia.starteam.gui.model.action
{
	public class VetoOperationException : java.lang.RuntimeException
	{
		private bool m_display = true;

		public VetoOperationException(string message)
			: this(message, true)
		{
		}

		public VetoOperationException(string message, bool display)
			: base(message)
		{
			m_display = display;
		}

		public virtual bool displayError()
		{
			return m_display;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new object MemberwiseClone()
		{
			// The J# clone call runs before the shallow copy, and the copy keeps m_display.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
