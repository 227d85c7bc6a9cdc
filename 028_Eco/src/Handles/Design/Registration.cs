using System;
using Eco.Ide;

namespace Eco.Handles.Design
{
	/// <summary>
	/// Registers the handles' design-time tools with the IDE: the forms' validation service and the
	/// AutoForm generator's WinForm and ASP.NET factories; and the context agent that follows the IDE's
	/// designers.
	/// </summary>
	public sealed class Registration
	{
		private Registration()
		{
		}

		public static void IDERegister()
		{
			EcoIdeIntegration.RegisterService(typeof(IFormValidationService), new FormValidationService());
			CodeGenAutoform.RegisterGeneratorFactory(new WinformGeneratorFactory());
			CodeGenAutoform.RegisterGeneratorFactory(new WebformGeneratorFactory());
		}

		/// <summary>Lets the context agent follow the IDE's designers (their active form and selection).</summary>
		public static void ContextAgentRegistration()
		{
			((IContextAgent)new ContextAgent()).InitializeIDE();
		}
	}
}
