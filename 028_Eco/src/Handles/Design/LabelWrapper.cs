/*
 * Label child that shows the model element's name at a fixed Left of 8.
 */
namespace Eco.Handles.Design
{
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using Eco.UmlRt;

	public class LabelWrapper : WinFormWrapperBase
	{
		#region Constructors
		public LabelWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement) : base (parent, host, modelElement, typeof(Label))
		{
		}
		#endregion

		#region Protected Methods
		protected override void DoSetupComponent()
		{
			Control.Text = ModelElement.Name;
			// Uses NextTop rather than GetAndIncreaseNextTop, unlike the text box that follows it.
			Control.Top = Parent.NextTop();
			Control.Left = 8;
		}
		#endregion
	}
}
