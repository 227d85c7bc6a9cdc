using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.ModelLayer
{
	/// <summary>
	/// Reads a package from its .ecopkg file (as PackageXmlWriter writes it) into a model's space.
	/// A link to an element of another package (by its id) that is not in the space yet is kept,
	/// and made when a later package read by the same reader brings that element.
	/// </summary>
	public class PackageXmlReader
	{
		/// <summary>
		/// Kept between calls: a link left waiting while one package is read is retried each time a
		/// later package is read.
		/// </summary>
		private readonly EcoModelLayerSpace space;
		/// <summary>Links by element id still waiting for their target: object, end, id.</summary>
		private readonly ArrayList pending = new ArrayList();

		public PackageXmlReader(EcoModelLayerSpace space)
		{
			if (space == null)
				throw new ArgumentNullException("space");
			this.space = space;
		}

		/// <summary>Reads the package; returns the package itself (the first object of the file).</summary>
		public Package ReadPackage(TextReader reader)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			XmlElement root = document.DocumentElement;
			// The root name must be the one PackageXmlWriter writes. Any other document is refused
			// before any object is created in the space.
			if (root == null || root.Name != PackageXmlWriter.RootElement)
				throw new FormatException("Not a package file: " + (root == null ? "" : root.Name));

			IObjectFactoryService factory = (IObjectFactoryService)space.GetEcoService(typeof(IObjectFactoryService));
			Hashtable objects = new Hashtable();
			ArrayList elements = new ArrayList();
			// First pass: every object is created before any member is set, so a link may point to
			// an object later in the file. A repeated Ref creates both objects but keeps only the
			// last under that key.
			foreach (XmlElement element in root.SelectNodes("Object"))
			{
				IClass umlClass = space.TypeSystem.GetClassifierByName(element.GetAttribute("Class")) as IClass;
				if (umlClass == null)
					throw new FormatException("Unknown model element class: " + element.GetAttribute("Class"));
				objects[element.GetAttribute("Ref")] = factory.CreateNewObject(umlClass);
				elements.Add(element);
			}
			if (elements.Count == 0)
				throw new FormatException("The package file holds no package");

			// Second pass, attributes. A name the class does not have is skipped. Strings and
			// untyped members take the text as is. Other types go through their converter with the
			// invariant culture, so a file reads the same on any locale.
			foreach (XmlElement element in elements)
			{
				IObjectInstance obj = (IObjectInstance)objects[element.GetAttribute("Ref")];
				foreach (XmlElement attribute in element.SelectNodes("Attribute"))
				{
					IProperty property = obj.Properties[attribute.GetAttribute("Name")];
					if (property == null)
						continue;
					Type type = property.StructuralFeature.Type_ == null ? null : property.StructuralFeature.Type_.ObjectType;
					property.AsObject = type == null || type == typeof(string) ? attribute.InnerText :
						TypeDescriptor.GetConverter(type).ConvertFromInvariantString(attribute.InnerText);
				}
			}

			// Gathered after the attribute pass, because ids are attributes. It covers this
			// package and every package read into the space before it.
			Hashtable elementIds = ElementIds();
			foreach (XmlElement element in elements)
			{
				IObjectInstance obj = (IObjectInstance)objects[element.GetAttribute("Ref")];
				foreach (XmlElement link in element.SelectNodes("Link"))
				{
					IProperty property = obj.Properties[link.GetAttribute("Name")];
					if (property == null)
						continue;
					if (!PackageXmlWriter.IsMulti(property.StructuralFeature))
						SetLink(obj, property.StructuralFeature, link, objects, elementIds);
					else
						foreach (XmlElement item in link.SelectNodes("Item"))
							SetLink(obj, property.StructuralFeature, item, objects, elementIds);
				}
			}
			// Now that this package's ids are known, retries the links this package and earlier
			// ones left waiting.
			ResolvePending(elementIds);
			// The package is the first Object element of the file.
			return (Package)((IObjectInstance)objects[((XmlElement)elements[0]).GetAttribute("Ref")]).AsObject;
		}

		/// <summary>The model elements of the space by their id.</summary>
		private Hashtable ElementIds()
		{
			Hashtable result = new Hashtable();
			// Elements with no id are left out. With a repeated id, the last one found wins.
			foreach (IObject o in space.Extents.AllInstances(typeof(ModelElement)))
			{
				string id = ((ModelElement)o.AsObject).id;
				if (id != null)
					result[id] = o.AsObject;
			}
			return result;
		}

		/// <summary>
		/// Ref points into this file, and ElementId points to any element of the space by its id.
		/// An unknown Ref, or a link with neither attribute, sets nothing. An unknown ElementId is
		/// queued in pending.
		/// </summary>
		private void SetLink(IObjectInstance obj, IStructuralFeature end, XmlElement link, Hashtable objects, Hashtable elementIds)
		{
			object target = null;
			if (link.HasAttribute("Ref"))
			{
				IObjectInstance t = (IObjectInstance)objects[link.GetAttribute("Ref")];
				target = t == null ? null : t.AsObject;
			}
			else if (link.HasAttribute("ElementId"))
			{
				target = elementIds[link.GetAttribute("ElementId")];
				if (target == null)
				{
					pending.Add(new object[] { obj, end, link.GetAttribute("ElementId") });
					return;
				}
			}
			if (target != null)
				AddLink(obj, end, target);
		}

		/// <summary>
		/// A multi-valued end gets a target only once, while a single end is overwritten.
		/// </summary>
		private static void AddLink(IObjectInstance obj, IStructuralFeature end, object target)
		{
			IProperty property = obj.Properties[end];
			if (PackageXmlWriter.IsMulti(end))
			{
				IList list = (IList)property.AsObject;
				if (!list.Contains(target))
					list.Add(target);
			}
			else
				property.AsObject = target;
		}

		private void ResolvePending(Hashtable elementIds)
		{
			// Walks backwards so RemoveAt does not shift entries still to be visited. Links of
			// deleted objects are dropped, and the rest stay queued until their target appears.
			for (int i = pending.Count - 1; i >= 0; i--)
			{
				object[] link = (object[])pending[i];
				IObjectInstance obj = (IObjectInstance)link[0];
				object target = elementIds[(string)link[2]];
				if (obj.Deleted)
					pending.RemoveAt(i);
				else if (target != null)
				{
					AddLink(obj, (IStructuralFeature)link[1], target);
					pending.RemoveAt(i);
				}
			}
		}
	}
}
