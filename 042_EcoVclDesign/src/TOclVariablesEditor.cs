/*
 * Component editor that opens the Variables property editor and stops the walk when the designer
 * goes through properties for the default edit.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;
namespace Eco.Vcl.Design
{
	[TUnitNameAttribute("Eco.Vcl.Design.OclVariablesComponentEditor")]
	public class TOclVariablesEditor : TDefaultEditor
	{
		protected internal override void EditProperty([In]IProperty PropertyEditor, ref bool Continue)
		{
			// Other property names leave Continue unchanged.
			if (PropertyEditor.GetName() == "Variables")
			{
				PropertyEditor.Edit();
				Continue = false;
			}
		}

		public TOclVariablesEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}
	}
}
