/*
 * Converts an attribute entity to its one-line display text and back. A derived flag is kept as a
 * "[TV]"-prefixed entity property. Text containing ':' gets a full parse; other text only renames
 * the attribute. The full parse strips the leading characters in the reverse of the order
 * getDisplayString prepends them, so the derived slash comes before the visibility sign.
 */
namespace Elrevia.Together.EcoDiagram.Viewmap {
	using System.Text;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.DiagramBasics.Viewmap;

	public class AttributeTranslator {
		/// <summary>
		/// In UML format, $name "count", $shortType "int", InitialValue "5" and derived "true" give
		/// "/" plus the visibility sign plus "count: int=5". A non-empty alias replaces the name,
		/// and the initial value appears only when the type does.
		/// </summary>
		public static string getDisplayString(Entity entity, bool includetype, bool includeinitvalue, bool umlformat) {
			StringBuilder buffer = new StringBuilder();
			string alias = entity.getPropertyValue("Alias");
			if (alias == null || alias.Length == 0) {
				alias = entity.getPropertyValue("$name");
			}
			buffer.Append(alias);
			if (includetype) {
				string type = entity.getPropertyValue("$shortType");
				if (umlformat) {
					buffer.Append(": ");
					buffer.Append(type);
				} else {
					// Non-UML format puts the type first, as in "int count".
					buffer.Insert(0, " ");
					buffer.Insert(0, type);
				}

				if (includeinitvalue) {
					string initValue = entity.getPropertyValue("InitialValue");

					if (initValue != null && initValue.Length > 0) {
						buffer.Append("=");
						buffer.Append(initValue);
					}
				}
			}


			string visibilityStr = ViewmapUtil.getVisibilitySign(entity.getPropertyValue("Visibility"));
			// The visibility sign goes in front of everything built so far, and the derived slash
			// in front of that.
			buffer.Insert(0, visibilityStr);
			if (getTransientValue(entity, "derived") == "true")
				buffer.Insert(0, "/");

			return buffer.ToString();
		}


		public static void parseDisplayString(string display, Elrevia.Together.OpenAPI3.Model.Elements.Reference reference, IDiagramOptions options) {
			// parts feeds only the simple format; the full format reparses the trimmed text
			// itself.
			string [] parts = display.Trim().Split(' ', ':', ';', '=');
			bool has_eq_part = display.IndexOf('=') != -1;
			bool full_format = display.IndexOf(':') != -1;
			if (full_format) {
				parseFullFormat(display.Trim(), reference);
				return;
			}
			parseSimpleFormat(parts, reference, has_eq_part);
		}

		private static void parseFullFormat(string display, Elrevia.Together.OpenAPI3.Model.Elements.Reference reference) {
			// Derived is written on every full parse, so text without a leading slash sets it to
			// "false".
			bool isDerived = display[0] == '/';
			if (isDerived) {
				display = display.Substring(1);
				setTransientValue(reference, "derived", "true");
			} else {
				setTransientValue(reference, "derived", "false");
			}
			string visibility = ViewmapUtil.getVisibilityValue(display[0]);
			if (visibility != null) {
				reference.getEntity().setPropertyValue("Visibility", visibility);
				display = display.Substring(1); 
			}

			string [] parts;

			// The initial value is split off first, so a ':' inside it does not end up in the
			// type; text without '=' clears it.
			if (display.IndexOf('=') != -1) {
				// Only the first '=' splits, so "x: T=a=b" stores the initial value "a=b".
				parts = display.Split(new char[]{'='}, 2);
				reference.getEntity().setPropertyValue("InitialValue", parts[1]);
				display = parts[0];
			} else {
				reference.getEntity().setPropertyValue("InitialValue", "");
			}

			// Only the first ':' splits, and neither piece is trimmed: "count: int" gives $name
			// "count" and $shortType " int". When no ':' is left, the stored type is unchanged.
			parts = display.Split(new char[]{':'}, 2);

			if (parts.Length == 2) {
				reference.getEntity().setPropertyValue("$shortType", parts[1]); 
				display = parts[0];
			}
			reference.getEntity().setPropertyValue("$name", display);
		}

		/// <summary>
		/// Only $name is written, so type, initial value, visibility and the derived flag keep
		/// their stored values. Words after the first separator are ignored.
		/// </summary>
		private static void parseSimpleFormat(string [] display, Elrevia.Together.OpenAPI3.Model.Elements.Reference reference, bool hasInitValue) {
			string name = display[0];
			// The derived slash stays in front of the name, where the name property reads it; the
			// visibility sign after it is dropped.
			string slash = name.StartsWith("/") ? "/" : "";
			name = name.Substring(slash.Length);
			if (name.Length > 0 && ViewmapUtil.getVisibilityValue(name[0]) != null)
				name = name.Substring(1);
			reference.getEntity().setPropertyValue("$name", slash + name);
		}

		/// <summary>
		/// Transient values are ordinary entity properties whose key carries a "[TV]" prefix.
		/// </summary>
		private static string getTransientValue(Entity entity, string key) {
			return entity.getPropertyValue("[TV]" + key);
		}

		private static void setTransientValue(Reference reference, string key, string value) {
			reference.getEntity().setPropertyValue("[TV]" + key, value);
		}
	}
}
