using System.IO;
using System.Text;
using System.Xml;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Writes a state machine as the text the generated code carries in its [StateMachine(name,
	/// transport)] attribute: an XML fragment of its regions, their vertices (by name and kind)
	/// and their transitions (source, target, trigger method, guard and effect).
	/// </summary>
	public sealed class StateMachineToTransport
	{
		private StateMachineToTransport() { }

		public static string CreateTransportString(StateMachine stateMachine)
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			// Without a declaration the text is a bare fragment, fit to embed in an attribute
			// argument.
			settings.OmitXmlDeclaration = true;
			using (XmlWriter w = XmlWriter.Create(sb, settings))
			{
				w.WriteStartElement("StateMachine");
				// Null names are written as empty strings, so the name attribute is always
				// present.
				w.WriteAttributeString("name", stateMachine.Name == null ? "" : stateMachine.Name);
				foreach (Region r in stateMachine.Region)
					WriteRegion(w, r);
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		private static string NameOf(ModelElement e)
		{
			return e == null || e.Name == null ? "" : e.Name;
		}

		private static void WriteRegion(XmlWriter w, Region region)
		{
			w.WriteStartElement("Region");
			w.WriteAttributeString("name", NameOf(region));
			foreach (Vertex v in region.Vertex)
			{
				w.WriteStartElement("Vertex");
				w.WriteAttributeString("name", NameOf(v));
				// The kind is the vertex's runtime type name, as in "State".
				w.WriteAttributeString("kind", v.GetType().Name);
				State s = v as State;
				if (s != null)
				{
					// Entry and exit are written only when the action exists; a null body becomes
					// "".
					if (s.Entry != null)
						w.WriteAttributeString("entry", s.Entry.Body == null ? "" : s.Entry.Body);
					if (s.Exit != null)
						w.WriteAttributeString("exit", s.Exit.Body == null ? "" : s.Exit.Body);
					// Nested regions are written inside their state's Vertex element.
					foreach (Region sub in s.Region)
						WriteRegion(w, sub);
				}
				w.WriteEndElement();
			}
			// Transitions follow all of the region's vertices.
			foreach (Transition t in region.Transition)
			{
				w.WriteStartElement("Transition");
				w.WriteAttributeString("source", NameOf(t.Source));
				w.WriteAttributeString("target", NameOf(t.Target));
				MethodTrigger trigger = t.Trigger as MethodTrigger;
				if (trigger != null && trigger.Method != null)
					w.WriteAttributeString("trigger", NameOf(trigger.Method));
				// Guard and its Body must be non-null here; an empty guard is left out.
				if (t.Guard.Body.Length > 0)
					w.WriteAttributeString("guard", t.Guard.Body);
				// Only a null effect or body is left out; an empty body is still written.
				if (t.Effect != null && t.Effect.Body != null)
					w.WriteAttributeString("effect", t.Effect.Body);
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}
	}
}
