using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.ModelLayer
{
	/// <summary>
	/// Writes a package to its .ecopkg file: the package and every element it owns (its classes,
	/// associations, their features, tagged values, state machines, ... and nested packages), each
	/// as an Object element holding its attributes and its links.
	/// <code>
	/// &lt;EcoPackage&gt;
	///   &lt;Object Class="Package" Ref="1"&gt;&lt;Attribute Name="Name"&gt;Core&lt;/Attribute&gt;...&lt;/Object&gt;
	///   &lt;Object Class="Class" Ref="2"&gt;... &lt;Link Name="Package_" Ref="1"/&gt; &lt;Link Name="Superclass" ElementId="{guid}"/&gt;&lt;/Object&gt;
	/// &lt;/EcoPackage&gt;
	/// </code>
	/// Objects come in the order of their owners' lists, so a list that the opposite single ends
	/// fill comes back in the same order. A link names its target by Ref (an object of the file) or
	/// by ElementId (the id of a model element of another package). A single-valued end is written
	/// always; a many-valued end only when its opposite end is many-valued too, from one side.
	/// </summary>
	public class PackageXmlWriter
	{
		public const string RootElement = "EcoPackage";

		public void WritePackage(Package package, TextWriter writer)
		{
			ArrayList objects = new ArrayList();
			Hashtable refs = new Hashtable();
			Collect(package.AsIObject(), objects, refs);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter xml = XmlWriter.Create(writer, settings))
			{
				xml.WriteStartElement(RootElement);
				foreach (IObjectInstance obj in objects)
					WriteObject(xml, obj, refs);
				xml.WriteEndElement();
			}
		}

		/// <summary>The object and, depth first in the order of its ends' lists, the objects it owns.</summary>
		private static void Collect(IObjectInstance obj, ArrayList objects, Hashtable refs)
		{
			refs[obj.AsObject] = objects.Count + 1;
			objects.Add(obj);
			foreach (IStructuralFeature feature in obj.UmlClass.AllStructuralFeatures)
			{
				if (!(feature is IAssociationEnd) || feature.EcoStructuralFeature.IsDerived)
					continue;
				foreach (IObjectInstance target in Targets(obj, feature))
				{
					if (refs.Contains(target.AsObject) || target.Deleted)
						continue;
					IObjectInstance owner = EcoModelLayerSpace.GetOwner(target);
					if (owner != null && owner.AsObject == obj.AsObject)
						Collect(target, objects, refs);
				}
			}
		}

		private static IList Targets(IObjectInstance obj, IStructuralFeature feature)
		{
			ArrayList result = new ArrayList();
			object value = obj.Properties[feature].AsObject;
			if (value is IObjectProvider)
				result.Add(((IObjectProvider)value).AsIObject());
			else if (value is IEnumerable)
				foreach (object item in (IEnumerable)value)
					if (item is IObjectProvider)
						result.Add(((IObjectProvider)item).AsIObject());
			return result;
		}

		internal static bool IsMulti(IStructuralFeature feature)
		{
			return feature.Multiplicity != null && feature.Multiplicity.Upper != 1;
		}

		/// <summary>Whether the end's links are written from this side.</summary>
		private static bool WritesLinks(IAssociationEnd end)
		{
			if (!IsMulti(end))
				return true;
			IAssociationEnd opposite = end.OppositeEnd;
			if (opposite == null || !opposite.IsNavigable)
				return true;
			return IsMulti(opposite) && string.CompareOrdinal(end.Name, opposite.Name) < 0;
		}

		private static void WriteObject(XmlWriter xml, IObjectInstance obj, Hashtable refs)
		{
			xml.WriteStartElement("Object");
			xml.WriteAttributeString("Class", obj.UmlClass.Name);
			xml.WriteAttributeString("Ref", refs[obj.AsObject].ToString());
			foreach (IStructuralFeature feature in obj.UmlClass.AllStructuralFeatures)
			{
				if (feature.EcoStructuralFeature.IsDerived)
					continue;
				IAssociationEnd end = feature as IAssociationEnd;
				if (end == null)
				{
					object value = obj.Properties[feature].AsObject;
					if (value == null)
						continue;
					xml.WriteStartElement("Attribute");
					xml.WriteAttributeString("Name", feature.Name);
					xml.WriteString(TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value));
					xml.WriteEndElement();
				}
				else if (end.IsNavigable && WritesLinks(end))
				{
					IList targets = Targets(obj, feature);
					if (targets.Count == 0)
						continue;
					xml.WriteStartElement("Link");
					xml.WriteAttributeString("Name", feature.Name);
					if (!IsMulti(feature))
						WriteTarget(xml, (IObjectInstance)targets[0], refs);
					else
						foreach (IObjectInstance target in targets)
						{
							xml.WriteStartElement("Item");
							WriteTarget(xml, target, refs);
							xml.WriteEndElement();
						}
					xml.WriteEndElement();
				}
			}
			xml.WriteEndElement();
		}

		private static void WriteTarget(XmlWriter xml, IObjectInstance target, Hashtable refs)
		{
			if (refs.Contains(target.AsObject))
				xml.WriteAttributeString("Ref", refs[target.AsObject].ToString());
			else if (target.AsObject is ModelElement)
				xml.WriteAttributeString("ElementId", ((ModelElement)target.AsObject).id);
		}
	}
}
