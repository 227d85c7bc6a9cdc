/*
 * Binds the shared localizable category attribute to this namespace, passing the resource key
 * straight through.
 */
using System;

namespace Eco.Persistence.Configuration
{
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableCategoryAttribute : Eco.Globalization.AbstractLocalizableCategoryAttribute
	{
		public LocalizableCategoryAttribute(string key) : 
			base(key) 
		{ }
	}
}
