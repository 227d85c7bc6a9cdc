using System;

namespace Elrevia.Eco.Persistence.Configuration
{
	/// <summary>
	/// Binds localized category lookups for this assembly to its own attribute type.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableCategoryAttribute : Elrevia.Eco.Globalization.AbstractLocalizableCategoryAttribute
	{
		public LocalizableCategoryAttribute(string key) : 
			base(key) 
		{ }
	}
}
