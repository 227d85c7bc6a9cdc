using System.Collections.Generic;

namespace Eco.Handles.Design
{
	public enum FormValidationSeverity
	{
		Hint,
		Warning
	}

	/// <summary>One finding of a form validation: the component it concerns and what is wrong.</summary>
	public sealed class FormValidationItem
	{
		public readonly FormValidationSeverity Severity;
		public readonly object Component;
		public readonly string Message;

		internal FormValidationItem(FormValidationSeverity severity, object component, string message)
		{
			Severity = severity;
			Component = component;
			Message = message;
		}
	}

	/// <summary>The findings of the validators over the components of a form, in the order they were added.</summary>
	public class FormValidationReport
	{
		private readonly List<FormValidationItem> items = new List<FormValidationItem>();

		public FormValidationItem[] Items
		{
			get { return items.ToArray(); }
		}

		public void AddHint(object component, string message)
		{
			items.Add(new FormValidationItem(FormValidationSeverity.Hint, component, message));
		}

		public void AddWarning(object component, string message)
		{
			items.Add(new FormValidationItem(FormValidationSeverity.Warning, component, message));
		}
	}
}
