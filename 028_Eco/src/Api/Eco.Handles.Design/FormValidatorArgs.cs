namespace Eco.Handles.Design
{
	/// <summary>The component a validator checks and the report it writes to.</summary>
	public class FormValidatorArgs
	{
		private readonly object component;
		private readonly FormValidationReport report;

		public FormValidatorArgs(object component, FormValidationReport report)
		{
			this.component = component;
			this.report = report;
		}

		public object Component
		{
			get { return component; }
		}

		public FormValidationReport Report
		{
			get { return report; }
		}
	}
}
