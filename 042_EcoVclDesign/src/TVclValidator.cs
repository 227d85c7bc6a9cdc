/*
 * Adds design-time warnings for form components whose required properties are empty.
 * ValidateComponent confirms that the component exposes IIdeComponent, then picks checks by its
 * Typename string. CheckStringProperty reads the named property and files a formatted warning on
 * the report.
 */
using Elrevia.Delphi;
using Eco.Handles.Design;
using Elrevia.Vcl.Units;
using Eco.Ide;
namespace Eco.Vcl.Design
{
	[TUnitNameAttribute("Eco.Vcl.Design.ValidateForms")]
	public class TVclValidator : IFormValidator
	{
		internal void CheckStringProperty(FormValidatorArgs args, string prop)
		{
			object value = null;
			Eco.Ide.IIdeComponent component = args.Component as Eco.Ide.IIdeComponent;
			value = component.GetPropValueByName(prop);
			// A null, empty or non-string value counts as empty, because the as-cast turns a
			// non-string into null.
			if (value == null || string.IsNullOrEmpty(value as string))
			{
				FormValidationReport report = args.Report;
				Eco.Ide.IIdeComponent target = component;
				// The format text comes from the sPropertyEmpty entry in Consts, and its one
				// placeholder receives the property name.
				string format = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sPropertyEmpty");
				object[] formatArgs = new object[1];
				formatArgs[0] = prop;
				report.AddWarning(target, SysUtils.Format(format, formatArgs));
			}
		}

		internal void CheckObjectProperty(FormValidatorArgs args, string prop)
		{
		}

		public void ValidateComponent(FormValidatorArgs args)
		{
			object componentObject = args.Component;
			bool supported;
			Eco.Ide.IIdeComponent component;
			object intf;
			supported = SysUtils.Supports(componentObject, typeof(Eco.Ide.IIdeComponent).TypeHandle, out intf);
			component = intf as Eco.Ide.IIdeComponent;
			// Both the Supports result and the cast must succeed before Typename is read.
			if (supported && (object)component != null)
			{
				// Typename matches are exact and case-sensitive, and unlisted types get no checks.
				if (component.Typename == "TExpressionHandle")
				{
					CheckStringProperty(args, "Expression");
				}
				if (component.Typename == "TOclPsHandle")
				{
					CheckStringProperty(args, "Expression");
				}
				if (component.Typename == "TExpressionHandle")
				{
					CheckObjectProperty(args, "RootHandle");
				}
				if (component.Typename == "TOclPsHandle")
				{
					CheckObjectProperty(args, "RootHandle");
				}
				if (component.Typename == "TReferenceHandle")
				{
					CheckStringProperty(args, "EcoSpaceTypeName");
				}
				if (component.Typename == "TVariableHandle")
				{
					CheckStringProperty(args, "EcoSpaceTypeName");
				}
				if (component.Typename == "TDataSource")
				{
					CheckObjectProperty(args, "DataSet");
				}
			}
		}

		public TVclValidator()
		{
		}
	}
}
