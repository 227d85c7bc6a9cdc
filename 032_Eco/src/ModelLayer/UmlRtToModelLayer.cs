using System;
using System.Collections.Generic;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.ModelLayer
{
	/// <summary>
	/// Copies a run-time model (a type system) into a model-layer space: one package with its
	/// classes, their superclasses, attributes and associations (the reverse of ModelLayerToUmlRt).
	/// </summary>
	public class UmlRtToModelLayer
	{
		/// <summary>
		/// Maps each run-time class to the model class made for it. It is cleared at the start of
		/// every conversion, so an instance converts one model at a time.
		/// </summary>
		private readonly Dictionary<IClass, Class> classes = new Dictionary<IClass, Class>();

		public Package ConvertModel(ITypeSystemService typeSystemService, EcoModelLayerSpace space)
		{
			if (typeSystemService == null)
				throw new ArgumentNullException("typeSystemService");
			if (space == null)
				throw new ArgumentNullException("space");
			IEcoTypeSystem typeSystem = typeSystemService.TypeSystem;
			classes.Clear();
			Package package = new Package(space);
			package.Name = string.IsNullOrEmpty(typeSystem.Name) ? "BusinessClasses" : typeSystem.Name;
			// The predefined root class is not copied, so its direct subclasses get no Superclass.
			IClass root = typeSystem.PredefinedTypes == null ? null : typeSystem.PredefinedTypes.RootClassType;
			foreach (IClass c in typeSystem.AllClasses)
			{
				if (root != null && c.IsSame(root))
					continue;
				Class mc = new Class(space);
				mc.Name = c.Name;
				mc.IsAbstract = c.IsAbstract;
				CopyTaggedValues(c, mc);
				package.OwnedElement.Add(mc);
				classes[c] = mc;
			}
			// An association is reached from both of its ends. Ends already written are listed
			// here so the association is made only once.
			List<IAssociationEnd> done = new List<IAssociationEnd>();
			foreach (KeyValuePair<IClass, Class> pair in classes)
			{
				if (pair.Key.SuperClass != null && classes.ContainsKey(pair.Key.SuperClass))
					pair.Value.Superclass = classes[pair.Key.SuperClass];
				foreach (IStructuralFeature feature in pair.Key.AllStructuralFeatures)
				{
					// AllStructuralFeatures also holds inherited features. Only those declared on
					// this class are copied, so a feature is not repeated in each subclass.
					if (feature.Owner != pair.Key)
						continue;
					if (feature is IAttribute)
						ReadAttribute((IAttribute)feature, pair.Value, space);
					else if (feature is IAssociationEnd && !done.Contains((IAssociationEnd)feature))
						ReadAssociation((IAssociationEnd)feature, package, space, done);
				}
			}
			return package;
		}

		private static void CopyTaggedValues(IModelElement element, ModelElement target)
		{
			if (element.TaggedValues == null)
				return;
			foreach (ITaggedValue tv in element.TaggedValues)
				target.SetTaggedValue(tv.Tag, tv.Value);
		}

		/// <summary>
		/// Any kind not listed, Public included, maps to Public.
		/// </summary>
		private static VisibilityKind VisibilityOf(Eco.UmlRt.VisibilityKind visibility)
		{
			switch (visibility)
			{
				case Eco.UmlRt.VisibilityKind.Protected: return VisibilityKind.Protected;
				case Eco.UmlRt.VisibilityKind.Private: return VisibilityKind.Private;
				case Eco.UmlRt.VisibilityKind.Package: return VisibilityKind.Package;
				default: return VisibilityKind.Public;
			}
		}

		private static string MultiplicityText(IMultiplicity m)
		{
			// A missing multiplicity reads as 0..1. A negative upper bound means unbounded. Equal
			// bounds collapse, so 1..1 gives "1" while 0..* stays "0..*".
			if (m == null)
				return "0..1";
			string upper = m.Upper < 0 ? "*" : m.Upper.ToString();
			return m.Lower.ToString() == upper ? upper : m.Lower + ".." + upper;
		}

		private static void ReadAttribute(IAttribute attribute, Class owner, EcoModelLayerSpace space)
		{
			Attribute a = new Attribute(space);
			a.Name = attribute.Name;
			a.Visibility = VisibilityOf(attribute.Visibility);
			if (attribute.Type_ != null)
				a.AttributeType = attribute.Type_.Name;
			CopyTaggedValues(attribute, a);
			owner.Feature.Add(a);
		}

		/// <summary>An association of the end and its opposite end; the ends are marked done.</summary>
		private void ReadAssociation(IAssociationEnd end, Package package, EcoModelLayerSpace space, List<IAssociationEnd> done)
		{
			Association association = new Association(space);
			association.Package_ = package;
			// Both ends are marked done, so the class on the other side makes no second
			// association. A null opposite end gives a one-end association. A participant that was
			// not copied, such as the root, is left unset.
			foreach (IAssociationEnd e in new IAssociationEnd[] { end, end.OppositeEnd })
			{
				if (e == null)
					continue;
				done.Add(e);
				AssociationEnd ae = new AssociationEnd(space);
				ae.Name = e.Name;
				ae.Multiplicity = MultiplicityText(e.Multiplicity);
				ae.IsNavigable = e.IsNavigable;
				ae.Aggregation = e.Aggregation;
				ae.Ordering = e.Ordering;
				ae.Visibility = VisibilityOf(e.Visibility);
				IClass participant = e.Type_ as IClass;
				if (participant != null && classes.ContainsKey(participant))
					ae.Participant = classes[participant];
				association.AssociationEnd.Add(ae);
			}
		}
	}
}
