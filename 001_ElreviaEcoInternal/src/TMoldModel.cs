using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// The model as read from the code: classes and associations. Boldify completes it for the
	/// run-time type system: one root class above all others, classes sorted superclasses first,
	/// the extra ends of association classes, and each class's full member list. What makes the
	/// model unusable is put in Errors, and the model is then not sane.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldModel : TMoldElement
	{
		private TMoldClassList classes = new TMoldClassList();
		private TMoldAssociationList associations = new TMoldAssociationList();
		private StringCollection errors = new StringCollection();
		private bool boldified;
		private bool loopBackIndexesValid;
		private TMoldClass rootClass;

		public TMoldModel(string name)
			: base(name)
		{
		}

		public override TMoldModel Model
		{
			get { return this; }
		}

		public TMoldClassList Classes
		{
			get { return classes; }
		}

		public TMoldAssociationList Associations
		{
			get { return associations; }
		}

		/// <summary>What Boldify found wrong; each line starts with the element's name.</summary>
		public StringCollection Errors
		{
			get { return errors; }
		}

		public bool Boldified
		{
			get { return boldified; }
		}

		/// <summary>True when the boldified model has no errors.</summary>
		public bool IsSane
		{
			get
			{
				EnsureBoldified();
				return errors.Count == 0;
			}
		}

		/// <summary>The class all others inherit from; set by Boldify.</summary>
		public TMoldClass RootClass
		{
			get { return rootClass; }
		}

		/// <summary>True when every member's loopback index was given by the code.</summary>
		public bool LoopBackIndexesValid
		{
			get { return loopBackIndexesValid; }
		}

		/// <summary>True when a class of the model is versioned (objects then keep time stamps).</summary>
		public bool HasVersionedClass
		{
			get
			{
				foreach (TMoldClass c in classes)
					if (c.Versioned)
						return true;
				return false;
			}
		}

		public bool GenerateDefaultRegions
		{
			get { return BoldDefaultTaggedValues.TVIsTrue(this["GenerateDefaultRegion"]) || BoldDefaultTaggedValues.TVIsTrue(this["GenerateDefaultRegions"]); }
		}

		/// <summary>The region definitions text of the model ("" for none).</summary>
		public string RegionDefinitions
		{
			get { return this["RegionDefinitions"]; }
		}

		public void EnsureBoldified()
		{
			if (!boldified)
				Boldify();
		}

		internal void AddError(TMoldElement element, string message, params object[] args)
		{
			string name;
			TMoldMember member = element as TMoldMember;
			if (member != null && member.MoldClass != null)
				name = member.MoldClass.Name + "." + member.Name;
			else
				name = element == null ? "" : element.Name;
			errors.Add(name + ": " + BoldUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), message), args));
		}

		/// <summary>
		/// Completes the model once; later calls do nothing.
		/// </summary>
		public void Boldify()
		{
			if (boldified)
				return;
			boldified = true;
			errors.Clear();
			CheckClassNames();
			if (!CheckInheritance())
				return;
			EnsureRootClass();
			TopSort();
			SetUpAssociations();
			CollectMembers();
			CheckMembers();
		}

		private void CheckClassNames()
		{
			Hashtable seen = new Hashtable();
			foreach (TMoldClass c in classes)
			{
				if (c.Name.Length == 0)
					AddError(c, BoldMoldConsts.sClassHasNoName);
				else if (seen.ContainsKey(c.Name))
					AddError(c, BoldMoldConsts.sDuplicateClassName, c.Name);
				else
					seen[c.Name] = c;
				if (c.SuperClass != null && !classes.Contains(c.SuperClass))
					AddError(c, BoldMoldConsts.sSuperClassNotInModel, c.SuperClass.Name);
			}
		}

		/// <summary>An inheritance cycle stops the completion: nothing can be sorted.</summary>
		private bool CheckInheritance()
		{
			foreach (TMoldClass c in classes)
			{
				int steps = 0;
				for (TMoldClass s = c.SuperClass; s != null; s = s.SuperClass)
				{
					if (s == c || ++steps > classes.Count)
					{
						AddError(c, BoldMoldConsts.sCircularInheritance, c.Name);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The single class with no superclass is the root; when there are none or several, a
		/// root class named after the model is added above them.
		/// </summary>
		private void EnsureRootClass()
		{
			List<TMoldClass> tops = new List<TMoldClass>();
			foreach (TMoldClass c in classes)
				if (c.SuperClass == null)
					tops.Add(c);
			if (tops.Count == 1)
			{
				rootClass = tops[0];
				return;
			}
			string rootName = Name + "Root";
			while (classes.get_ItemsByName(rootName) != null)
				rootName = "_" + rootName;
			rootClass = new TMoldClass(this, rootName);
			rootClass.IsAbstract = true;
			rootClass.IsImplicitRoot = true;
			foreach (TMoldClass c in tops)
				c.SuperClass = rootClass;
		}

		/// <summary>Orders the classes depth first from the root, keeping the read order among siblings.</summary>
		private void TopSort()
		{
			foreach (TMoldClass c in classes)
				c.SubClasses.Clear();
			foreach (TMoldClass c in classes)
				if (c.SuperClass != null)
					c.SuperClass.SubClasses.Add(c);
			TMoldClassList sorted = new TMoldClassList();
			AddSorted(rootClass, sorted);
			classes.Clear();
			classes.AddRange(sorted);
			for (int i = 0; i < classes.Count; i++)
				classes[i].TopSortedIndex = i;
		}

		private static void AddSorted(TMoldClass c, TMoldClassList sorted)
		{
			sorted.Add(c);
			foreach (TMoldClass sub in c.SubClasses)
				AddSorted(sub, sorted);
		}

		/// <summary>
		/// Checks that each association has two ends on classes of the model, pairs the ends, and
		/// adds the ends of association classes.
		/// </summary>
		private void SetUpAssociations()
		{
			foreach (TMoldAssociation a in associations.ToArray())
			{
				bool complete = true;
				for (int k = 0; k < 2; k++)
				{
					TMoldRole r = a.Roles[k];
					if (r == null)
					{
						AddError(a, BoldMoldConsts.sAssociationEndMissing, a.Name, k);
						complete = false;
					}
					else if (r.MoldClass == null || !classes.Contains(r.MoldClass))
					{
						AddError(a, BoldMoldConsts.sAssociationEndHasNoClass, a.Name, r.Name);
						complete = false;
					}
					else if (!TMoldRole.ParseMultiplicity(r.Multiplicity, out int lower, out int upper))
						AddError(r, BoldMoldConsts.sInvalidMultiplicity, r.Multiplicity);
				}
				if (!complete)
					continue;
				a.Roles[0].OtherEnd = a.Roles[1];
				a.Roles[1].OtherEnd = a.Roles[0];
				if (a.LinkClass != null)
					AddLinkClassEnds(a);
			}
		}

		private void AddLinkClassEnds(TMoldAssociation a)
		{
			TMoldRole[] inner = new TMoldRole[2];
			TMoldRole[] toEnd = new TMoldRole[2];
			for (int k = 0; k < 2; k++)
			{
				TMoldRole main = a.Roles[k];
				string name = a.LinkClass.Name;
				if (main.MoldClass.Members.get_ItemsByName(name) != null)
					name = main.Name + a.LinkClass.Name;
				TMoldRole r = new TMoldRole(null, name, a);
				r.MoldClass = main.MoldClass;
				main.MoldClass.Members.Insert(main.MoldClass.Members.IndexOf(main) + 1, r);
				r.RoleType = AssociationEndKind.InnerLink;
				r.Multiplicity = main.Multiplicity;
				r.Navigable = main.Navigable;
				r.Ordered = main.Ordered;
				r.Embed = false;
				r.Persistent = main.Persistent;
				r.Derived = main.Derived;
				r.Visibility = main.Visibility;
				r.LoopbackIndex = TMoldMember.NoLoopbackIndex;
				r.MainRole = main;
				main.LinkRole = r;
				inner[k] = r;

				TMoldRole l = new TMoldRole(a.LinkClass, main.Name, a);
				l.RoleType = AssociationEndKind.ToLinkObject;
				l.Multiplicity = "1";
				l.Embed = true;
				l.Navigable = true;
				l.Changeability = ChangeableKind.Frozen;
				l.LoopbackIndex = TMoldMember.NoLoopbackIndex;
				toEnd[k] = l;
			}
			// The end named like end k leads where end k leads: to the class of the other end.
			for (int k = 0; k < 2; k++)
			{
				inner[k].OtherEnd = toEnd[1 - k];
				toEnd[k].OtherEnd = inner[1 - k];
			}
		}

		private void CollectMembers()
		{
			loopBackIndexesValid = true;
			foreach (TMoldClass c in classes)
			{
				c.AllBoldMembers.Clear();
				if (c.SuperClass != null)
					c.AllBoldMembers.AddRange(c.SuperClass.AllBoldMembers);
				c.AllBoldMembers.AddRange(c.Members);
				foreach (TMoldMember m in c.Members)
					if (!m.LoopbackIndexGiven)
						loopBackIndexesValid = false;
				ReadDerivationExpressions(c);
			}
		}

		/// <summary>Reads the "DerivationExpressions" tag: one "member=ocl" per line.</summary>
		private static void ReadDerivationExpressions(TMoldClass c)
		{
			c.DerivationExpressions.Clear();
			string text = c["DerivationExpressions"];
			if (text.Length == 0)
				return;
			foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					c.DerivationExpressions[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}

		private void CheckMembers()
		{
			foreach (TMoldClass c in classes)
			{
				Hashtable names = new Hashtable();
				Hashtable loopbacks = new Hashtable();
				foreach (TMoldMember m in c.AllBoldMembers)
				{
					if (m.Name.Length == 0)
						AddError(m, BoldMoldConsts.sMemberHasNoName, c.Name);
					else if (names.ContainsKey(m.Name))
					{
						if (m.MoldClass == c)
							AddError(m, BoldMoldConsts.sDuplicateMemberName, m.Name, c.Name);
					}
					else
						names[m.Name] = m;
					if (loopBackIndexesValid && m.LoopbackIndex != TMoldMember.NoLoopbackIndex)
					{
						if (loopbacks.ContainsKey(m.LoopbackIndex))
						{
							if (m.MoldClass == c)
								AddError(m, BoldMoldConsts.sDuplicateLoopbackIndex, m.Name, ((TMoldMember)loopbacks[m.LoopbackIndex]).Name, m.LoopbackIndex);
						}
						else
							loopbacks[m.LoopbackIndex] = m;
					}
					TMoldAttribute attribute = m as TMoldAttribute;
					if (attribute != null && m.MoldClass == c && attribute.EffectiveTypeName.Length == 0)
						AddError(m, BoldMoldConsts.sAttributeHasNoType, m.Name);
					TMoldRole role = m as TMoldRole;
					if (role != null && m.MoldClass == c && role.Association == null)
						AddError(m, BoldMoldConsts.sRoleHasNoAssociation, m.Name);
				}
			}
		}
	}
}
