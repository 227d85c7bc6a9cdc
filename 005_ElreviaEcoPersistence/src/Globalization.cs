using System;

namespace Eco.Persistence {
	using Eco.Globalization;
	
    /// <summary>
    /// Passes a resource key to the base attribute, which resolves the localized description text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableDescriptionAttribute: AbstractLocalizableDescriptionAttribute {
		public LocalizableDescriptionAttribute(string description): base(description) {}
		// The form of the Eco.Globalization attribute that callers in this namespace also write; the
		// key is looked up the same way.
		public LocalizableDescriptionAttribute(Type resourceType, string description): base(description) {}
	}

    /// <summary>
    /// The argument is a resource key for the property grid category, resolved by the base
    /// attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizableCategoryAttribute: AbstractLocalizableCategoryAttribute {
	
		public LocalizableCategoryAttribute(string key) : base(key) {}
		public LocalizableCategoryAttribute(Type resourceType, string key) : base(key) {}
	}
}
