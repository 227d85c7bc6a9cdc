using System;
using System.Collections.Generic;
using System.Globalization;
using Eco.Internal;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.ModelLayer
{
	using BoldDefaultTaggedValues = Eco.Internal.BoldDefaultTaggedValues;

	/// <summary>
	/// Turns the model held in an EcoModelLayerSpace into a run-time type system: the classes
	/// (with their attributes, constraints, tagged values and superclass) and the associations
	/// (with their ends and association class) of every package of the space are read into a
	/// TMoldModel, whose type info is the IEcoTypeSystem. Attribute types are looked up in the type
	/// dictionary (by common, CLR or language name); a type it does not know takes its DefaultType,
	/// and without one the name is kept and the type system reports it. Methods and state machines
	/// do not take part in the run-time type system.
	/// </summary>
	public class ModelLayerToUmlRt
	{
		private TMoldModel model;
		private TypeDictionary dictionary;
		private readonly Dictionary<Class, TMoldClass> classes = new Dictionary<Class, TMoldClass>();

		public IEcoTypeSystem ConvertModel(EcoModelLayerSpace space, TypeDictionary typeDictionary)
		{
			if (space == null)
				throw new ArgumentNullException("space");
			dictionary = typeDictionary != null ? typeDictionary : space.TypeDictionary;
			classes.Clear();
			Package[] packages = space.AllPackages;
			model = new TMoldModel(packages.Length > 0 && !string.IsNullOrEmpty(packages[0].Name) ? packages[0].Name : "BusinessClasses");
			foreach (Package p in packages)
				CopyTaggedValues(p, model);
			List<Class> allClasses = AllOf<Class>(space);
			foreach (Class c in allClasses)
				ReadClass(c);
			foreach (Class c in allClasses)
			{
				Class super = c.Superclass as Class;
				if (super != null && classes.ContainsKey(super))
					classes[c].SuperClass = classes[super];
			}
			foreach (Class c in allClasses)
				ReadAttributes(c);
			foreach (Association a in AllOf<Association>(space))
				ReadAssociation(a);
			model.Boldify();
			return new TBoldSystemTypeInfo(model);
		}

		private static List<T> AllOf<T>(EcoModelLayerSpace space) where T : class
		{
			List<T> result = new List<T>();
			IExtentService extents = (IExtentService)space.GetEcoService(typeof(IExtentService));
			foreach (IObject o in extents.AllInstances(typeof(T)))
			{
				T element = o.AsObject as T;
				if (element != null)
					result.Add(element);
			}
			return result;
		}

		private static void CopyTaggedValues(ModelElement element, TMoldElement target)
		{
			foreach (TaggedValue tv in element.TaggedValue)
				if (!string.IsNullOrEmpty(tv.Tag))
					target[tv.Tag] = tv.Value == null ? "" : tv.Value;
			if (!string.IsNullOrEmpty(element.Stereotype))
				target.Stereotype = element.Stereotype;
		}

		private void ReadClass(Class c)
		{
			TMoldClass mc = new TMoldClass(model, c.Name);
			classes[c] = mc;
			mc.IsAbstract = c.IsAbstract;
			CopyTaggedValues(c, mc);
			int i = 0;
			foreach (Constraint constraint in c.Constraint)
			{
				string name = string.IsNullOrEmpty(constraint.Name) ? c.Name + "_Constraint" + (++i).ToString(CultureInfo.InvariantCulture) : constraint.Name;
				mc.Constraints.Add(new TMoldConstraint(name, constraint.Body == null ? "" : constraint.Body.Body, ""));
			}
		}

		private static Eco.UmlRt.VisibilityKind VisibilityOf(VisibilityKind visibility)
		{
			switch (visibility)
			{
				case VisibilityKind.Protected: return Eco.UmlRt.VisibilityKind.Protected;
				case VisibilityKind.Private: return Eco.UmlRt.VisibilityKind.Private;
				case VisibilityKind.Package: return Eco.UmlRt.VisibilityKind.Package;
				default: return Eco.UmlRt.VisibilityKind.Public;
			}
		}

		/// <summary>What a member's tags say of derivation, persistence and fetching, as the reader of code models reads them.</summary>
		private static void ReadMemberCommon(ModelElement element, TMoldMember m)
		{
			CopyTaggedValues(element, m);
			m.DerivationOCL = m["DerivationOCL"];
			m.Derived = BoldDefaultTaggedValues.TVIsTrue(m["derived"]) || m.DerivationOCL.Length > 0;
			m.ReverseDerived = m.Derived && BoldDefaultTaggedValues.TVIsTrue(m["DerivedSettable"]);
			m.Persistent = string.Compare(m["persistence"], "transient", StringComparison.OrdinalIgnoreCase) != 0;
			m.DelayedFetch = BoldDefaultTaggedValues.TVIsTrue(m["DelayedFetch"]);
		}

		private void ReadAttributes(Class c)
		{
			TMoldClass mc = classes[c];
			foreach (Feature f in c.Feature)
			{
				Attribute attribute = f as Attribute;
				if (attribute == null)
					continue;
				TMoldAttribute a = new TMoldAttribute(mc, attribute.Name);
				ReadMemberCommon(attribute, a);
				a.Visibility = VisibilityOf(attribute.Visibility);
				TypeDictionaryEntry entry = dictionary == null ? null : dictionary.GetType(attribute.AttributeType);
				if (entry == null && dictionary != null)
					entry = dictionary.DefaultType;
				if (entry != null && entry.Type != null)
					a.BoxedType = entry.Type;
				else
					a.TypeName = attribute.AttributeType;
				a.AllowNull = BoldDefaultTaggedValues.TVIsTrue(a["AllowNULL"]);
				int length;
				if (int.TryParse(a["Length"], NumberStyles.Integer, CultureInfo.InvariantCulture, out length))
					a.Length = length;
				if (!string.IsNullOrEmpty(attribute.InitialValue))
					a.InitialValue = attribute.InitialValue;
			}
		}

		private void ReadAssociation(Association association)
		{
			IList<AssociationEnd> ends = association.AssociationEnd;
			if (ends.Count != 2)
				return;
			TMoldAssociation a = new TMoldAssociation(model, string.IsNullOrEmpty(association.Name) ? association.EffectiveName : association.Name);
			CopyTaggedValues(association, a);
			if (association.Class != null && classes.ContainsKey(association.Class))
				a.LinkClass = classes[association.Class];
			for (int i = 0; i < 2; i++)
			{
				AssociationEnd end = ends[i];
				// The end is a member of the class at the other end: it navigates from there to
				// its participant.
				Class owner = ends[1 - i].Participant;
				TMoldRole r = new TMoldRole(owner != null && classes.ContainsKey(owner) ? classes[owner] : null, end.Name, a);
				a.Roles[i] = r;
				ReadMemberCommon(end, r);
				if (association.GetTaggedValue("derived").Length > 0 && !r.HasTaggedValue("derived"))
					r.Derived = r.Derived || BoldDefaultTaggedValues.TVIsTrue(association.GetTaggedValue("derived"));
				r.Visibility = VisibilityOf(end.Visibility);
				r.Multiplicity = string.IsNullOrEmpty(end.Multiplicity) ? "0..1" : end.Multiplicity;
				r.Navigable = end.IsNavigable;
				r.Aggregation = end.Aggregation;
				r.Ordered = end.Ordering == OrderingKind.x_ordered;
				string embed = r["Embed"];
				if (embed.Length > 0)
					r.Embed = BoldDefaultTaggedValues.TVIsTrue(embed);
				string deleteAction = r["DeleteAction"];
				if (string.Compare(deleteAction, "Allow", StringComparison.OrdinalIgnoreCase) == 0)
					r.DeleteAction = TDeleteAction.daAllow;
				else if (string.Compare(deleteAction, "Prohibit", StringComparison.OrdinalIgnoreCase) == 0)
					r.DeleteAction = TDeleteAction.daProhibit;
				else if (string.Compare(deleteAction, "Cascade", StringComparison.OrdinalIgnoreCase) == 0)
					r.DeleteAction = TDeleteAction.daCascade;
			}
		}
	}
}
