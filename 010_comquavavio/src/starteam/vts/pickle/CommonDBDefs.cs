using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class CommonDBDefs
	{
		/// <summary>
		/// Shared marker for an ID that has not been assigned, -1, matching the defaults used by
		/// ChangeInfo and CheckoutRequest.
		/// </summary>
		public const int UNKNOWN_ID = -1;

		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
