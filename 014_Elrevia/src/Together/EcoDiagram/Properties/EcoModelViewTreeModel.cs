using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Elements.Kernel;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.SciAPINames;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.EcoDiagram.Properties
{
    /// <summary>
	/// The ECO model tree model for model view tree.
	/// </summary>
	public class EcoModelViewTreeModel : Elrevia.Together.InternalAPI.UI.Trees.ModelViewTreeModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EcoModelViewTreeModel"/> class.
		/// </summary>
		public EcoModelViewTreeModel()
		{
		}

		/// <summary>
		/// Determines whether the specified element is visible.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		/// 	<c>true</c> if the specified element is visible; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsElementVisible(Element element)
		{
			// get the element metaclass
			string metaclass = element.getUniqueName().getMetaclass();
			// only ECO packages and ECO classes are shown
			if (metaclass == "EcoPackage"
					|| metaclass == "EcoClass")
				return true;

			// Every other metaclass is hidden, including elements inside visible packages, so only
			// packages and classes appear in the tree.
			return false;
		}
	}
}
