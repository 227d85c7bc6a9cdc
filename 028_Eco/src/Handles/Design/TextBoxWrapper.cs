/*
 * Text box bound to the model element's member on Form.RefHandle, placed to the right of its
 * sibling label.
 */
namespace Eco.Handles.Design
{
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using Eco.UmlRt;

	public class TextBoxWrapper : WinFormWrapperBase
	{
		#region Constructors
		public TextBoxWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement) : base (parent, host, modelElement, typeof(TextBox))
		{
		}
		#endregion

		#region Protected Methods
		protected override void DoSetupComponent()
		{
			Control.Text = ModelElement.Name;
			Control.Top = Parent.GetAndIncreaseNextTop(Control);
			// Assumes the parent is an AttributeWrapper whose label already exists; a label width
			// of 100 gives Left 104.
			Control.Left = ((AttributeWrapper)Parent).FirstWrapper.Control.Width + 4;
			Binding binding = new Binding("Text", Form.RefHandle, ModelElement.Name);
			Control.DataBindings.Add(binding);
		}
		#endregion
	}
}
