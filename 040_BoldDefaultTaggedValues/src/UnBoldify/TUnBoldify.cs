/*
 * Converts a model that still carries "Bold." and "BoldStdUML." tagged values into its ECO form as
 * a TModelTraverser subclass. ProcessModel first reads model-wide settings from the single
 * top-level package, then hands over to the base traversal, whose per-element overrides remove
 * obsolete tags and turn others into flags, names or ECO tags. RenameBoldToEco runs last in most
 * overrides and moves each remaining "Bold.X" tag to "Eco.X", deleting it when it equals the ECO
 * default. The constructor fills the three name tables that ProcessClass and ProcessMethod
 * consult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using ModelTraverser;

/// UNIT: UnBoldify
namespace UnBoldify {
  /// TYPE: TUnBoldify
  [Elrevia.Delphi.TUnitNameAttribute("UnBoldify")]
  public class TUnBoldify : TModelTraverser {
    
    /// FIELD: fBoldDefaultTaggedValues
    internal BoldDefaultTaggedValues.TBoldDefaultTaggedValues fBoldDefaultTaggedValues;
    
    /// FIELD: fObsoleteMethods
    internal System.Collections.Hashtable fObsoleteMethods;
    
    /// FIELD: fRenamedMethods
    internal System.Collections.Hashtable fRenamedMethods;
    
    /// FIELD: fNonFrameWorkMethods
    internal System.Collections.Hashtable fNonFrameWorkMethods;
    
    /// METHOD: RenameBoldToEco
    internal void RenameBoldToEco(Eco.ModelLayer.ModelElement me) {
      // Works on a snapshot of the tagged values, because the loop deletes some of them and retags
      // others while iterating.
      System.Collections.ArrayList taggedValues;
      Eco.UmlRt.ITaggedValue defaultValue;
      Eco.UmlRt.ITaggedValueCollection defaults;
      defaults = Eco.UmlRt.Impl.DefaultTaggedValues.GetDefaultForUmlClassName(((Eco.UmlRt.IModelElement)(((Eco.ObjectRepresentation.IObjectContainer)(me.AsIObject())).UmlClass)).Name);
      taggedValues = new System.Collections.ArrayList();
      taggedValues.AddRange(((System.Collections.ICollection)(me.TaggedValue)));
      foreach (Eco.ModelLayer.TaggedValue taggedValue in taggedValues) {
        // Only "Bold."-prefixed tags are touched; a tag with no ECO default of the same suffix is
        // left as it is.
        if (taggedValue.Tag.StartsWith("Bold.")) {
          // Substring(5) drops the five characters of "Bold.", so "Bold.Foo" is looked up as
          // "Eco.Foo" among the defaults for the element's UML class.
          defaultValue = defaults.GetItemByTag(("Eco." + taggedValue.Tag.Substring(5)));
          if (defaultValue != null) {
            // A value equal to the default carries no information and is deleted. The comparison
            // is ordinal and case-sensitive, and null counts as "".
            if (CompareStrings(taggedValue.Value, defaultValue.Value) == 0) {
              ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
            }
            else {
              // Keeps a non-default value under the default's own tag name.
              taggedValue.Tag = defaultValue.Tag;
            }
          }
        }
      }
    }
    
    /// METHOD: HandleVirtualDerived
    internal void HandleVirtualDerived(Eco.ModelLayer.ModelElement me, Eco.ModelLayer.Class owner) {
      Eco.ModelLayer.TaggedValue virtualDerive;
      // Nothing happens unless the element has a "Bold.VirtualDerive" tag.
      virtualDerive = FindTaggedValue(me, "Bold.VirtualDerive");
      if (virtualDerive != null) {
        // MakeVirtualDerived is called only when the Derived tag is exactly "True", but the Bold
        // tag is deleted in both cases.
        if (CompareStrings(me.GetTaggedValue(Eco.UmlRt.UmlTaggedValues.Derived.Tag), "True") == 0) {
          MakeVirtualDerived(me, owner);
        }
        ((Eco.ObjectRepresentation.IObject)(virtualDerive.AsIObject())).Delete();
      }
    }
    
    /// METHOD: FixStandardTaggedValue
    protected internal void FixStandardTaggedValue(Eco.ModelLayer.ModelElement me, string tag) {
      Eco.ModelLayer.TaggedValue taggedValue;
      Eco.UmlRt.ITaggedValue defaultValue;
      Eco.UmlRt.ITaggedValueCollection defaults;
      // The defaults come from the element's UML class name, while the unprefixed tag is the key
      // into them.
      defaults = Eco.UmlRt.Impl.DefaultTaggedValues.GetDefaultForUmlClassName(((Eco.UmlRt.IModelElement)(((Eco.ObjectRepresentation.IObjectContainer)(me.AsIObject())).UmlClass)).Name);
      defaultValue = defaults.GetItemByTag(tag);
      // The stored tag carries the "BoldStdUML." prefix; a "persistence" value is looked for as
      // "BoldStdUML.persistence".
      taggedValue = FindTaggedValue(me, ("BoldStdUML." + tag));
      if (taggedValue != null) {
        // Deleted only when a default exists and matches. Otherwise, including when there is no
        // default, the tag is kept under its bare name.
        if ((defaultValue != null) && (CompareStrings(defaultValue.Value, taggedValue.Value) == 0)) {
          ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
        }
        else {
          taggedValue.Tag = tag;
        }
      }
    }
    
    /// METHOD: ProcessPackage
    protected internal override void ProcessPackage(Eco.ModelLayer.Package p) {
      // These package tags are dropped here. ProcessModel reads the ones it needs before the base
      // traversal runs.
      base.ProcessPackage(p);
      RemoveTaggedValue(p, "Bold.ModelName");
      RemoveTaggedValue(p, "Bold.RootClass");
      RemoveTaggedValue(p, "Bold.DefaultSuperClass");
      RemoveTaggedValue(p, "Bold.DefaultLinkClassSuperClass");
      RemoveTaggedValue(p, "Bold.GenerateMultiplicityConstraints");
      RemoveTaggedValue(p, "Bold.RegionDefinitions");
      RemoveTaggedValue(p, "Bold.GenerateDefaultRegions");
      RemoveTaggedValue(p, "Bold.UseClockLog");
      RemoveTaggedValue(p, "Bold.UseTimestamp");
      RemoveTaggedValue(p, "Bold.UpdateWholeObjects");
      RemoveTaggedValue(p, "Bold.OptimisticLocking");
      // Runs after the removals, so the dropped tags are never converted into ECO tags.
      RenameBoldToEco(p);
    }
    
    /// METHOD: ProcessClass
    protected internal override void ProcessClass(Eco.ModelLayer.Class c) {
      Eco.ModelLayer.TaggedValue constraints;
      base.ProcessClass(c);
      // Constraints are converted into the class before their Bold tag is deleted.
      constraints = FindTaggedValue(c, "Bold.Constraints");
      if (constraints != null) {
        ConvertConstraints(c, constraints.Value);
        ((Eco.ObjectRepresentation.IObject)(constraints.AsIObject())).Delete();
      }
      foreach (Eco.ModelLayer.Feature feature in c.Feature) {
        // Names are upper-cased to match the keys AddEntry stored, so the obsolete-method check
        // ignores case.
        if (((feature is Eco.ModelLayer.Method)) && fObsoleteMethods.ContainsKey(feature.Name.ToUpper())) {
          ((Eco.ObjectRepresentation.IObject)(feature.AsIObject())).Delete();
        }
      }
      // Converts the remaining Bold tags of the class after its members have been handled.
      RenameBoldToEco(c);
    }
    
    /// METHOD: ProcessMethod
    protected internal override void ProcessMethod(Eco.ModelLayer.Method m) {
      Eco.ModelLayer.TaggedValue taggedValue;
      taggedValue = FindTaggedValue(m, "Bold.IsClassMethod");
      if (taggedValue != null) {
        // AsBool interprets the tag text; the tag is deleted once IsStatic is set.
        m.IsStatic = Eco.UmlRt.UmlTaggedValues.AsBool(taggedValue.Value);
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      taggedValue = FindTaggedValue(m, "Bold.OverrideInAllSubclasses");
      if (taggedValue != null) {
        // Unlike the other checks in this method, this one ignores case, so "TRUE" and "true" both
        // trigger copying.
        if (String.Compare(taggedValue.Value, "true", true) == 0) {
          // Only direct subclasses are passed here; CopyMethodToAllSubClasses recurses into deeper
          // levels itself.
          foreach (Eco.ModelLayer.Classifier subclass in m.Owner.Subclasses) {
            CopyMethodToAllSubClasses(m, subclass);
          }
        }
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      taggedValue = FindTaggedValue(m, "Bold.OperationKind");
      if (taggedValue != null) {
        // Only the exact texts "Virtual", "Abstract" and "Override" set a flag. Any other value is
        // ignored, and the tag is deleted either way.
        if (CompareStrings(taggedValue.Value, "Virtual") == 0) {
          m.IsVirtual = true;
        }
        else if (CompareStrings(taggedValue.Value, "Abstract") == 0) {
          m.IsAbstract = true;
        }
        else if (CompareStrings(taggedValue.Value, "Override") == 0) {
          m.IsOverride = true;
        }
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      taggedValue = FindTaggedValue(m, "Bold.Constraints");
      if (taggedValue != null) {
        // Bold method constraints become the method's Precondition.
        m.Precondition = taggedValue.Value;
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      // Renaming happens before the framework check, so a method named PrepareDelete is renamed to
      // PreDelete and then checked under its new name.
      if (fRenamedMethods.ContainsKey(m.Name.ToUpper())) {
        m.Name = (fRenamedMethods[m.Name.ToUpper()] as string);
      }
      // A framework method that no ancestor declares cannot override anything.
      if (fNonFrameWorkMethods.ContainsKey(m.Name.ToUpper())) {
        bool found;
        Eco.ModelLayer.Classifier superclass;
        found = false;
        superclass = m.Owner.Superclass;
        // Walks up the superclass chain until a method with the same name is found or the root is
        // passed. Names are compared upper-cased, so the match ignores case.
        while (((superclass != null) && !found)) {
          foreach (Eco.ModelLayer.Feature feature in superclass.Feature) {
            if (((feature is Eco.ModelLayer.Method)) && (CompareStrings(feature.Name.ToUpper(), m.Name.ToUpper()) == 0)) {
              found = true;
            }
          }
          superclass = superclass.Superclass;
        }
        // No ancestor declares it, so it is made a new virtual method. If an ancestor does declare
        // it, the flags set above stay as they are.
        if (!found) {
          m.IsVirtual = true;
          m.IsOverride = false;
        }
      }
      RenameBoldToEco(m);
    }
    
    /// METHOD: CopyMethodToAllSubClasses
    protected internal void CopyMethodToAllSubClasses(Eco.ModelLayer.Method m, Eco.ModelLayer.Classifier c) {
      Eco.ModelLayer.Method copy;
      Eco.ModelLayer.Parameter parameterCopy;
      Eco.ObjectRepresentation.IEcoServiceProvider serviceProvider;
      // The copy is created in the same service provider as the original method.
      serviceProvider = m.AsIObject().ServiceProvider;
      copy = new Eco.ModelLayer.Method(serviceProvider);
      copy.Owner = c;
      copy.Precondition = m.Precondition;
      copy.Postcondition = m.Postcondition;
      copy.IsQuery = m.IsQuery;
      copy.Visibility = m.Visibility;
      // The id gets the subclass name as a suffix so that copies stay distinct: id "M1" copied
      // into B and then into C, a subclass of B, gives "M1_B" and "M1_C".
      copy.id = (m.id + ("_" + c.Name));
      copy.Name = m.Name;
      // The return parameter is copied only when the original has one.
      if ((m.ReturnParameter != null)) {
        copy.ReturnParameter = new Eco.ModelLayer.Parameter(serviceProvider);
        CopyParameter(m.ReturnParameter, copy.ReturnParameter);
      }
      foreach (Eco.ModelLayer.Parameter parameter in m.Parameter) {
        parameterCopy = new Eco.ModelLayer.Parameter(serviceProvider);
        // Each new parameter is added to the copy before its fields are filled from the original.
        copy.Parameter.Add(parameterCopy);
        CopyParameter(parameter, parameterCopy);
      }
      // Recursion gives every descendant of c its own copy, not just c itself.
      foreach (Eco.ModelLayer.Classifier subclass in c.Subclasses) {
        CopyMethodToAllSubClasses(m, subclass);
      }
    }
    
    /// METHOD: ProcessAttribute
    protected internal override void ProcessAttribute(Eco.ModelLayer.Attribute a) {
      Eco.ModelLayer.TaggedValue taggedValue;
      base.ProcessAttribute(a);
      // A "BoldStdUML.persistence" tag becomes "persistence", or is deleted when it equals the
      // default.
      FixStandardTaggedValue(a, "persistence");
      RemoveTaggedValue(a, "BoldStdUML.PersistenceSet");
      taggedValue = FindTaggedValue(a, "Bold.AttributeKind");
      if (taggedValue != null) {
        // An attribute of kind "Delphi" is deleted entirely, and the method returns so that no
        // later step works on the deleted object.
        if (CompareStrings(taggedValue.Value, "Delphi") == 0) {
          ((Eco.ObjectRepresentation.IObject)(a.AsIObject())).Delete();
          return;
        }
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      taggedValue = FindTaggedValue(a, "Bold.ReverseDerive");
      if (taggedValue != null) {
        // The ReverseDerive value is carried over unchanged into the ECO DerivedSettable tag.
        a.SetTaggedValue(Eco.UmlRt.EcoTaggedValues.DerivedSettable.Tag, taggedValue.Value);
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      // The owner is cast to Class, which HandleVirtualDerived passes on to MakeVirtualDerived.
      HandleVirtualDerived(a, (Eco.ModelLayer.Class)(a.Owner));
      RenameBoldToEco(a);
    }
    
    /// METHOD: ProcessAssociation
    protected internal override void ProcessAssociation(Eco.ModelLayer.Association a) {
      base.ProcessAssociation(a);
      FixStandardTaggedValue(a, "persistence");
      string linkClassName;
      // The link class name is read before its tag is removed, because it is needed further down.
      linkClassName = a.GetTaggedValue("Bold.LinkClassName");
      RemoveTaggedValue(a, "Bold.LinkClassName");
      if (IsIndirectAssociation(a)) {
        if (CompareStrings(a.Name, "") == 0) {
          // An unnamed indirect association takes the two end names joined together, using
          // participant names for unnamed ends; ends for Person and Car give "PersonCar".
          a.Name = (AssociationEndName(a.AssociationEnd[0]) + AssociationEndName(a.AssociationEnd[1]));
        }
        if ((a.Class != null) && (CompareStrings(a.Class.Name, "") == 0)) {
          // The text "<Name>" means the link class takes the association's name; any other value
          // is used as the class name itself.
          if (CompareStrings(linkClassName, "<Name>") == 0) {
            a.Class.Name = a.Name;
          }
          else {
            a.Class.Name = linkClassName;
          }
        }
      }
      RenameBoldToEco(a);
    }
    
    /// METHOD: ProcessAssociationEnd
    protected internal override void ProcessAssociationEnd(Eco.ModelLayer.AssociationEnd ae) {
      Eco.ModelLayer.TaggedValue taggedValue;
      bool isMulti;
      base.ProcessAssociationEnd(ae);
      // AsBool decides between Ordered and Unordered; the tag is then deleted.
      taggedValue = FindTaggedValue(ae, "Bold.Ordered");
      if (taggedValue != null) {
        if (Eco.UmlRt.UmlTaggedValues.AsBool(taggedValue.Value)) {
          ae.Ordering = Eco.UmlRt.OrderingKind.Ordered;
        }
        else {
          ae.Ordering = Eco.UmlRt.OrderingKind.Unordered;
        }
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      // Changeability is deleted without being converted to anything.
      taggedValue = FindTaggedValue(ae, "Bold.Changeability");
      if (taggedValue != null) {
        ((Eco.ObjectRepresentation.IObject)(taggedValue.AsIObject())).Delete();
      }
      // For an association end, the participant serves as the owner.
      HandleVirtualDerived(ae, ae.Participant);
      RenameBoldToEco(ae);
      // A multiplicity that is not single counts as multi.
      isMulti = !Eco.UmlRt.Impl.MultiplicityImpl.GetMultiplicity(ae.Multiplicity).IsSingle;
      if (AdjustEmbedFlag) {
        // When embedding is adjusted, ends that are multi or belong to an association with a link
        // class get Embed set to false. Single ends without a link class are left alone.
        if ((isMulti || (ae.Association.Class != null))) {
          ae.SetTaggedValue(Eco.UmlRt.EcoTaggedValues.Embed.Tag, Eco.UmlRt.UmlTaggedValues.BoolAsString(false));
        }
      }
    }
    
    /// METHOD: Create
    public TUnBoldify() : 
        base() {
      // The three tables below are keyed by upper-case names. In the obsolete and framework tables
      // only the key matters; in the renamed table the value is the new name.
      fBoldDefaultTaggedValues = new BoldDefaultTaggedValues.TBoldDefaultTaggedValues();
      fObsoleteMethods = new System.Collections.Hashtable();
      AddEntry(fObsoleteMethods, "GetStringRepresentation", this);
      AddEntry(fObsoleteMethods, "SetStringRepresentation", this);
      AddEntry(fObsoleteMethods, "SubscribeToStringRepresentation", this);
      AddEntry(fObsoleteMethods, "ValidateCharacter", this);
      AddEntry(fObsoleteMethods, "ValidateString", this);
      AddEntry(fObsoleteMethods, "CompareToAs", this);
      AddEntry(fObsoleteMethods, "ReceiveEventFromOwned", this);
      AddEntry(fObsoleteMethods, "ReceiveQueryFromOwned", this);
      AddEntry(fObsoleteMethods, "Assign", this);
      AddEntry(fObsoleteMethods, "MayDelete", this);
      AddEntry(fObsoleteMethods, "MayUpdate", this);
      fRenamedMethods = new System.Collections.Hashtable();
      // PrepareDelete becomes PreDelete, which is also listed below as a framework method.
      AddEntry(fRenamedMethods, "PrepareDelete", "PreDelete");
      fNonFrameWorkMethods = new System.Collections.Hashtable();
      AddEntry(fNonFrameWorkMethods, "CompleteCreate", this);
      AddEntry(fNonFrameWorkMethods, "PrepareUpdate", this);
      AddEntry(fNonFrameWorkMethods, "PreDelete", this);
      AddEntry(fNonFrameWorkMethods, "AfterConstruction", this);
    }
    
    /// METHOD: ProcessModel
    public override void ProcessModel(Eco.ModelLayer.EcoModelLayerSpace es) {
      Eco.ModelLayer.TaggedValue taggedValue;
      Eco.ModelLayer.Package package;
      Eco.ModelLayer.Package[] packages;
      packages = es.TopLevelPackages;
      // Settings are read only when there is exactly one top-level package; a null array counts as
      // zero packages.
      if (((packages != null) ? packages.Length : 0) == 1) {
        package = packages[0];
        taggedValue = FindTaggedValue(package, "Bold.ModelName");
        // Empty values are skipped, so an empty ModelName leaves the package name unchanged.
        if ((taggedValue != null) && (CompareStrings(taggedValue.Value, "") != 0)) {
          packages[0].Name = taggedValue.Value;
        }
        taggedValue = FindTaggedValue(package, "Bold.DefaultLinkClassSuperClass");
        if ((taggedValue != null) && (CompareStrings(taggedValue.Value, "") != 0)) {
          SetLinkClassSuperClass(es, taggedValue.Value);
        }
        taggedValue = FindTaggedValue(package, "Bold.DefaultSuperClass");
        if ((taggedValue != null) && (CompareStrings(taggedValue.Value, "") != 0)) {
          SetDefaultSuperClass(es, taggedValue.Value);
        }
        taggedValue = FindTaggedValue(package, "Bold.RootClass");
        if ((taggedValue != null) && (CompareStrings(taggedValue.Value, "") != 0)) {
          SetRootClass(es, taggedValue.Value);
        }
      }
      // The traversal runs after the package-level settings are applied; ProcessPackage later
      // removes these tags.
      base.ProcessModel(es);
    }
    
    private static void CopyParameter(Eco.ModelLayer.Parameter source, Eco.ModelLayer.Parameter target) {
      // Tagged values are copied before kind, type and name.
      foreach (Eco.ModelLayer.TaggedValue taggedValue in source.TaggedValue) {
        target.SetTaggedValue(taggedValue.Tag, taggedValue.Value);
      }
      target.Kind = source.Kind;
      target.Type = source.Type;
      target.Name = source.Name;
    }
    
    private static void AddEntry(System.Collections.Hashtable ht, string Name, object value) {
      // Keys are stored upper-cased, and an indexer assignment makes a duplicate name overwrite
      // the earlier entry instead of throwing.
      ht[Name.ToUpper()] = value;
    }
    
    private static string AssociationEndName(Eco.ModelLayer.AssociationEnd ae) {
      string name;
      name = ae.Name;
      // An unnamed end falls back to its participant's name.
      if (CompareStrings(name, "") == 0) {
        name = ae.Participant.Name;
      }
      return name;
    }
    
    private static int CompareStrings(string left, string right) {
      // The comparison is ordinal and case-sensitive, with null treated as an empty string, so
      // CompareStrings(null, "") returns 0.
      return String.CompareOrdinal(((left == null) ? String.Empty : left), ((right == null) ? String.Empty : right));
    }
  }
}
