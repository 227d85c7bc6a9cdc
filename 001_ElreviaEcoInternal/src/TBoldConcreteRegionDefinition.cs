using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// A region defined for one class (and its subclasses): the members of its objects that
	/// belong to the region, the regions of linked objects that are its subregions, and the
	/// references by which other regions have it as subregion.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldRegionDefinitions")]
	public class TBoldConcreteRegionDefinition
	{
		private string name;
		private IClass rootClass;
		private ArrayList members = new ArrayList();
		private ArrayList subregionReferences = new ArrayList();
		private ArrayList parentReferences = new ArrayList();

		public TBoldConcreteRegionDefinition(string Name, IClass RootClass)
		{
			name = Name;
			rootClass = RootClass;
		}

		public string Name { get { return name; } }

		/// <summary>The class the region is defined for; it applies to its subclasses too.</summary>
		public IClass RootClass { get { return rootClass; } }

		/// <summary>The members of the root object that belong to the region.</summary>
		public IStructuralFeature[] Members
		{
			get { return (IStructuralFeature[])members.ToArray(typeof(IStructuralFeature)); }
		}

		/// <summary>The subregions reached from this region's root object (TBoldSubregionReference).</summary>
		public ArrayList SubregionReferences { get { return subregionReferences; } }

		/// <summary>The references by which other regions have this one as subregion (TBoldSubregionReference).</summary>
		public ArrayList ParentReferences { get { return parentReferences; } }

		public void AddMember(IStructuralFeature Member)
		{
			if (!IncludesMember(Member))
				members.Add(Member);
		}

		/// <summary>Makes the other region, reached through the association end, a subregion of this one.</summary>
		public TBoldSubregionReference AddSubregion(IAssociationEnd Navigation, TBoldConcreteRegionDefinition Subregion)
		{
			TBoldSubregionReference reference = new TBoldSubregionReference(this, Navigation, Subregion);
			subregionReferences.Add(reference);
			Subregion.parentReferences.Add(reference);
			return reference;
		}

		public bool IncludesMember(IStructuralFeature Member)
		{
			foreach (IStructuralFeature m in members)
				if (m.IsSame(Member) || m.Name == Member.Name)
					return true;
			return false;
		}

		public override string ToString()
		{
			return name + " " + rootClass.Name;
		}
	}
}
