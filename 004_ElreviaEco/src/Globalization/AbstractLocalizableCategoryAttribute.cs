/*
 * Supplies a property-grid category name read from resources by the key given at construction. The
 * first lookup goes through ResManager and is cached for later calls.
 */
using System;
using System.ComponentModel;
using Eco.Globalization;

namespace Eco.Globalization
{
	[AttributeUsage(AttributeTargets.All)]
	public abstract class AbstractLocalizableCategoryAttribute : CategoryAttribute
	{
		private string key;
		private string description;

		public AbstractLocalizableCategoryAttribute(string key) 
		{
			this.key = key;
		}

		protected override string GetLocalizedString(string value)
		{
			// The incoming value is ignored, and the key alone picks the text; a null lookup
			// result is fetched again on the next call.
			if (description == null) {
				description = ResManager.GetString(this, key);
			}
			return description;
		}
	}
}
