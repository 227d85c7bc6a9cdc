/*
 * Builds and holds the run-time description of one association end (role) and links it to its
 * opposite end, its link class and its qualifiers. Each constructor sets the role's own flags and
 * values from a TMoldRole. SetUpAssociation then wires both ends of a TMoldAssociation together,
 * including the link-class roles when there is one. Finally it copies that wiring into the
 * matching roles of every subclass. Many properties resolve related roles by index into a class's
 * AllMembers. This relies on a role's link-object role sitting right after it, at index + 1.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.UmlRt;

namespace Eco.Internal {
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TBoldRoleRTInfo : TBoldMemberRTInfo, IAssociationEnd, IEcoAssociationEnd, IEcoStructuralFeature, IStructuralFeature, IFeature, IModelElement {

		/// <summary>
		/// Class at the far end of the association. DoNowHandleOtherEnds sets it, or
		/// DoNowCopyRoleInformation copies it in for subclasses.
		/// </summary>
		private TBoldClassTypeInfo FClassTypeInfoOfOtherEnd;
		/// <summary>
		/// Index of the opposite role in the other class's AllMembers, or -1 when that role was not
		/// found.
		/// </summary>
		private int FIndexOfOtherEnd;
		private TBoldClassTypeInfo FLinkClassTypeInfo;
		/// <summary>
		/// Index, in the link class's AllMembers, of the link-class role that SetUpAssociation
		/// pairs with this one. OwnIndexInLinkClass is the other half of the pair.
		/// </summary>
		private int FOtherIndexInLinkClass;
		/// <summary>
		/// Qualifier members looked up on the other end's class. It stays null when the association
		/// declares no qualifiers.
		/// </summary>
		private TBoldMemberRTInfoList FQualifierList;
		private TBoldRoleRTInfo FRoleRTInfoOfOtherEnd;
		private AssociationEndKind FAssociationEndKind;
		private string FInternalMultiplicity;
		private AggregationKind FAggregation;
		private DeleteAction FDeleteAction;
		private string FAssociationStereotype;
		private Type FBoxedContentType;
		private AssociationEndDefaultRegionMode FDefaultRegionMode;
		private int FOwnIndexInLinkClass;
		/// <summary>
		/// Slot this role takes among the owning class's embedded single links. It is taken from
		/// EmbeddedSingleLinkCount when the role is built.
		/// </summary>
		private int FEmbeddedLinkIndex;

		#region IAssociationEnd Members

		public OrderingKind Ordering { get {
			// Derived from the flag read by IsOrdered, which the main constructor sets from
			// EffectiveOrdered.
			OrderingKind result;
			if (IsOrdered) {
				result = OrderingKind.okOrdered;
			} else {
				result = OrderingKind.okUnordered;
			}
			return result;
		} }

		public IAssociationEnd OppositeEnd { get {
			TBoldRoleRTInfo tmpRoleRTInfo;
			IAssociationEnd result = default(IAssociationEnd);
			// The way to the opposite end depends on the end's kind. Any other kind leaves the
			// result null.
			switch (AssociationEndKind) {
				case AssociationEndKind.akBackAggregation:
					// -1 is what DoNowHandleOtherEnds stores when the opposite role was missing,
					// so it yields null here instead of an index.
					if (IndexOfOtherEnd == -1) {
						result = null;
					} else {
						result = (TBoldRoleRTInfo)ClassTypeInfoOfOtherEnd.AllMembers[IndexOfOtherEnd];
					}
					break;
				// An inner aggregation keeps a direct reference to its opposite, the link-class
				// role assigned in SetUpAssociation.
				case AssociationEndKind.akInnerAggregation:
					result = RoleRTInfoOfOtherEnd;
					break;
				// A simple link first finds the opposite role, then steps to that role's
				// link-object role (its index + 1). For example, an opposite role at index 4 that
				// is indirect resolves to member 5.
				case AssociationEndKind.akSimpleLink:
					tmpRoleRTInfo = (TBoldRoleRTInfo)ClassTypeInfoOfOtherEnd.AllMembers[IndexOfOtherEnd];
					result = (TBoldRoleRTInfo)ClassTypeInfoOfOtherEnd.AllMembers[tmpRoleRTInfo.IndexOfLinkObjectRole];
					break;
			}
			return result;
		} }

		#endregion IAssociationEnd Members

		#region IAssociationEnd Members

		public AssociationEndKind AssociationEndKind {
			get {
				return FAssociationEndKind;
			}
		}

		#endregion IAssociationEnd Members

		#region IAssociationEnd Members

		public IClass Class_ { get {
			return ClassTypeInfoOfOtherEnd;
		} }

		#endregion IAssociationEnd Members

		#region IFeature Members

		public override FeatureType FeatureType { get {
			return FeatureType.ftAssociationEnd;
		} }

		#endregion IFeature Members

		#region IEcoAssociationEnd Members

		public IEcoAssociationEnd EcoAssociationEnd { get {
			return this;
		} }

		#endregion IEcoAssociationEnd Members

		#region IAssociationEnd Members

		AggregationKind IAssociationEnd.Aggregation {
			get {
				return FAggregation;
			}
		}

		IStructuralFeatureCollection IAssociationEnd.Qualifiers {
			get {
				// A new wrapper around the qualifier list is built on each access; the list itself
				// may be null.
				return new QualifierCollection(FQualifierList, this);
			}
		}

		#endregion IAssociationEnd Members

		#region IAssociationEnd Members

		public IClass AssociationClass { get {
			return LinkClassTypeInfo;
		} }

		public IAssociationEnd AssociationClassEndPointingHere { get {
			IAssociationEnd result;
			if (LinkClassTypeInfo != null) {
				// Only meaningful after SetUpAssociation has set the link-class indexes; for roles
				// without a link class the null check short-circuits.
				result = (IAssociationEnd)LinkClassTypeInfo.AllMembers[OwnIndexInLinkClass];
			} else {
				result = null;
			}
			return result;
		} }

		public IAssociationEnd AssociationClassEndPointingAway { get {
			IAssociationEnd result;
			if (LinkClassTypeInfo != null) {
				result = (IAssociationEnd)LinkClassTypeInfo.AllMembers[OtherIndexInLinkClass];
			} else {
				result = null;
			}
			return result;
		} }

		public IAssociationEnd EndPointingToAssociationClass { get {
			IAssociationEnd result;
			// IndexOfLinkObjectRole is -1 unless the role is indirect, so only indirect roles
			// reach a member in their own class.
			if (IndexOfLinkObjectRole != -1) {
				result = (IAssociationEnd)ClassTypeInfo.AllMembers[IndexOfLinkObjectRole];
			} else {
				result = null;
			}
			return result;
		} }

		public DeleteAction DeleteAction { get {
			return FDeleteAction;
		} }

		public AssociationEndDefaultRegionMode DefaultRegionMode { get {
			return FDefaultRegionMode;
		} }

		#endregion IAssociationEnd Members

		#region IEcoStructuralFeature Members

		public override bool CanHaveOldValue { get {
			// Old values are offered only when the base allows them and the role is a back
			// aggregation or a simple link; inner aggregations always answer false.
			if (base.CanHaveOldValue) {
				switch (AssociationEndKind) {
					case AssociationEndKind.akBackAggregation:
					case AssociationEndKind.akSimpleLink: {
							return true;
						}
				}
			}
			return false;
		} }

		public override bool EncouragesOptimisticLockingOnDeletedOnly { get {
			int encourages;
			// True only for a persistent back-aggregation role that is not embedded in the object.
			if (IsStoredInObject || !Persistent || AssociationEndKind != AssociationEndKind.akBackAggregation) {
				encourages = 0;
			} else {
				encourages = 1;
			}
			return (encourages != 0);
		} }
		#endregion IEcoStructuralFeature Members

		public IAssociationEnd MainAssociationEnd { get {
			IAssociationEnd result;
			if (AssociationEndKind == AssociationEndKind.akInnerAggregation) {
				// An inner-aggregation role sits directly after its main role. For example, at
				// index 7 it returns member 6.
				result = (TBoldRoleRTInfo)ClassTypeInfo.AllMembers[index - 1];
			} else {
				result = null;
			}
			return result;
		} }

		private int DoNowGetIndexOfLinkObjectRole() {
			int result;
			// An indirect role's link-object role is the next member; e.g. index 3 gives 4.
			if (IsIndirect) {
				result = index + 1;
			} else {
				result = -1;
			}
			return result;
		}

		private int DoNowGetIndexOfMainRole() {
			int result;
			if (AssociationEndKind == AssociationEndKind.akInnerAggregation) {
				result = index - 1;
			} else {
				result = -1;
			}
			return result;
		}

		private void DoNowHandleQualifiers(TMoldQualifierList MoldQualifierList) {
			int i;
			// Names are resolved on ClassTypeInfoOfOtherEnd, so this must run after
			// DoNowHandleOtherEnds has set that field.
			if (MoldQualifierList.Count > 0) {
				FQualifierList = new TBoldMemberRTInfoList();
				int firstIndex = 0;
				int lastIndex = (MoldQualifierList.Count - 1);
				i = firstIndex;
				// The bound is raised by one and the loop runs until i reaches it. A count of 3
				// gives lastIndex 3 and visits 0, 1 and 2; the guard keeps an empty list from
				// entering the do-while.
				if (lastIndex >= firstIndex) {
					lastIndex = (lastIndex + 1);
					do {
						FQualifierList.Add((TModelElementWithSystem)ClassTypeInfoOfOtherEnd.AllMembers.GetItemByName(MoldQualifierList[i].Name));
						++i;
					} while (!(i == lastIndex));
				}
			}
		}

		internal static void SetUpAssociation(TBoldSystemTypeInfo SystemTypeInfo, TMoldAssociation MoldAssociation) {
			AssociationContext Context = new AssociationContext();
			Context.SystemTypeInfo = SystemTypeInfo;
			TBoldRoleRTInfo RoleRTInfoA;
			TBoldRoleRTInfo RoleRTInfoB;
			TBoldRoleRTInfo NewRoleRTInfoA = null;
			TBoldRoleRTInfo NewRoleRTInfoB = null;
			TBoldClassTypeInfo StoringClassTypeInfo;
			TBoldClassTypeInfo ClassTypeInfoA;
			TBoldClassTypeInfo ClassTypeInfoB;
			// An association whose end has no class is logged and skipped entirely; neither end is
			// wired.
			if (MoldAssociation.Roles[0].MoldClass == null) {
				SystemTypeInfo.LogInitializationError(RTModelConst.sInvalidAssociation, new object[] { MoldAssociation.Name, MoldAssociation.Roles[0].Name });
			} else if (MoldAssociation.Roles[1].MoldClass == null) {
				SystemTypeInfo.LogInitializationError(RTModelConst.sInvalidAssociation, new object[] { MoldAssociation.Name, MoldAssociation.Roles[1].Name });
			} else {
				ClassTypeInfoA = SystemTypeInfo.get_ClassTypeInfoByExpressionName(MoldAssociation.Roles[0].MoldClass.Name);
				// Roles are found by name on each end's class. The null checks further on allow
				// for a lookup that yields no role.
				RoleRTInfoA = (TBoldRoleRTInfo)ClassTypeInfoA.AllMembers.GetItemByName(MoldAssociation.Roles[0].Name);
				ClassTypeInfoB = SystemTypeInfo.get_ClassTypeInfoByExpressionName(MoldAssociation.Roles[1].MoldClass.Name);
				RoleRTInfoB = (TBoldRoleRTInfo)ClassTypeInfoB.AllMembers.GetItemByName(MoldAssociation.Roles[1].Name);
				// Each role is pointed at the class and role on the opposite side. This also sets
				// its type and its IndexOfOtherEnd.
				DoNowHandleOtherEnds(RoleRTInfoA, ClassTypeInfoB, RoleRTInfoB);
				DoNowHandleOtherEnds(RoleRTInfoB, ClassTypeInfoA, RoleRTInfoA);
				// With a link class, both main roles record it, and the link class's own roles
				// named after the association roles are set up as a pair.
				if (MoldAssociation.LinkClass != null) {
					StoringClassTypeInfo = SystemTypeInfo.get_ClassTypeInfoByExpressionName(MoldAssociation.LinkClass.Name);
					if (RoleRTInfoA != null) {
						RoleRTInfoA.FLinkClassTypeInfo = StoringClassTypeInfo;
					}
					if (RoleRTInfoB != null) {
						RoleRTInfoB.FLinkClassTypeInfo = StoringClassTypeInfo;
					}
					TBoldRoleRTInfo tmpRoleRTInfoA = (TBoldRoleRTInfo)StoringClassTypeInfo.AllMembers.GetItemByName(MoldAssociation.Roles[0].Name);
					TBoldRoleRTInfo tmpRoleRTInfoB = (TBoldRoleRTInfo)StoringClassTypeInfo.AllMembers.GetItemByName(MoldAssociation.Roles[1].Name);
					// Each link-class role stores its own index and its partner's index, which
					// AssociationClassEndPointingHere and AssociationClassEndPointingAway later
					// use.
					tmpRoleRTInfoA.FOtherIndexInLinkClass = tmpRoleRTInfoB.index;
					tmpRoleRTInfoA.FOwnIndexInLinkClass = tmpRoleRTInfoA.index;
					tmpRoleRTInfoB.FOtherIndexInLinkClass = tmpRoleRTInfoA.index;
					tmpRoleRTInfoB.FOwnIndexInLinkClass = tmpRoleRTInfoB.index;
					// The link-class roles point out to the far classes. The link-class role named
					// after role A looks at class B, and the one named after role B looks at class
					// A.
					DoNowHandleOtherEnds(tmpRoleRTInfoA, ClassTypeInfoB, RoleRTInfoB);
					DoNowHandleOtherEnds(tmpRoleRTInfoB, ClassTypeInfoA, RoleRTInfoA);
					if (RoleRTInfoA != null) {
						// The main role's own and other indexes are crossed relative to the
						// link-class roles. Role A's own index becomes link-class role B's index,
						// and its opposite becomes link-class role B.
						RoleRTInfoA.FOwnIndexInLinkClass = tmpRoleRTInfoB.index;
						RoleRTInfoA.FOtherIndexInLinkClass = tmpRoleRTInfoA.index;
						RoleRTInfoA.FRoleRTInfoOfOtherEnd = tmpRoleRTInfoB;
						// The member right after the main role is its link-object role; it is made
						// to point at the link class and the link-class role of the other side.
						NewRoleRTInfoA = (TBoldRoleRTInfo)RoleRTInfoA.ClassTypeInfo.AllMembers[RoleRTInfoA.index + 1];
						DoNowHandleOtherEnds(NewRoleRTInfoA, StoringClassTypeInfo, tmpRoleRTInfoB);
					}
					if (RoleRTInfoB != null) {
						RoleRTInfoB.FOwnIndexInLinkClass = tmpRoleRTInfoA.index;
						RoleRTInfoB.FOtherIndexInLinkClass = tmpRoleRTInfoB.index;
						RoleRTInfoB.FRoleRTInfoOfOtherEnd = tmpRoleRTInfoA;
						NewRoleRTInfoB = (TBoldRoleRTInfo)RoleRTInfoB.ClassTypeInfo.AllMembers[RoleRTInfoB.index + 1];
						DoNowHandleOtherEnds(NewRoleRTInfoB, StoringClassTypeInfo, tmpRoleRTInfoA);
					}
				}
				// Qualifiers are handled after all other-end wiring so the lookup class is known.
				if (RoleRTInfoA != null) {
					RoleRTInfoA.DoNowHandleQualifiers(MoldAssociation.Roles[0].Qualifiers);
				}
				if (RoleRTInfoB != null) {
					RoleRTInfoB.DoNowHandleQualifiers(MoldAssociation.Roles[1].Qualifiers);
				}
				// Subclass propagation runs last so the copied data already includes link-class
				// indexes and qualifiers. The link-object role is passed along so it is copied as
				// well.
				DoNowMakeSureRoleHasSubClassesWithCompatibleTypes(ref Context, RoleRTInfoA, NewRoleRTInfoA, MoldAssociation.Roles[0].MoldClass);
				DoNowMakeSureRoleHasSubClassesWithCompatibleTypes(ref Context, RoleRTInfoB, NewRoleRTInfoB, MoldAssociation.Roles[1].MoldClass);
			}
		}

		/// <summary>
		/// Copy all relevant information from OriginalRole to NewRole
		/// </summary>
		private static void DoNowCopyRoleInformation(TBoldRoleRTInfo OriginalRole, TBoldRoleRTInfo NewRole) {
			// Every field that SetUpAssociation or DoNowHandleOtherEnds sets on a role is mirrored
			// here, so subclass roles behave like the inherited original.
			NewRole.FRoleRTInfoOfOtherEnd = OriginalRole.RoleRTInfoOfOtherEnd;
			NewRole.FClassTypeInfoOfOtherEnd = OriginalRole.ClassTypeInfoOfOtherEnd;
			NewRole.SetElementFlag(8192, OriginalRole.OtherEndOrdered);
			NewRole.FDefaultRegionMode = OriginalRole.FDefaultRegionMode;
			NewRole.FIndexOfOtherEnd = OriginalRole.IndexOfOtherEnd;
			NewRole.FOwnIndexInLinkClass = OriginalRole.OwnIndexInLinkClass;
			NewRole.FOtherIndexInLinkClass = OriginalRole.OtherIndexInLinkClass;
			NewRole.FLinkClassTypeInfo = OriginalRole.LinkClassTypeInfo;
			// Qualifier entries are appended to NewRole's list, creating it on first need; an
			// original without qualifiers adds nothing.
			if (OriginalRole.FQualifierList != null) {
				int i;
				int firstIndex = 0;
				int lastIndex = (OriginalRole.FQualifierList.Count - 1);
				i = firstIndex;
				if (lastIndex >= firstIndex) {
					lastIndex = (lastIndex + 1);
					do {
						if (NewRole.FQualifierList == null) {
							NewRole.FQualifierList = new TBoldMemberRTInfoList();
						}
						NewRole.FQualifierList.Add((TModelElementWithSystem)OriginalRole.FQualifierList[i]);
						++i;
					} while (!(i == lastIndex));
				}
			}
			// The type is copied last, taken as the original's already resolved type rather than
			// recomputed.
			NewRole.SetBoldType(OriginalRole.BoldType);
		}

		private static void DoNowHandleOtherEnds(TBoldRoleRTInfo RoleRTInfo, TBoldClassTypeInfo ClassTypeInfoOfOtherEnd, TBoldRoleRTInfo RoleRTInfoOfOtherEnd) {
			// A null role is ignored, which lets callers pass lookups that found nothing.
			if (RoleRTInfo != null) {
				RoleRTInfo.FClassTypeInfoOfOtherEnd = ClassTypeInfoOfOtherEnd;
				RoleRTInfo.FRoleRTInfoOfOtherEnd = RoleRTInfoOfOtherEnd;
				if (RoleRTInfoOfOtherEnd != null) {
					// The flag read by OtherEndOrdered mirrors whether the opposite role is
					// ordered.
					RoleRTInfo.SetElementFlag(8192, RoleRTInfoOfOtherEnd.IsOrdered);
					RoleRTInfo.FIndexOfOtherEnd = RoleRTInfoOfOtherEnd.index;
				} else {
					RoleRTInfo.FIndexOfOtherEnd = -1;
				}
				// A multi role gets the other class's collection type; a single role gets the
				// class itself.
				if (RoleRTInfo.IsMultiRole) {
					RoleRTInfo.SetBoldType(ClassTypeInfoOfOtherEnd.CollectionType);
				} else {
					RoleRTInfo.SetBoldType(ClassTypeInfoOfOtherEnd);
				}
			}
		}

		/// <summary>
		/// Looks through all of SubjectRoles sub classes, and copies information
		/// from Original roles (if needed), and then calls itself recursively again
		/// to handle all descendants of SubjectClass
		/// </summary>
		private static void DoNowMakeSureRoleHasSubClassesWithCompatibleTypes([System.Runtime.InteropServices.In()] ref AssociationContext Context, TBoldRoleRTInfo OriginalRoleA, TBoldRoleRTInfo OriginalRoleB, TMoldClass SubjectClass) {
			// Walks the subclass tree depth-first from SubjectClass. Each subclass's type info is
			// found by name in TopSortedClasses, and the same-named roles are overwritten with the
			// originals' data. Nothing happens when OriginalRoleA is null. Context only carries
			// the system type info down the recursion.
			if (OriginalRoleA != null) {
				int i;
				int firstIndex = 0;
				int lastIndex = (SubjectClass.SubClasses.Count - 1);
				i = firstIndex;
				if (lastIndex >= firstIndex) {
					lastIndex = (lastIndex + 1);
					do {
						TMoldClass subClass;
						subClass = SubjectClass.SubClasses[i];
						TBoldClassTypeInfo ClassTypeInfoSubClass = Context.SystemTypeInfo.TopSortedClasses.get_ItemsByExpressionName(subClass.Name);
						TBoldRoleRTInfo tmpRoleRTInfoA = (TBoldRoleRTInfo)ClassTypeInfoSubClass.AllMembers.GetItemByName(OriginalRoleA.ExpressionName);
						DoNowCopyRoleInformation(OriginalRoleA, tmpRoleRTInfoA);
						if (OriginalRoleB != null) {
							TBoldRoleRTInfo tmpRoleRTInfoB = (TBoldRoleRTInfo)Context.SystemTypeInfo.TopSortedClasses.get_ItemsByExpressionName(subClass.Name).AllMembers.GetItemByName(OriginalRoleB.ExpressionName);
							DoNowCopyRoleInformation(OriginalRoleB, tmpRoleRTInfoB);
						}
						// Recursion passes the original roles unchanged, so grandchildren copy
						// from the top role, not from the intermediate subclass.
						DoNowMakeSureRoleHasSubClassesWithCompatibleTypes(ref Context, OriginalRoleA, OriginalRoleB, subClass);
						++i;
					} while (!(i == lastIndex));
				}
			}
		}

		/// <summary>
		/// Factory whose three create methods map one-to-one onto the three constructors.
		/// </summary>
		[CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class RoleRTInfoFactory : TBoldMemberRTInfo.MemberInfoFactory {
			public static new RoleRTInfoFactory TheInstance;
			/// <summary>
			/// Creates the shared instance and forces TBoldRoleRTInfo's static initialisation to
			/// run before it is used.
			/// </summary>
			static RoleRTInfoFactory() {
				TheInstance = new TBoldRoleRTInfo.RoleRTInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldRoleRTInfo).TypeHandle);
			}
			public RoleRTInfoFactory() {
				FInstanceTypeHandle = typeof(TBoldRoleRTInfo).TypeHandle;
				FClassParent = TBoldMemberRTInfo.MemberInfoFactory.TheInstance;
			}
			public override object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole) {
				return new TBoldRoleRTInfo(ClassTypeInfo, MoldRole);
			}
			public override object CreateInstance(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole, short InnerLinkDummy) {
				return new TBoldRoleRTInfo(ClassTypeInfo, MoldRole, InnerLinkDummy);
			}
			public override object Create(TBoldClassTypeInfo ClassTypeInfo, TMoldMember moldMember, ChangeableKind Changeability) {
				return new TBoldRoleRTInfo(ClassTypeInfo, moldMember, Changeability);
			}
		}

		public TBoldRoleRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole)
			: base(ClassTypeInfo, MoldRole, MoldRole.Changeability) {
			// The two multiplicity flags are set as opposites, and IsMultiRole is consulted only
			// after they are written.
			SetElementFlag(32, MoldRole.Multi);
			SetElementFlag(64, !MoldRole.Multi);
			if (IsMultiRole) {
				SetElementFlag(8, true);
			}
			SetElementFlag(16384, MoldRole.Mandatory);
			int storedInObjectFlag = 16;
			int storedInObject;
			// Embedded only when the role is effectively embedded and single-valued. A multi role
			// is never stored in the object.
			if (!MoldRole.EffectiveEmbedded || MoldRole.Multi) {
				storedInObject = 0;
			} else {
				storedInObject = 1;
			}
			SetElementFlag(storedInObjectFlag, (storedInObject != 0));
			SetElementFlag(4096, MoldRole.EffectiveOrdered);
			SetElementFlag(2048, MoldRole.Navigable);
			int indirectFlag = 1024;
			int indirect;
			// Indirect only for a back-aggregation end of an association that has a link class;
			// this flag drives IndexOfLinkObjectRole.
			if (MoldRole.Association.LinkClass == null || MoldRole.RoleType != AssociationEndKind.akBackAggregation) {
				indirect = 0;
			} else {
				indirect = 1;
			}
			SetElementFlag(indirectFlag, (indirect != 0));
			FDefaultRegionMode = MoldRole.EffectiveDefaultRegionMode;
			// An embedded role claims the next slot. If the class already has 2 embedded single
			// links, this role gets 2 and the count becomes 3.
			if (IsStoredInObject) {
				FEmbeddedLinkIndex = ClassTypeInfo.EmbeddedSingleLinkCount;
				ClassTypeInfo.EmbeddedSingleLinkCount = (ClassTypeInfo.EmbeddedSingleLinkCount + 1);
			}
			TMoldRole OtherEnd;
			// When the role goes through a link role, versioning is compared against that link
			// role's far end instead of the direct other end.
			if (MoldRole.HasLinkRole) {
				OtherEnd = MoldRole.LinkRole.OtherEnd;
			} else {
				OtherEnd = MoldRole.OtherEnd;
			}
			int nonVersionedInVersionedClassFlag = 512;
			int nonVersionedInVersionedClass;
			// Set only when the role is not embedded, its own class is versioned and the far class
			// is not.
			if (MoldRole.EffectiveEmbedded || !MoldRole.MoldClass.Versioned || OtherEnd.MoldClass.Versioned) {
				nonVersionedInVersionedClass = 0;
			} else {
				nonVersionedInVersionedClass = 1;
			}
			SetElementFlag(nonVersionedInVersionedClassFlag, (nonVersionedInVersionedClass != 0));
			FInternalMultiplicity = MoldRole.Multiplicity;
			FAssociationEndKind = MoldRole.RoleType;
			FAggregation = MoldRole.Aggregation;
			TDeleteAction EffectiveDeleteAction = MoldRole.EffectiveDeleteAction;
			// Mold delete actions are mapped to run-time ones; a value outside these three leaves
			// FDeleteAction at its default.
			switch (EffectiveDeleteAction) {
				case TDeleteAction.daAllow: {
						FDeleteAction = DeleteAction.dtNoAction;
						break;
					}
				case TDeleteAction.daProhibit: {
						FDeleteAction = DeleteAction.dtRestrict;
						break;
					}
				case TDeleteAction.daCascade: {
						FDeleteAction = DeleteAction.dtCascade;
						break;
					}
			}
			FAssociationStereotype = MoldRole.Association.Stereotype;
			FBoxedContentType = MoldRole.BoxedType;
		}

		/// <summary>
		/// Builds a single-valued, embedded, unordered, direct simple-link role. The short argument
		/// only selects this overload and is not read.
		/// </summary>
		public TBoldRoleRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldRole MoldRole, short InnerLinkDummy)
			: base(ClassTypeInfo, MoldRole, ChangeableKind.ckChangeable) {
			FAssociationEndKind = AssociationEndKind.akSimpleLink;
			SetElementFlag(32, false);
			SetElementFlag(64, true);
			SetElementFlag(16, true);
			SetElementFlag(4096, false);
			SetElementFlag(1024, false);
			SetElementFlag(2048, MoldRole.Navigable);
			FDefaultRegionMode = MoldRole.EffectiveDefaultRegionMode;
			// Here the embedded slot depends on Persistent rather than IsStoredInObject, even
			// though the embedded flag was just set.
			if (Persistent) {
				FEmbeddedLinkIndex = ClassTypeInfo.EmbeddedSingleLinkCount;
				ClassTypeInfo.EmbeddedSingleLinkCount = (ClassTypeInfo.EmbeddedSingleLinkCount + 1);
			}
			FAggregation = AggregationKind.akNone;
			FDeleteAction = DeleteAction.dtNoAction;
			FBoxedContentType = MoldRole.BoxedType;
		}

		[System.ComponentModel.Browsable(false)]
		public TBoldClassTypeInfo ClassTypeInfoOfOtherEnd { get { return FClassTypeInfoOfOtherEnd; } }
		[System.ComponentModel.Browsable(false)]
		public int IndexOfLinkObjectRole { get { return DoNowGetIndexOfLinkObjectRole(); } }
		[System.ComponentModel.Browsable(false)]
		public int IndexOfMainRole { get { return DoNowGetIndexOfMainRole(); } }
		[System.ComponentModel.Browsable(false)]
		public int IndexOfOtherEnd { get { return FIndexOfOtherEnd; } }
		[System.ComponentModel.Browsable(false)]
		public bool IsIndirect { get { return GetElementFlag(1024); } }
		[System.ComponentModel.Browsable(false)]
		public int EmbeddedLinkIndex { get { return FEmbeddedLinkIndex; } }
		public bool IsNavigable { get { return GetElementFlag(2048); } }
		[System.ComponentModel.Browsable(false)]
		public bool IsOrdered { get { return GetElementFlag(4096); } }
		[System.ComponentModel.Browsable(false)]
		public TBoldClassTypeInfo LinkClassTypeInfo { get { return FLinkClassTypeInfo; } }
		[System.ComponentModel.Browsable(false)]
		public bool Mandatory { get { return GetElementFlag(16384); } }
		[System.ComponentModel.Browsable(false)]
		public string InternalMultiplicity { get { return FInternalMultiplicity; } }
		[System.ComponentModel.Browsable(false)]
		public bool OtherEndOrdered { get { return GetElementFlag(8192); } }
		[System.ComponentModel.Browsable(false)]
		public int OtherIndexInLinkClass { get { return FOtherIndexInLinkClass; } }
		[System.ComponentModel.Browsable(false)]
		public int OwnIndexInLinkClass { get { return FOwnIndexInLinkClass; } }
		[System.ComponentModel.Browsable(false)]
		public TBoldRoleRTInfo RoleRTInfoOfOtherEnd { get { return FRoleRTInfoOfOtherEnd; } }
		[System.ComponentModel.Browsable(false)]
		public string AssociationStereotype { get { return FAssociationStereotype; } }

		/// <summary>
		/// Only the base is initialised; all role-specific fields keep their defaults.
		/// </summary>
		public TBoldRoleRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldMember moldMember, ChangeableKind Changeability) : base(ClassTypeInfo, moldMember, Changeability) { }

		#region IModelElement Members

		/// <summary>
		/// These members and the ones below re-expose base implementations publicly so the class
		/// satisfies the UML interfaces it declares.
		/// </summary>
		public bool IsSame(IModelElement Value) {
			return base.IsSame(Value);
		}

		public int GetIsSameHashCode() {
			return base.GetIsSameHashCode();
		}

		public string Name { get {
			return base.Name;
		} }

		public IConstraintCollection Constraints { get {
			return base.Constraints;
		} }

		public ITaggedValueCollection TaggedValues { get {
			return base.TaggedValues;
		} }

		#endregion IModelElement Members

		#region IFeature Members

		public ScopeKind OwnerScope { get {
			return base.OwnerScope;
		} }

		#endregion IFeature Members

		#region IFeature Members

		VisibilityKind IFeature.Visibility {
			get {
				return base.IFeature_get_Visibility();
			}
		}

		public IClassifier Owner { get {
			return base.Owner;
		} }

		#endregion IFeature Members

		#region IStructuralFeature Members

		public ChangeableKind Changeability { get {
			return base.Changeability;
		} }

		public IEcoStructuralFeature EcoStructuralFeature { get {
			return base.EcoStructuralFeature;
		} }

		public int IndexInAllStructuralFeatures { get {
			return base.IndexInAllStructuralFeatures;
		} }

		public bool IsStoredInObject { get {
			return base.IsStoredInObject;
		} }

		public bool Persistent { get {
			return base.Persistent;
		} }

		public bool IsDerived { get {
			return base.IsDerived;
		} }

		public bool IsReverseDerived { get {
			return base.IsReverseDerived;
		} }

		public bool IsDelayedFetch { get {
			return base.IsDelayedFetch;
		} }

		public string DerivationOcl { get {
			return base.DerivationOcl;
		} }

		public int LoopbackIndex { get {
			return base.LoopbackIndex;
		} }

		public Type StreamType { get {
			return base.StreamType;
		} }

		public SaveAction SaveAction { get {
			return base.SaveAction;
		} }

		#endregion IStructuralFeature Members

		/// <summary>
		/// Returns the boxed type captured by the first two constructors; the third leaves it null.
		/// </summary>
		protected override Type GetBoxedContentType() {
			return FBoxedContentType;
		}

		/// <summary>
		/// The feature's type is the far class itself, even for multi roles, whose BoldType is the
		/// collection type.
		/// </summary>
		public override IClassifier Type_ { get {
			return ClassTypeInfoOfOtherEnd;
		} }

		protected internal override IMultiplicity IStructuralFeature_get_Multiplicity() {
			// A new multiplicity object is parsed from the stored multiplicity string on each
			// call.
			return new Eco.UmlRt.Impl.MultiplicityImpl(InternalMultiplicity);
		}
	}
}
