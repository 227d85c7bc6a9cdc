using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.Internal.Units;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// A class of the run-time type system. It is built from a model class after its superclass,
	/// adds itself to the type system's sorted classes, and creates its members: the inherited
	/// ones first (as members of its own), then those the model class declares, each with its
	/// index in AllMembers.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldClassTypeInfo : TModelElementWithSystem, IClass, IEcoClass, IClassifier, IEcoClassifier, IModelElement
	{
		private TBoldMemberRTInfoList allMembers = new TBoldMemberRTInfoList();
		private TBoldClassTypeInfo superClassTypeInfo;
		private TBoldClassTypeInfoList subClasses = new TBoldClassTypeInfoList();
		private TBoldListTypeInfo listTypeInfo;
		private int topSortedIndex;
		private int firstOwnMemberIndex;
		private int embeddedSingleLinkCount;
		private Type objectType;
		private string stereotype;
		private string defaultStringRepresentation;
		private OptimisticLockingMode optimisticLocking;
		private TMoldClass moldClass;
		private TBoldMethodRTInfoList methods = new TBoldMethodRTInfoList();
		/// <summary>Loopback index to the index in AllMembers of the member that has it.</summary>
		internal Dictionary<int, int> FMemberIndexFromLoopbackIndex = new Dictionary<int, int>();

		private const uint AbstractFlag = 1;
		private const uint PersistentFlag = 4;
		private const uint VersionedFlag = 8;
		private const uint LinkClassFlag = 16;
		private const uint ErrorFlag = 32;

		/// <summary>
		/// With InitializationError the class is only registered (no members): the type system
		/// marks itself not runnable when its model has errors.
		/// </summary>
		public TBoldClassTypeInfo(TBoldSystemTypeInfo SystemTypeInfo, TMoldClass MoldClass, bool InitializationError)
			: base(MoldClass, MoldClass.Name, SystemTypeInfo)
		{
			moldClass = MoldClass;
			topSortedIndex = SystemTypeInfo.TopSortedClasses.Count;
			SystemTypeInfo.TopSortedClasses.Add(this);
			if (MoldClass.SuperClass != null)
			{
				superClassTypeInfo = SystemTypeInfo.TopSortedClasses.get_ItemsByExpressionName(MoldClass.SuperClass.Name);
				if (superClassTypeInfo != null)
					superClassTypeInfo.subClasses.Add(this);
			}
			objectType = MoldClass.ObjectType;
			stereotype = MoldClass.Stereotype;
			defaultStringRepresentation = MoldClass.DefaultStringRepresentation;
			optimisticLocking = ReadOptimisticLocking(MoldClass);
			SetElementFlag(AbstractFlag, MoldClass.IsAbstract);
			SetElementFlag(PersistentFlag, MoldClass.EffectivePersistent);
			SetElementFlag(VersionedFlag, MoldClass.Versioned);
			SetElementFlag(LinkClassFlag, MoldClass.IsLinkClass || (superClassTypeInfo != null && superClassTypeInfo.IsLinkClass));
			SetElementFlag(ErrorFlag, InitializationError);
			listTypeInfo = new TBoldListTypeInfo(this, SystemTypeInfo);
			if (InitializationError)
				return;
			firstOwnMemberIndex = superClassTypeInfo == null ? 0 : superClassTypeInfo.AllMembers.Count;
			foreach (TMoldMember member in MoldClass.AllBoldMembers)
				CreateMember(member);
		}

		private void CreateMember(TMoldMember member)
		{
			TMoldAttribute attribute = member as TMoldAttribute;
			if (attribute != null)
			{
				TBoldAttributeRTInfo.AttributeRTInfoFactory.Instance.CreateInstance(this, attribute);
				return;
			}
			TMoldRole role = member as TMoldRole;
			if (role == null)
				return;
			if (role.RoleType == AssociationEndKind.ToLinkObject)
				TBoldRoleRTInfo.RoleRTInfoFactory.TheInstance.CreateInstance(this, role, (short)0);
			else
				TBoldRoleRTInfo.RoleRTInfoFactory.TheInstance.CreateInstance(this, role);
		}

		/// <summary>The "OptimisticLocking" tag of the class or, when it says "Default" or nothing, of a superclass.</summary>
		private static OptimisticLockingMode ReadOptimisticLocking(TMoldClass c)
		{
			for (; c != null; c = c.SuperClass)
			{
				string value = c["OptimisticLocking"];
				if (string.Compare(value, "Off", StringComparison.OrdinalIgnoreCase) == 0)
					return OptimisticLockingMode.Off;
				if (string.Compare(value, "ModifiedMembers", StringComparison.OrdinalIgnoreCase) == 0)
					return OptimisticLockingMode.ModifiedMembers;
				if (string.Compare(value, "AllMembers", StringComparison.OrdinalIgnoreCase) == 0)
					return OptimisticLockingMode.AllMembers;
				if (string.Compare(value, "TimeStamp", StringComparison.OrdinalIgnoreCase) == 0)
					return OptimisticLockingMode.Timestamp;
			}
			return OptimisticLockingMode.Off;
		}

		/// <summary>
		/// Adds a constraint for each association end whose multiplicity limits the number of
		/// linked objects (at least one, or at most a number above one).
		/// </summary>
		public void AddMultiplicityConstraints()
		{
			for (int i = firstOwnMemberIndex; i < allMembers.Count; i++)
			{
				TBoldRoleRTInfo role = allMembers[i] as TBoldRoleRTInfo;
				if (role == null || !role.IsNavigable || role.AssociationEndKind != AssociationEndKind.Normal)
					continue;
				Eco.UmlRt.Impl.MultiplicityImpl m = new Eco.UmlRt.Impl.MultiplicityImpl(role.InternalMultiplicity);
				if (m.Lower > 0)
				{
					string ocl = role.IsMultiRole
						? "self." + role.ExpressionName + "->size >= " + m.Lower
						: "self." + role.ExpressionName + "->notEmpty";
					ConstraintList.Add(new TBoldConstraintRTInfo(role.ExpressionName + "_Lower", ocl, ""));
				}
				if (role.IsMultiRole && m.Upper > 1 && m.Upper != int.MaxValue)
					ConstraintList.Add(new TBoldConstraintRTInfo(role.ExpressionName + "_Upper", "self." + role.ExpressionName + "->size <= " + m.Upper, ""));
			}
		}

		public int FindMemberIndexFromLoopbackIndex(int LoopbackIndex)
		{
			int result;
			return FMemberIndexFromLoopbackIndex.TryGetValue(LoopbackIndex, out result) ? result : -1;
		}

		/// <summary>The member a class's code reaches with a loopback index, or null.</summary>
		public TBoldMemberRTInfo MemberByLoopbackIndex(int LoopbackIndex)
		{
			int index = FindMemberIndexFromLoopbackIndex(LoopbackIndex);
			return index == -1 ? null : allMembers[index];
		}

		/// <summary>True when this class is the other class or inherits from it.</summary>
		public bool BoldIsA(TBoldClassTypeInfo ClassTypeInfo)
		{
			for (TBoldClassTypeInfo c = this; c != null; c = c.superClassTypeInfo)
				if (c == ClassTypeInfo)
					return true;
			return false;
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldMemberRTInfoList AllMembers
		{
			get { return allMembers; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int TopSortedIndex
		{
			get { return topSortedIndex; }
		}

		/// <summary>The index in AllMembers of the first member the class declares itself.</summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public int FirstOwnMemberIndex
		{
			get { return firstOwnMemberIndex; }
		}

		/// <summary>How many single links the objects of the class keep themselves; each such end has its slot.</summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public int EmbeddedSingleLinkCount
		{
			get { return embeddedSingleLinkCount; }
			set { embeddedSingleLinkCount = value; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldClassTypeInfo SuperClassTypeInfo
		{
			get { return superClassTypeInfo; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldClassTypeInfoList SubClasses
		{
			get { return subClasses; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TBoldListTypeInfo ListTypeInfo
		{
			get { return listTypeInfo; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public TMoldClass MoldClass
		{
			get { return moldClass; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public string Stereotype
		{
			get { return stereotype; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public OptimisticLockingMode OptimisticLocking
		{
			get { return optimisticLocking; }
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public bool IsLinkClass
		{
			get { return GetElementFlag(LinkClassFlag); }
		}

		// IClass

		public IMethodCollection AllMethods
		{
			get { return methods; }
		}

		public IStructuralFeatureCollection AllStructuralFeatures
		{
			get { return allMembers; }
		}

		public IEcoClass EcoClass
		{
			get { return this; }
		}

		public int InternalIndex
		{
			get { return topSortedIndex; }
		}

		public bool IsAbstract
		{
			get { return GetElementFlag(AbstractFlag); }
		}

		public bool IsAssociationClass
		{
			get { return IsLinkClass; }
		}

		public OptimisticLockingMode OptimisticLockingMode
		{
			get { return optimisticLocking; }
		}

		public bool Persistent
		{
			get { return GetElementFlag(PersistentFlag); }
		}

		public IClass SuperClass
		{
			get { return superClassTypeInfo; }
		}

		public bool Versioned
		{
			get { return GetElementFlag(VersionedFlag); }
		}

		public string DefaultStringRepresentation
		{
			get { return defaultStringRepresentation; }
		}

		// IClassifier

		public ClassifierType ClassifierType
		{
			get { return ClassifierType.Class; }
		}

		public ICollectionType CollectionType
		{
			get { return listTypeInfo; }
		}

		public IEcoClassifier EcoClassifier
		{
			get { return this; }
		}

		/// <summary>The members the class declares itself (not the inherited ones).</summary>
		public IFeatureCollection Features
		{
			get
			{
				TBoldFeatureRTInfoList result = new TBoldFeatureRTInfoList();
				for (int i = firstOwnMemberIndex; i < allMembers.Count; i++)
					result.Add(allMembers[i]);
				return result;
			}
		}

		public Type ObjectType
		{
			get { return objectType; }
		}

		public IClassifierCollection SubTypes
		{
			get { return subClasses; }
		}

		public IClassifierCollection SuperTypes
		{
			get
			{
				TBoldClassTypeInfoList result = new TBoldClassTypeInfoList();
				if (superClassTypeInfo != null)
					result.Add(superClassTypeInfo);
				return result;
			}
		}

		public IEcoTypeSystem TypeSystem
		{
			get { return SystemTypeInfo; }
		}

		// IEcoClassifier

		public bool IsA(IClassifier aType)
		{
			TBoldClassTypeInfo other = BoldBase.ObjectForInterface(aType) as TBoldClassTypeInfo;
			return other != null && BoldIsA(other);
		}

		public bool ConformsTo(IClassifier aType)
		{
			return IsA(aType);
		}

		/// <summary>The nearest class both classes are (a common superclass), or null.</summary>
		public IClassifier LeastCommonType(IClassifier Classifier)
		{
			TBoldClassTypeInfo other = BoldBase.ObjectForInterface(Classifier) as TBoldClassTypeInfo;
			if (other == null)
				return null;
			for (TBoldClassTypeInfo c = this; c != null; c = c.superClassTypeInfo)
				if (other.BoldIsA(c))
					return c;
			return null;
		}
	}
}
