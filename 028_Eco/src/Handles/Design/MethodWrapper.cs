/*
 * Button that runs the model element's method. Its caption is the element name, and the list
 * action extender executes an expression built from that name.
 */
namespace Eco.Handles.Design
{
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using Eco.UmlRt;
	using Eco.WinForm;

	public class MethodWrapper : WinFormWrapperBase
	{
		#region Constructors
		public MethodWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement) : base (parent, host, modelElement, typeof(Button))
		{
		}
		#endregion

		#region Protected Methods
		protected override void DoSetupComponent()
		{
			Control.Text = ModelElement.Name;
			Control.Top = Parent.GetAndIncreaseNextTop(Control);
			Control.Left = 8;

			// For an element named Save the expression is self.Save, evaluated against
			// Form.RefHandle.
			Form.ListActionExtender.SetActionExpression(Control, "self." + ModelElement.Name);
			Form.ListActionExtender.SetRootHandle(Control, Form.RefHandle);
			Form.ListActionExtender.SetEcoListAction(Control, ListAction.ExecuteMethod);
		}
		#endregion
	}
}
