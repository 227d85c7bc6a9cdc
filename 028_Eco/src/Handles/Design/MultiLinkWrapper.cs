/*
 * DataGrid that shows a multi-valued link of the model element through an expression handle owned
 * by a child ExpHandleWrapper, with drag, drop and auto-form enabled on the grid.
 */
namespace Eco.Handles.Design
{
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using Eco.Handles;
	using Eco.UmlRt;

	public class MultiLinkWrapper : WinFormWrapperBase
	{
		private ExpHandleWrapper m_expHandleWrapper;

		#region Constructors
		public MultiLinkWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement) : base (parent, host, modelElement, typeof(DataGrid))
		{
		}
		#endregion

		#region Protected Methods
		protected override void DoCreateChildren()
		{
			// DoSetupComponent reads m_expHandleWrapper, so this must run before it.
			m_expHandleWrapper = new ExpHandleWrapper(this, DesignerHost, ModelElement);
		}

		protected override void DoSetupComponent()
		{
			DataGrid grid = Control as DataGrid;
			ExpressionHandle handle = m_expHandleWrapper.ExpHandle;
			handle.RootHandle = Form.ExpHandle;
			// For a link named Orders this yields self.Orders, rooted at the form's ExpHandle.
			handle.Expression = "self." + ModelElement.Name;
			grid.DataSource = handle;
			grid.CaptionText = Eco.Ide.Bds.BdsStringRes.CaptionGrid(ModelElement.Name);

			Form.DragDropExtender.SetEcoDragSource(Control, true);
			Form.DragDropExtender.SetEcoDropTarget(Control, true);
			Form.AutoFormExtender.SetEcoAutoForm(Control, true);

			Control.Top = Parent.GetAndIncreaseNextTop(Control);
			Control.Left = 8;
		}
		#endregion
	}
}
