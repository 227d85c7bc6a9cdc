using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.DiagramBasics.Shapes.Node;

namespace Elrevia.Together.EcoDiagram.Shapes
{
    /// <summary>
    /// CompartmentShape provides the specified functions to show attributes or operations of an Eco element.
	/// </summary>
	public class CompartmentShape : ExpandableShape
    {
        #region Constructors

        /// <summary>
        /// Creates a new CompartmentShape.
        /// </summary>
        /// <param name="name">The name of this kind of shape.</param>
        public CompartmentShape(string name)
            : base()
        {
            // The constructor argument becomes the visible header text.
            this.LabelShape.Text = name;
            // Kept with the label so the compartment's kind stays known even if the label text is
            // changed later.
            mName = name;
        }

        #endregion Constructors

        #region Variables

        /// <summary>The name of this kind of shape.</summary>
        private string mName;

        #endregion Variables
    }
}
