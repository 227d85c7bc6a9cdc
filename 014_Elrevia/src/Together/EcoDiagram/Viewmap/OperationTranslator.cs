/*
 * Converts an operation entity to its one-line display text and parses edited text back into name,
 * visibility, parameters and return type.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using System.Text;
	using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.DiagramBasics.Viewmap;

	public class OperationTranslator {
		/// <summary>
		/// UML format gives sign, name, parentheses around the optional parameters, then ":type",
		/// leaving the type out when it is "" or "void". For example, "run", "int x" and "bool"
		/// give the sign plus "run(int x):bool". The other format puts the type first with a space.
		/// </summary>
		static internal string getDisplayString(Entity entity, bool includeparams, bool umlformat) {
			StringBuilder buffer = new StringBuilder();
			string alias = entity.getPropertyValue("Alias");
			if (alias == null || alias.Length == 0) {
				alias = entity.getPropertyValue("$name");
			}
			buffer.Append(alias);
			buffer.Append("(");
			if (includeparams) {
				string parameters = entity.getPropertyValue("Params");
				buffer.Append(parameters);
			}
			buffer.Append(")");
			string type = entity.getPropertyValue("$shortType");
			if (umlformat) {
				if (type != "" && type != "void") {
					buffer.Append(":");
					buffer.Append(type);
				}
			} else {
				buffer.Insert(0, " ");
				buffer.Insert(0, type);
			}
			string visibilityStr = ViewmapUtil.getVisibilitySign(entity.getPropertyValue("Visibility"));
			buffer.Insert(0, visibilityStr);
			return buffer.ToString();
		}

		internal static void parseDisplayString(string display, Elrevia.Together.OpenAPI3.Model.Elements.Reference reference, IDiagramOptions options) {
			if (display.Length == 0) return;

			string [] parts;
			string parameters = "", name = "", type = "";

			// Text with '(' splits on both parentheses: "+run(int x):bool" gives name "+run",
			// parameters "int x" and type ":bool", whose first ':' is then removed. Without '(',
			// the text splits on ':' and the parameters stay empty.
			if (display.IndexOf('(') != -1) {
				parts = display.Split(new char[]{'(', ')'});
				name = parts[0];
				parameters = parts[1];
				if (parts.Length > 2) {
					type = parts[2];
				}
			} else {
				parts = display.Split(new char[]{':'});
				name = parts[0];
				if (parts.Length > 1) {
					type = parts[1];
				}
			}
			if (type.IndexOf(':') != -1) {
				type = type.Remove(type.IndexOf(':'), 1);
			}
          
			string visibility = null;

			if (name.Length > 0)
				visibility = ViewmapUtil.getVisibilityValue(name[0]);
			if (visibility != null) {
				reference.getEntity().setPropertyValue("Visibility", visibility);
				name = name.Substring(1).Trim();
			}

			// All three properties are written on every parse, so any part missing from the text
			// is stored as empty. The name is trimmed only when a visibility sign was removed.
			reference.getEntity().setPropertyValue("$name", name);
		    reference.getEntity().setPropertyValue("Params", parameters);
			reference.getEntity().setPropertyValue("$shortType", type);
		}
	}
}
