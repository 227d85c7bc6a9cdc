/*
 * Groups a label and a text box for one model element. It creates both as children and forwards
 * every layout query to its own parent, so the pair is placed in the enclosing wrapper's vertical
 * flow.
 */
namespace Eco.Handles.Design
{
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using Eco.UmlRt;
	using Eco.Handles;
	using Eco.WinForm;

	public class AttributeWrapper : WinFormWrapperBase
	{
		/// <summary>
		/// Kept so that TextBoxWrapper can read the label's width. It is set in DoCreateChildren,
		/// before the text box is created.
		/// </summary>
		private LabelWrapper m_FirstWrapper;

		#region Constructors
		public AttributeWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement) : base(parent, host, modelElement, null)
		{
		}
		#endregion

		#region Properties
		internal WidgetWrapper FirstWrapper
		{
			get {return m_FirstWrapper;}
		}
		#endregion

		#region Methods
		public override int GetAndIncreaseNextTop(System.Windows.Forms.Control control)
		{
			return Parent.GetAndIncreaseNextTop(control);
		}

		public override int NextTop()
		{
			return Parent.NextTop();
		}

		#endregion

		#region Protected Methods
		protected override void DoCreateChildren()
		{
			m_FirstWrapper = new LabelWrapper(this, DesignerHost, ModelElement);
			new TextBoxWrapper(this, DesignerHost, ModelElement);
		}
		#endregion
	}
}
