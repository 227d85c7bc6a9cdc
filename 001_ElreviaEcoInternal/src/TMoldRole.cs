using System;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// An association end as a member of the class that holds it (MoldClass): it leads to the
	/// class of the other end (OtherEnd.MoldClass). Besides the two ends an association declares,
	/// an association class adds an end after each of them that leads to the link objects
	/// (InnerLink), and two single ends in the link class that lead to the two classes
	/// (ToLinkObject).
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldRole : TMoldMember
	{
		private TMoldAssociation association;
		private string multiplicity = "0..1";
		private bool navigable = true;
		private bool ordered;
		private bool embed = true;
		private ChangeableKind changeability = ChangeableKind.Changeable;
		private AggregationKind aggregation = AggregationKind.None;
		private TDeleteAction deleteAction = TDeleteAction.daDefault;
		private AssociationEndKind roleType = AssociationEndKind.Normal;
		private AssociationEndDefaultRegionMode defaultRegionMode = AssociationEndDefaultRegionMode.Default;
		private TMoldRole otherEnd;
		private TMoldRole linkRole;
		private TMoldRole mainRole;
		private TMoldQualifierList qualifiers = new TMoldQualifierList();

		public TMoldRole(TMoldClass moldClass, string name, TMoldAssociation association)
			: base(moldClass, name)
		{
			this.association = association;
			if (moldClass != null)
				moldClass.Members.Add(this);
		}

		public TMoldAssociation Association
		{
			get { return association; }
			set { association = value; }
		}

		/// <summary>"0..1", "1", "0..*", "1..*", "*", "2..5" ...</summary>
		public string Multiplicity
		{
			get { return multiplicity; }
			set { multiplicity = string.IsNullOrEmpty(value) ? "0..1" : value.Trim(); }
		}

		/// <summary>The lower bound of the multiplicity.</summary>
		public int Lower
		{
			get
			{
				int lower, upper;
				ParseMultiplicity(multiplicity, out lower, out upper);
				return lower;
			}
		}

		/// <summary>The upper bound of the multiplicity; -1 for "*".</summary>
		public int Upper
		{
			get
			{
				int lower, upper;
				ParseMultiplicity(multiplicity, out lower, out upper);
				return upper;
			}
		}

		/// <summary>More than one object can be linked.</summary>
		public bool Multi
		{
			get { return Upper == -1 || Upper > 1; }
		}

		public bool Mandatory
		{
			get { return Lower >= 1; }
		}

		public bool Navigable
		{
			get { return navigable; }
			set { navigable = value; }
		}

		public bool Ordered
		{
			get { return ordered; }
			set { ordered = value; }
		}

		/// <summary>Only an end holding many objects can be ordered.</summary>
		public bool EffectiveOrdered
		{
			get { return ordered && Multi; }
		}

		/// <summary>The model's wish to keep a single link in the object's own row.</summary>
		public bool Embed
		{
			get { return embed; }
			set { embed = value; }
		}

		/// <summary>
		/// A single end of a plain association (no association class) is kept in the object when
		/// the model allows it; ends of an association class are kept in the link object.
		/// </summary>
		public bool EffectiveEmbedded
		{
			get
			{
				if (roleType == AssociationEndKind.ToLinkObject)
					return true;
				return embed && !Multi && roleType == AssociationEndKind.Normal
					&& (association == null || association.LinkClass == null);
			}
		}

		public ChangeableKind Changeability
		{
			get { return changeability; }
			set { changeability = value; }
		}

		public AggregationKind Aggregation
		{
			get { return aggregation; }
			set { aggregation = value; }
		}

		public TDeleteAction DeleteAction
		{
			get { return deleteAction; }
			set { deleteAction = value; }
		}

		/// <summary>
		/// The delete action in force: the model's, else cascade when the end leads to the parts
		/// of a composite, else allow.
		/// </summary>
		public TDeleteAction EffectiveDeleteAction
		{
			get
			{
				if (deleteAction != TDeleteAction.daDefault)
					return deleteAction;
				if (aggregation == AggregationKind.Composite)
					return TDeleteAction.daCascade;
				return TDeleteAction.daAllow;
			}
		}

		public AssociationEndKind RoleType
		{
			get { return roleType; }
			set { roleType = value; }
		}

		public AssociationEndDefaultRegionMode DefaultRegionMode
		{
			get { return defaultRegionMode; }
			set { defaultRegionMode = value; }
		}

		/// <summary>
		/// The model's region mode, else cascade for a composite end, existence for an end kept in
		/// the object, and none for the others.
		/// </summary>
		public AssociationEndDefaultRegionMode EffectiveDefaultRegionMode
		{
			get
			{
				if (defaultRegionMode != AssociationEndDefaultRegionMode.Default)
					return defaultRegionMode;
				if (aggregation == AggregationKind.Composite)
					return AssociationEndDefaultRegionMode.Cascade;
				if (EffectiveEmbedded)
					return AssociationEndDefaultRegionMode.Existence;
				return AssociationEndDefaultRegionMode.None;
			}
		}

		/// <summary>
		/// A link is stored when both classes and the association are persistent, and the end is
		/// not derived.
		/// </summary>
		public override bool EffectivePersistent
		{
			get
			{
				if (!base.EffectivePersistent)
					return false;
				if (association != null && !association.Persistent)
					return false;
				return otherEnd == null || otherEnd.MoldClass == null || otherEnd.MoldClass.EffectivePersistent;
			}
		}

		/// <summary>An end holding many objects is fetched when it is first used.</summary>
		public override bool EffectiveDelayedFetch
		{
			get { return base.EffectiveDelayedFetch || Multi; }
		}

		/// <summary>The end at the other side: it belongs to the class this end leads to.</summary>
		public TMoldRole OtherEnd
		{
			get { return otherEnd; }
			set { otherEnd = value; }
		}

		/// <summary>The class this end leads to.</summary>
		public TMoldClass OtherClass
		{
			get { return otherEnd == null ? null : otherEnd.MoldClass; }
		}

		/// <summary>For an end of an association class, the end after it that leads to the link objects.</summary>
		public TMoldRole LinkRole
		{
			get { return linkRole; }
			set { linkRole = value; }
		}

		public bool HasLinkRole
		{
			get { return linkRole != null; }
		}

		/// <summary>For an end leading to link objects, the declared end it belongs to.</summary>
		public TMoldRole MainRole
		{
			get { return mainRole; }
			set { mainRole = value; }
		}

		public TMoldQualifierList Qualifiers
		{
			get { return qualifiers; }
		}

		/// <summary>
		/// Reads "n", "n..m", "n..*" and "*"; a text that is none of these gives lower 0 and
		/// upper 1, and the validator reports it.
		/// </summary>
		public static bool ParseMultiplicity(string text, out int lower, out int upper)
		{
			lower = 0;
			upper = 1;
			if (text == null)
				return false;
			text = text.Trim();
			if (text == "*")
			{
				upper = -1;
				return true;
			}
			int dots = text.IndexOf("..", StringComparison.Ordinal);
			string lowText = dots < 0 ? text : text.Substring(0, dots).Trim();
			string highText = dots < 0 ? text : text.Substring(dots + 2).Trim();
			int low, high;
			if (!int.TryParse(lowText, out low) || low < 0)
				return false;
			if (highText == "*" || highText == "n")
				high = -1;
			else if (!int.TryParse(highText, out high) || high < low || high == 0)
				return false;
			lower = low;
			upper = high;
			return true;
		}
	}
}
