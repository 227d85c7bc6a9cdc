using System;

namespace Eco.Handles
{
	/// <summary>
	/// Binds localized category lookups for the handles to their own attribute type.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableCategoryAttribute : Eco.Globalization.AbstractLocalizableCategoryAttribute
	{
		public LocalizableCategoryAttribute(string key) :
			base(key)
		{ }
	}
}
