using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Eco.Handles.Design
{
	/// <summary>
	/// The validators of the components of a form at design time. The designers of the framework's
	/// components add theirs to Registry once (from their static constructors); Validate runs every
	/// registered validator over every component of a form.
	/// </summary>
	public static class FormValidator
	{
		private static readonly List<IFormValidator> registry = new List<IFormValidator>();

		public static List<IFormValidator> Registry
		{
			get { return registry; }
		}

		/// <summary>The findings of all registered validators over the components; rootContext names the form.</summary>
		public static FormValidationReport Validate(IEnumerable components, string rootContext)
		{
			FormValidationReport report = new FormValidationReport();
			foreach (IComponent component in components)
				foreach (IFormValidator validator in registry.ToArray())
					validator.ValidateComponent(new FormValidatorArgs(component, report, rootContext));
			return report;
		}
	}
}
