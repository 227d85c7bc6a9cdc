/*
 * Draws a class property as a member row, building its shape through the base inner-shape path.
 * The row is visible only when both the "ViewManag.ShowProperties" and "ViewManag.ShowMembers"
 * options are true. A visible row gets a caption made from the alias or name, the type and a
 * visibility sign. Its underline style is set from the entity's Static property.
 */
using System.Drawing;
using System.Text;

using Elrevia.Studio.Together;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.EcoDiagram.Viewmap
{
	


	public class PropertyViewmap : MutableNodeViewmap
	{
		public PropertyViewmap()
		{
		}

		protected override IElementShape createShape(IDiagramElement diagel)
		{
			return base.createInnerShape(diagel,true);
		}

		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel)
		{
			// Hiding either option hides the row, so members can be turned off as a whole or
			// properties alone.
			shape.Visible = ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowProperties")) &&
											ViewmapUtil.getPropertyAsBool(diagel.Diagram.Options.getOption("ViewManag.ShowMembers"));

			if( shape.Visible )
			{
				//Setting simple property.
				shape.setPropertyValue("$name",getDefaultCaption(diagel));

				// Static mode
				bool isStatic = ViewmapUtil.convertFromString(diagel.getEntityProperty("Static"));
				shape.Style.updateStyle(FontStyle.Underline, isStatic);
			}
		}

		private string getDefaultCaption(IDiagramElement diagel)
		{
			StringBuilder buff = new StringBuilder();
			string name = diagel.getEntityProperty("Alias");
			if (name == null || name.Length == 0) 
			{
				name = diagel.getEntityProperty("$name");
			}
			buff.Append(name);

			// The detail level defaults to 2 when the option is absent. When present, the option
			// must hold a boxed int, or the cast throws InvalidCastException.
			int detailLevel = 2;
			object obj = diagel.Diagram.Options.getOption("Diagram.DetailLevel");
			if( obj != null )
				detailLevel = (int)obj;

			// The format defaults to FULL. A stored option must unbox to ClassDgrMemberFormat or
			// its underlying type, or the cast throws.
			ClassDgrMemberFormat memberForm = ClassDgrMemberFormat.FULL;
			object form = diagel.Diagram.Options.getOption("Diagram.MemberFormat");
			if (form != null) 
			{
				memberForm = (ClassDgrMemberFormat) form;
			}
			// Example with name "Count" and type "int": OBJECT_CENTRIC gives "int Count", because
			// the space and then the type are each inserted at index 0. Any other format gives
			// "Count:int". In both cases the visibility sign is then prefixed, and level 1 leaves
			// just "Count".
			if (detailLevel != 1) // not Name only
			{
				string typeName = diagel.getEntityProperty("$shortType");
				if (memberForm == ClassDgrMemberFormat.OBJECT_CENTRIC) 
				{  // Java style
					buff.Insert(0," ");  
					buff.Insert(0,typeName);
				} 
				else 
				{     // Smalltalk / C++ style
					buff.Append(":");   
					buff.Append(typeName );
				}
				string visibility = ViewmapUtil.getVisibilitySign( diagel.getEntityProperty("Visibility") );
				buff.Insert(0,visibility);
			}
			return buff.ToString();
		}
	}
}
