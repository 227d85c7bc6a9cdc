namespace Eco.Handles.Design
{
	/// <summary>The component a validator checks and the report it writes to.</summary>
	public class FormValidatorArgs
	{
		private readonly object component;
		private readonly FormValidationReport report;
		private readonly string rootContext;

		public FormValidatorArgs(object component, FormValidationReport report)
		{
			this.component = component;
			this.report = report;
		}

		public FormValidatorArgs(object component, FormValidationReport report, string rootContext) : this(component, report)
		{
			this.rootContext = rootContext;
		}

		/// <summary>The name of the form (root component) being validated.</summary>
		public string RootContext
		{
			get { return rootContext; }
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
