/*
 * Draws a package on an ECO diagram, using a PackageShape as the top shape. Both the top update
 * and the inner update show or hide the shape according to the diagram's "ViewManag.ShowPackages"
 * option. When the shape is shown, its "$name" is set from the alias, falling back to the entity
 * name. The top update also copies any stereotype onto the shape.
 */
using System.Text;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.EcoDiagram.Viewmap
{
	public class PackageViewmap : MutableNodeViewmap
	{
		public PackageViewmap()
		{
		}

		protected override IElementShape createTopShape(IDiagramElement diagel)
		{
			return new Elrevia.Together.EcoDiagram.Shapes.PackageShape();
		}

		protected override void updateTopProperties(IElementShape shape, IDiagramElement diagel)
		{
			// Visibility is read from the option again on every update, so a change to the option
			// takes effect the next time the shape is updated.
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowPackages"));

			if( shape.Visible )
			{
				//Setting simple property.
				shape.setPropertyValue("$name",getDefaultCaption(diagel,false));
			}

			// The stereotype is copied even when the shape is hidden. A null stereotype skips the
			// call, so whatever stereotype the shape already holds stays unchanged.
			string stereotype = diagel.getEntityProperty("@stereotype");
			if (stereotype != null) 
			{
				shape.setPropertyValue("@stereotype", stereotype);
			}
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel)
		{
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowPackages"));

			if( shape.Visible )
			{
				//Setting simple property.
				shape.setPropertyValue("$name",getDefaultCaption(diagel,false));
			}
		}

		/// <summary>
		/// A null or empty alias falls back to "$name". If that is null too, StringBuilder.Append
		/// with a null string adds nothing, so the caption is an empty string. For example, alias
		/// "" and name "Orders" give "Orders".
		/// </summary>
		private string getDefaultCaption(IDiagramElement diagel,bool needFullName)
		{
            StringBuilder buff = new StringBuilder();
            string name = diagel.getEntityProperty("Alias");
            if (name == null || name.Length == 0)
            {
                name = diagel.getEntityProperty("$name");
            }
            buff.Append(name);

            return buff.ToString();
		}

	}
}
