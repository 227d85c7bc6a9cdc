/*
 * Builds the runtime description of one class member from its mold (model) description and exposes
 * it through the structural-feature interfaces. The constructor copies changeability, stereotype
 * and bit flags, turns the mold's SaveAction text into an enum, and appends the member to its
 * class's AllMembers list. It also registers the member in the class's loopback-index table and
 * picks the derivation expression, letting a subclass of the declaring class replace it. Most
 * properties read fields or bits set through SetElementFlag, while subclasses supply the boxed
 * content type and may override multiplicity, Type_ and old-value behaviour.
 */
namespace Eco.Internal
{
  using System;
  using System.ComponentModel;

  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Eco;
  using Eco.Internal;
  using Eco.Internal.Units;
  using Eco.Exceptions;
  using Eco.UmlRt;

  public abstract partial class TBoldMemberRTInfo : TBoldFeatureRTInfo, IStructuralFeature, IEcoStructuralFeature, IFeature, IModelElement
  {
    private ChangeableKind FChangeability;
    private string FStereotype;
    private SaveAction FSaveAction;
    private int FIndex;
    private int FLoopbackIndex;
    private IClassifier FBoldType;
    private string FDeriveExpression;

    public TBoldMemberRTInfo(TBoldClassTypeInfo ClassTypeInfo, TMoldMember moldMember, ChangeableKind Changeability)
      : base(ClassTypeInfo, moldMember, moldMember.Name, ClassTypeInfo.SystemTypeInfo, moldMember.Visibility)
    {
      FChangeability = Changeability;
      FStereotype = moldMember.Stereotype;
      // Bits 128, 256, 4 and 8 are read back by IsDerived, IsReverseDerived, Persistent and
      // DelayedFetch; bits 16, 32, 64 and 512 are read below but not set here.
      SetElementFlag(128, moldMember.Derived);
      SetElementFlag(256, moldMember.ReverseDerived);
      SetElementFlag(4, moldMember.EffectivePersistent);
      SetElementFlag(8, moldMember.EffectiveDelayedFetch);

      // Get the save action from the mold
      FSaveAction = SaveAction.None;
      // The match is case-sensitive, and any other text, including a missing value, leaves
      // SaveAction.None.
      if (moldMember["SaveAction"] == "Freeze")
        FSaveAction = SaveAction.Freeze;
      else if (moldMember["SaveAction"] == "DbAssign")
        FSaveAction = SaveAction.DbAssign;

      // Append to the list of all members in the class type info
      FIndex = ClassTypeInfo.AllMembers.Count;
      // FIndex is the list count before the Add below, so it equals this member's position in
      // AllMembers. Without valid model loopback indexes, the fallback is FIndex + 3; for example,
      // the third member (FIndex 2) gets loopback index 5.
      if (moldMember.Model.LoopBackIndexesValid)
        FLoopbackIndex = moldMember.LoopbackIndex;
      else
        FLoopbackIndex = FIndex + 3;

      // A loopback index of -1 means the member has no entry in the lookup table.
      if (FLoopbackIndex != -1)
      {
        // A duplicate loopback index throws before the Add, so the conflicting member never joins
        // AllMembers. The message names both members, the class and the index.
        if (ClassTypeInfo.FindMemberIndexFromLoopbackIndex(FLoopbackIndex) != -1)
          throw new EcoException(RTModelConst.sConflictingLoopBackIndexes, new object[] {
            moldMember.Name,
            ((IModelElement)ClassTypeInfo.AllMembers[ClassTypeInfo.FindMemberIndexFromLoopbackIndex(FLoopbackIndex)]).Name,
            ClassTypeInfo.ExpressionName,
            FLoopbackIndex }, EcoExceptionFlags.None);
        // Lets FindMemberIndexFromLoopbackIndex map this loopback index back to the member's
        // position.
        ClassTypeInfo.FMemberIndexFromLoopbackIndex[FLoopbackIndex] = FIndex;
      }
      ClassTypeInfo.AllMembers.Add(this);

      // Assign derived expression etc.
      if (IsDerived)
      {
        FDeriveExpression = moldMember.DerivationOCL;
        // Overrides are only looked for when the member itself has a non-empty derivation
        // expression.
        if (!string.IsNullOrEmpty(DeriveExpression))
        {
          // The walk starts at the class this type info describes and climbs through its
          // superclasses, stopping before the declaring class. The first class with an entry under
          // ExpressionName is the most derived one, and its expression wins.
          for (TMoldClass MoldClass = moldMember.Model.Classes[ClassTypeInfo.TopSortedIndex];
               MoldClass != null && !object.Equals(MoldClass, moldMember.MoldClass);
               MoldClass = MoldClass.SuperClass)
          {
            if (MoldClass.DerivationExpressions.ContainsKey(ExpressionName))
            {
              FDeriveExpression = (string)MoldClass.DerivationExpressions[ExpressionName];
              break;
            }
          }
        }
      }
    }

    public int IndexInAllStructuralFeatures
    {
      get
      {
        // Same value as index, the member's position in AllMembers.
        return index;
      }
    }

    public IEcoStructuralFeature EcoStructuralFeature
    {
      get
      {
        return this;
      }
    }

    public bool IsStoredInObject
    {
      get
      {
        return GetElementFlag(16);
      }
    }

    public bool Persistent
    {
      get
      {
        return GetElementFlag(4);
      }
    }

    public bool IsDelayedFetch
    {
      get
      {
        return DelayedFetch;
      }
    }

    public string DerivationOcl
    {
      get
      {
        return DeriveExpression;
      }
    }

    public int LoopbackIndex
    {
      get
      {
        return this.FLoopbackIndex;
      }
    }

    public virtual bool CanHaveOldValue
    {
      get
      {
        // By default, only persistent members keep an old value.
        return Persistent;
      }
    }
    public virtual bool EncouragesOptimisticLockingOnDeletedOnly
    {
      get
      {
        return false;
      }
    }

    public Type StreamType
    {
      get
      {
        // Same value as BoxedContentType, supplied by the subclass.
        return this.BoxedContentType;
      }
    }

    public SaveAction SaveAction
    {
      get
      {
        return this.FSaveAction;
      }
    }

    protected bool GetIsAttribute()
    {
      // A member counts as an attribute exactly when neither role flag (bit 32 or bit 64) is set.
      return !(IsSingleRole || IsMultiRole);
    }

    protected bool GetIsRole()
    {
      return IsSingleRole || IsMultiRole;
    }

    protected void SetBoldType(IClassifier BoldType)
    {
      FBoldType = BoldType;
    }

    protected IClassifier GetBoldType()
    {
      return FBoldType;
    }

    IMultiplicity IStructuralFeature.Multiplicity
    {
      get
      {
        return IStructuralFeature_get_Multiplicity();
      }
    }

    protected internal virtual IMultiplicity IStructuralFeature_get_Multiplicity()
    {
        // The base class always reports a multiplicity of "1"; subclasses can override this.
        return new Eco.UmlRt.Impl.MultiplicityImpl("1");
    }

    protected abstract Type GetBoxedContentType();

    public virtual IClassifier Type_
    {
      get
      {
        // The base class returns null; subclasses can override Type_ to give a classifier.
        return null;
      }
    }

    public ChangeableKind Changeability
    {
      get { return FChangeability; }
    }

    public bool IsDerived
    {
      get
      {
        return GetElementFlag(128);
      }
    }

    [Browsable(false)]
    public bool DelayedFetch
    {
      get
      {
        return GetElementFlag(8);
      }
    }

    [Browsable(false)]
    public int index
    {
      get
      {
        return FIndex;
      }
    }

    [Browsable(false)]
    public bool IsAttribute
    {
      get
      {
        return GetIsAttribute();
      }
    }

    [Browsable(false)]
    public bool IsMultiRole
    {
      get
      {
        return GetElementFlag(32);
      }
    }

    [Browsable(false)]
    public bool IsRole
    {
      get
      {
        return GetIsRole();
      }
    }

    [Browsable(false)]
    public bool IsSingleRole
    {
      get
      {
        return GetElementFlag(64);
      }
    }

    [Browsable(false)]
    public string Stereotype
    {
      get
      {
        return FStereotype;
      }
    }

    [Browsable(false)]
    public string DeriveExpression
    {
      get
      {
        return FDeriveExpression;
      }
    }

    public bool IsReverseDerived
    {
      get
      {
        return GetElementFlag(256);
      }
    }

    [Browsable(false)]
    public bool IsNonVersionedInVersionedClass
    {
      get
      {
        return GetElementFlag(512);
      }
    }

    [Browsable(false)]
    public Type BoxedContentType
    {
      get
      {
        return GetBoxedContentType();
      }
    }

    [Browsable(false)]
    public IClassifier BoldType
    {
      get
      {
        return GetBoldType();
      }
    }
  }
}
