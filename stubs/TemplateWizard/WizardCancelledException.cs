// Stands in for the template wizard exception of `Microsoft.VisualStudio.TemplateWizard`, which no package serves.
using System;

namespace Microsoft.VisualStudio.TemplateWizard
{
	/// <summary>Thrown by a wizard when the user cancels: the host then abandons the template.</summary>
	public class WizardCancelledException : Exception
	{
		public WizardCancelledException() : base("The wizard was cancelled.")
		{
		}

		public WizardCancelledException(string message) : base(message)
		{
		}

		public WizardCancelledException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
