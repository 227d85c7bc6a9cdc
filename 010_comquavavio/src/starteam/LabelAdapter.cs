using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{
	/// <summary>
	/// An abstract adapter class for receiving label
	/// events.The methods in this class are empty.This class exists as
	/// convenience for creating event listener objects.
	/// Extend this class to handle LabelEvents.
	/// </summary>
	/// <seealso cref="LabelEvent"/>
	[JavaInterfaces("1;com/quavavio/starteam/LabelListener;")]
	public abstract class LabelAdapter : LabelListener
	{

		/// <summary>Implement labelAdded event.</summary>
		public virtual void labelAdded(LabelEvent e)
		{
		}

		/// <summary>Implement labelChanged event.</summary>
		public virtual void labelChanged(LabelEvent e)
		{
		}

		/// <summary>Implement labelDeleted event.</summary>
		public virtual void labelDeleted(LabelEvent e)
		{
		}

		public LabelAdapter()
		{
		}

		[JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
