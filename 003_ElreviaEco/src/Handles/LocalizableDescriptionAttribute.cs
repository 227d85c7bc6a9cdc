using System;

namespace Eco.Handles
{
	/// <summary>
	/// Gives the handles their own subclass so ResManager resolves keys against this attribute's
	/// type.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableDescriptionAttribute : Eco.Globalization.AbstractLocalizableDescriptionAttribute
	{
		public LocalizableDescriptionAttribute(string description) :
			base(description)
		{ }
	}
}
