using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
	/// <summary>
	/// A class of the model: its superclass and subclasses, its own members and (after the model
	/// is boldified) all members including the inherited ones, superclass members first.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldMeta")]
	public class TMoldClass : TMoldElement
	{
		private TMoldModel model;
		private TMoldClass superClass;
		private TMoldClassList subClasses = new TMoldClassList();
		private TMoldMemberList members = new TMoldMemberList();
		private TMoldMemberList allBoldMembers = new TMoldMemberList();
		private Hashtable derivationExpressions = new Hashtable();
		private bool isAbstract;
		private bool isImplicitRoot;
		private Type objectType;
		private int topSortedIndex = -1;
		private TMoldAssociation association;

		public TMoldClass(TMoldModel model, string name)
			: base(name)
		{
			this.model = model;
			if (model != null)
				model.Classes.Add(this);
		}

		public override TMoldModel Model
		{
			get { return model; }
		}

		public TMoldClass SuperClass
		{
			get { return superClass; }
			set { superClass = value; }
		}

		/// <summary>The direct subclasses; filled when the model is boldified.</summary>
		public TMoldClassList SubClasses
		{
			get { return subClasses; }
		}

		/// <summary>The members the class declares itself.</summary>
		public TMoldMemberList Members
		{
			get { return members; }
		}

		/// <summary>Inherited members first, then the class's own; filled when the model is boldified.</summary>
		public TMoldMemberList AllBoldMembers
		{
			get { return allBoldMembers; }
		}

		/// <summary>
		/// Derivations this class gives inherited derived members: member name to OCL. Read from
		/// the "DerivationExpressions" tag, one "name=ocl" per line.
		/// </summary>
		public Hashtable DerivationExpressions
		{
			get { return derivationExpressions; }
		}

		public bool IsAbstract
		{
			get { return isAbstract; }
			set { isAbstract = value; }
		}

		/// <summary>True for the root class the model adds above several top classes.</summary>
		public bool IsImplicitRoot
		{
			get { return isImplicitRoot; }
			set { isImplicitRoot = value; }
		}

		/// <summary>The code class whose objects stand for the model class, or null.</summary>
		public Type ObjectType
		{
			get { return objectType; }
			set { objectType = value; }
		}

		/// <summary>The place in the model's classes once sorted, superclasses before subclasses.</summary>
		public int TopSortedIndex
		{
			get { return topSortedIndex; }
			set { topSortedIndex = value; }
		}

		/// <summary>For an association class, its association; else null.</summary>
		public TMoldAssociation Association
		{
			get { return association; }
			set { association = value; }
		}

		public bool IsLinkClass
		{
			get { return association != null; }
		}

		public bool Persistent
		{
			get { return string.Compare(this["persistence"], "transient", StringComparison.OrdinalIgnoreCase) != 0; }
		}

		/// <summary>A class is stored when it and all its superclasses are persistent.</summary>
		public bool EffectivePersistent
		{
			get { return Persistent && (superClass == null || superClass.EffectivePersistent); }
		}

		/// <summary>Versioned when the class or a superclass says so.</summary>
		public bool Versioned
		{
			get { return BoldDefaultTaggedValues.TVIsTrue(this["Versioned"]) || (superClass != null && superClass.Versioned); }
		}

		public string DefaultStringRepresentation
		{
			get
			{
				string own = this["DefaultStringRepresentation"];
				if (own.Length == 0 && superClass != null)
					return superClass.DefaultStringRepresentation;
				return own;
			}
		}

		/// <summary>True when the class is this class or one of its superclasses.</summary>
		public bool InheritsFrom(TMoldClass other)
		{
			for (TMoldClass c = this; c != null; c = c.SuperClass)
				if (c == other)
					return true;
			return false;
		}
	}
}
