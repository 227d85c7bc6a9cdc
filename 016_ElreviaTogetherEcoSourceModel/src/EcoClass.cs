/*
 * Keeps one model class in step with its C# or Delphi source. Refresh reads the class's SCI
 * members and matches each to a CodeDOM member of the declaration. It reuses the Eco object kept
 * in the member's UserData["ECO"] and builds attributes, association ends and operations only
 * where none exists. MaintainAutoCode strips the earlier generated members, numbers every
 * attribute and navigable association end, and writes the generated block: list interface, list
 * adapter, constructors, index constants, typed backing properties and the
 * get_MemberByIndex/set_MemberByIndex switches. While the model is in a transaction, Update and
 * MaintainAutoCode only hand the class to the model for a later run. Methods that add members
 * write a CodeDOM member and save it, and most then look up the SCI element the host built from
 * the saved source.
 */
using System;
using Elrevia.Together.ModelPerformers.Basics;
using System.Collections;
using System.Text;
using System.CodeDom;
using Elrevia.Together.Loader;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.ModelPerformers.Csharp;
using Elrevia.Together.OpenAPI;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.Utilities;
using Elrevia.Together.Project;
using Elrevia.Together.CodeGenerator;
using Elrevia.SCI;

namespace Elrevia.Together.EcoSourceModel
{
    /// <summary>
    /// Model element for one source class, reached through the SciClass that the base EcoElement
    /// wraps; attributes, association ends and operations live in ordered lists whose order decides
    /// the member indexes in the generated code.
    /// </summary>
    public class EcoClass : EcoElement
    {
        /// <summary>
        /// Cached SCI class whose name equals ListName in the same namespace; null until found,
        /// searched again whenever it is null or deleted, and cleared when InsertListType writes a
        /// new list interface under a changed name.
        /// </summary>
        SciClass csc = null;
        /// <summary>
        /// Comma-joined values of the class's constraint tags, for example tags with values "a" and
        /// "b" give "a,b".
        /// </summary>
        string  _constraints;

        /// <summary>
        /// Association end count saved by StoreOldAssocEndCount; Update uses it as the baseline in
        /// place of the live count when clearAssocEnd is false.
        /// </summary>
        int _oldAssocEndCount;

        /// <summary>
        /// Set by CheckAutoCodeRegion when it removes an auto constructor; MaintainAutoCode then
        /// writes the service-provider constructor again, as it does for a class with no methods.
        /// </summary>
        bool _destructorRemoved = false;

        /// <summary>
        /// Ends in the order that gives their member slots in GetFirstMemberCount; emptied by
        /// Refresh (when asked) and by StoreOldAssocEndCount.
        /// </summary>
        ArrayList _assocEnds;

        /// <summary>
        /// Holds the generalization to the superclass despite its name; filled lazily by the
        /// Generalization getter or set directly by SetGeneralization and the SuperClass setter.
        /// </summary>
        EcoGeneralization _superClass;

        /// <summary>
        /// Becomes true only once a generalization was found, so for a root class the
        /// Generalization getter scans the inheritances again on each call.
        /// </summary>
        bool _genEvaluated = false;

        /// <summary>
        /// Rebuilt on every Refresh; the index of an attribute here becomes its member slot.
        /// </summary>
        ArrayList _attributes;

        /// <summary>
        /// Rebuilt on every Refresh, as for attributes; operations take no member slots.
        /// </summary>
        ArrayList _operations;

        /// <summary>
        /// The association for which this class is the link class, or null; its presence adds two
        /// member slots and two pairs of generated properties.
        /// </summary>
        EcoAssociation _association;

        /// <summary>
        /// Package that owns the class; Model and SourceParent both go through it.
        /// </summary>
        EcoPackage _owner;

        /// <summary>
        /// Filled from outside this file; Delete detaches each entry by deleting that subclass's
        /// generalization.
        /// </summary>
        internal ArrayList _subClasses = new ArrayList();

        /// <summary>
        /// Reads stereotype and constraint tags from the class's CodeDOM declaration and caches the
        /// list interface's SCI class if it already exists; the feature lists stay empty until
        /// Refresh runs.
        /// </summary>
        public EcoClass(Elrevia.SCI.SciElement el, EcoPackage package)
            : base(el)
        {
            _attributes = new ArrayList();
            _operations = new ArrayList();
            _assocEnds = new ArrayList();

            _owner = package;
            // The declaration is parsed from the current source; tagged values and constraints
            // below come from its custom attributes.
            CodeTypeDeclaration def = DomHelper.Decl(this);

            // Copies the declaration's tag attributes into the base element's tagged values before
            // the stereotype is read from them.
            SciHelper.UpdateTaggedValues(def.CustomAttributes,base.TaggedValues);

            // A class without a stereotype tag gets the empty string.
            InternalSetStereotype(SciHelper.GetCustomAttributeValue("stereotype", def.CustomAttributes, ""));

            StringBuilder tmp = new StringBuilder();

            foreach (CodeAttributeDeclaration tag in def.CustomAttributes)
            {
                if (SciHelper.IsUmlMetaAttribute(tag))
                {
                    if (SciHelper.GetTagName(tag) == "constraint")
                    {
                        // Only a constraint whose second argument is a literal is kept; the first
                        // argument holds the tag name, as the Constraints setter writes it.
                        if (tag.Arguments[1].Value is CodePrimitiveExpression)
                        {
                            // The comma goes only between values, so a single constraint has no
                            // separator.
                            if( tmp.Length != 0 )
                                tmp.Append(",");

                            tmp.Append(((CodePrimitiveExpression)tag.Arguments[1].Value).Value.ToString());
                        }
                    }
                }
            }
            this._constraints = tmp.ToString();

            // Finds the interface already written for this class, so InsertListType and Delete can
            // reuse it; if none exists csc stays null.
            foreach (SciClass cl in this.GetSciClass().ContainingNamespace.Classes)
            {
                if (cl.Name == this.ListName)
                {
                    csc = cl;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the cached text; writing it rewrites the constraint tags in the source.
        /// </summary>
        public string Constraints
        {
            get 
            {
                // Never returns null, so callers can split or compare without a check.
                if (this._constraints == null)
                    return "";

                return this._constraints; 
            }
            // Removes every constraint tag from the declaration, then writes one
            // UmlMetaAttribute("constraint", value) per comma piece, trimmed, and saves; "a, b"
            // gives two tags with "a" and "b". An empty value still splits into one empty piece
            // and writes one tag.
            set 
            {
                this._constraints = value;

                DomHelper dh = new DomHelper(GetSciElement(), Model.Project);
                CodeAttributeDeclarationCollection atts = dh.Decl().CustomAttributes;

                // Runs from the end so removing a tag does not shift the entries still to be
                // checked.
                for (int i = atts.Count - 1; i >= 0; i--)
                {
                    CodeAttributeDeclaration tag = atts[i];

                    if (SciHelper.IsUmlMetaAttribute(tag))
                    {
                        if (SciHelper.GetTagName(tag) == "constraint")
                        {
                            atts.Remove(tag);
                        }
                    }
                }

                foreach (string constraint in this._constraints.Split(','))
                {
                    CodeAttributeDeclaration cad = new CodeAttributeDeclaration("UmlMetaAttribute");
                    atts.Add(cad);
                    cad.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("constraint")));
                    cad.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(constraint.Trim())));
                }
                // Writes the changed declaration back to the source; without it the new tags exist
                // only in this CodeDOM copy.
                dh.Save();
            }
        }

        protected override string UmlElementType { get { return "Class"; } }

        /// <summary>
        /// Resolved through the owning package each time, so a class moved by SetPackage follows
        /// its new package's model.
        /// </summary>
        public override EcoModel Model
        {
            get
            {
                return Owner.Model;
            }
        }

        /// <summary>
        /// Records the current end count and starts an empty list; used before Update(changes,
        /// false), which then compares the ends added back by AddEnd or AddAssocEnd with this saved
        /// count.
        /// </summary>
        internal void StoreOldAssocEndCount()
        {
            _oldAssocEndCount = _assocEnds.Count;
            _assocEnds = new ArrayList();
        }

        /// <summary>
        /// Refreshes attributes etc. from source code
        /// </summary>
        /// <param name="e">Need not be empty. uninitialized objects will be added</param>
        internal void Refresh(IList e)
        {
            Refresh(e, true);
        }

        /// <summary>
        /// Rebuilds the attribute and operation lists, and the end list when clearAssocEnd is true,
        /// by pairing each SCI member of the class with a CodeDOM member of its declaration. A
        /// member of kind METHOD is matched only against the declaration's constructor, keyed
        /// ".ctor", and only when the parameter types agree one to one; every other member is
        /// matched by name. New Eco objects are appended to e when it is not null.
        /// </summary>
        internal void Refresh(IList e, bool clearAssocEnd)
        {
            DomHelper helper = new DomHelper(this.GetSciClass(), this.Model.Project);

            // Maps member name to CodeDOM member; only structural features are kept, and the first
            // member of a name wins, so later overloads are not seen.
            Hashtable structures = new Hashtable();

            _attributes = new ArrayList();
            _operations = new ArrayList();
            if (clearAssocEnd)
            {
                _assocEnds = new ArrayList();
            }
            foreach (CodeTypeMember m in helper.Decl().Members)
            {
                if (!structures.ContainsKey(m.Name) && SciHelper.IsStructuralFeature(m))
                {
                    structures.Add(m.Name, m);
                }
            }

            foreach (SciObject obj in this.GetSciClass().Members)
            {
                if (obj is SciMember)
                {
                    SciMember m = (SciMember)obj;
                    CodeTypeMember structure = null;

                    if (m.Kind == SciElementKind.METHOD)
                    {

                        SciMethod sciMethod = (SciMethod)m;
                        // CodeDOM names every constructor ".ctor", so this is the first
                        // constructor of the declaration, if any.
                        CodeConstructor cMethod = (CodeConstructor)structures[".ctor"];

                        if (cMethod != null)
                        {
                            bool sigok = true;

                            // Walked in step with the SCI parameters so the two lists are compared
                            // position by position.
                            IEnumerator cMethodParamEnum = cMethod.Parameters.GetEnumerator();


                            // compare each parameter of the SciMethod with the 
                            // respective cMethod parameter.  If ok cMethodParamEnum
                            // iterator will be valid & pointing to the next cMethod parameter
                            foreach (SciParameter param in sciMethod.ParameterList.Parameters)
                            {
                                sigok = cMethodParamEnum.MoveNext();

                                if (sigok)
                                {
                                    CodeParameterDeclarationExpression cExpr = (CodeParameterDeclarationExpression)(cMethodParamEnum.Current);
                                    
                                    // Parameter types match when the texts agree through
                                    // UnqualifiedName or map to the same type through
                                    // SciUtils.GetClsTypeCaseInsensitive.
                                    sigok = UnqualifiedName(cExpr.Type.BaseType) == UnqualifiedName(param.Type.GetText()) ||
                                        SciUtils.GetClsTypeCaseInsensitive(cExpr.Type.BaseType) == SciUtils.GetClsTypeCaseInsensitive(param.Type.GetText());
                                }
                                if (!sigok)
                                    break;

                            }
                            // Any constructor parameter left over means a different signature; an
                            // SCI (int) against a constructor (int, string) passes the loop, but
                            // MoveNext here returns true, so sigok becomes false.
                            if (sigok)
                                sigok = !cMethodParamEnum.MoveNext();

                            if (sigok)
                                structure = cMethod;
                        }
                    }
                    else
                    {
                        structure = (CodeTypeMember)structures[m.Name];
                    }
                    // Members that SciHelper.IsAutoCode reports as generated are not turned into
                    // model features.
                    if (structure != null && !SciHelper.IsAutoCode(structure))
                    {
                        if (SciHelper.IsAttribute(structure))
                        {
                            // Reuses the Eco object already bound to this SCI member so identity
                            // survives a refresh; only a new one is reported through e.
                            EcoAttribute attr = obj.UserData["ECO"] as EcoAttribute;
                            if (attr == null)
                            {
                                attr = new EcoAttribute(m,
                                    (CodeMemberProperty)structure, this);
                                if (e != null)
                                    e.Add(attr);
                            }

                            _attributes.Add(attr);
                        }
                        else if (SciHelper.IsAssocEnd(structure))
                        {
                            EcoAssociationEnd assoc = obj.UserData["ECO"] as EcoAssociationEnd;
                            if (assoc == null)
                            {
                                // A new end finds its association by the other end's name; when
                                // one exists, every end of the class at the other side is pointed
                                // at it as well.
                                string otherendname = SciHelper.GetOtherEndName(structure);
                                int visibility = SciHelper.GetVisibility(structure);
                                EcoAssociation otherend = this.Model.GetAssociationForName(otherendname);
                                assoc = new EcoAssociationEnd(m, structure, otherend, this, visibility);
                                if (otherend != null)
                                {
                                    EcoClass otherClass = assoc.OtherEndClass;
                                    if (otherClass != null)
                                        otherClass.ResetAssociation(otherend);
                                }

                                if (e != null)
                                    e.Add(assoc);
                            }
                            else
                            {
                                // An existing end is only linked again to the association found by
                                // name, which may have changed since it was built.
                                string otherendname = SciHelper.GetOtherEndName(structure);
                                SciHelper.GetVisibility(structure);
                                EcoAssociation otherend = this.Model.GetAssociationForName(otherendname);
                                assoc.SetOtherAssociationEnd(otherend);
                            }


                            // AddEnd skips an end already listed, which matters when clearAssocEnd
                            // is false and the list was kept.
                            AddEnd(assoc);
                        }
                        else if (structure is CodeMemberMethod)
                        {
                            // Matched CodeDOM methods that are neither attributes nor association
                            // ends become operations.
                            EcoOperation method = obj.UserData["ECO"] as EcoOperation;
                            if (method == null)
                            {
                                method = new EcoOperation(m, (CodeMemberMethod)structure, this);
                                if (e != null)
                                    e.Add(method);
                            }

                            _operations.Add(method);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points every end of this class at the given association; Refresh calls it on the class
        /// at the far side of a newly built end.
        /// </summary>
        void ResetAssociation(EcoAssociation assoc)
        {
            foreach (EcoAssociationEnd ae in _assocEnds)
            {
                ae.SetOtherAssociationEnd(assoc);
            }
        }

        /// <summary>
        /// Always clears and rebuilds the association end list.
        /// </summary>
        public override bool Update(IList changes)
        {
            return this.Update(changes, true);
        }
        /// <summary>
        /// Returns whether the class or its feature lists changed, adding this class to changes
        /// when only the lists did. Inside a transaction it only queues the class with the model
        /// and returns false; a deleted class also returns false. After the refresh, each feature
        /// that was not just created is updated in turn.
        /// </summary>
        public bool Update(IList changes, bool clearAssocEnd)
        {

            if (Model.InTransaction)
            {
                this.Model.ToBeUpdated(this);
                return false;
            }

            if (Deleted)
                return false;

            int oldAttrCount = _attributes.Count;
            // Any non-navigable end present before the refresh makes the class count as changed
            // below.
            int oldAssocEnds = GetNonNavigableAssociationEndCount();
            int oldVisibleAssocEndCount;
            // With clearAssocEnd false the end list was already emptied by StoreOldAssocEndCount,
            // so the saved count is the baseline.
            if (clearAssocEnd)
                oldVisibleAssocEndCount = _assocEnds.Count;
            else
                oldVisibleAssocEndCount = _oldAssocEndCount;
            int oldOperations = _operations.Count;


            // Updates the element's own data first; the feature lists are compared separately
            // below.
            bool changed = base.Update(changes);


            IList newAttrs = new ArrayList();

            // Rebuilds all three lists; newAttrs receives only objects created in this pass,
            // whatever their kind.
            this.Refresh(newAttrs, clearAssocEnd);

            if (!changed)
            {
                // For example 2 attributes before and 3 after, or any new object, marks the class
                // changed and adds it to changes once.
                if (newAttrs.Count > 0 || oldAttrCount != _attributes.Count || oldVisibleAssocEndCount != _assocEnds.Count ||
                    oldOperations != this._operations.Count || oldAssocEnds > 0)
                {
                    if (changes != null) changes.Add(this);
                    changed = true;
                }
            }

            // Objects created by this refresh were just built from the source, so only the reused
            // ones are updated.
            foreach (EcoAttribute attr in _attributes)
            {
                if (newAttrs.IndexOf(attr) < 0)
                    attr.Update(changes);
            }

            foreach (EcoAssociationEnd assoc in _assocEnds)
            {
                if (newAttrs.IndexOf(assoc) < 0)
                    assoc.Update(changes);
            }


            foreach (EcoOperation op in _operations)
            {
                if (newAttrs.IndexOf(op) < 0)
                    op.Update(changes);
            }


            return changed;
        }

        /// <summary>
        /// Unlike AddEnd, appends without checking for an entry already in the list.
        /// </summary>
        internal void AddAssocEnd(EcoAssociationEnd assocEnd)
        {
            _assocEnds.Add(assocEnd);
        }


        /// <summary>The subclasses, kept by the generalizations pointing at this class.</summary>
        internal ArrayList mFSubClasses
        {
            get { return _subClasses; }
        }

        /// <summary>Registers an end of this class once.</summary>
        internal void AddEnd(EcoAssociationEnd assocEnd)
        {
            // Keeps each end once, whether it comes from Refresh or from another class.
            if (!_assocEnds.Contains(assocEnd))
                _assocEnds.Add(assocEnd);
        }

        /// <summary>
        /// Registers an end found under another class; the class's generated code then covers
        /// it.
        /// </summary>
        internal void AddAssociationEnd(EcoAssociationEnd assocEnd)
        {
            AddEnd(assocEnd);
            // Writes the generated code again so the new end gets its slot and properties.
            this.MaintainAutoCode();
        }

        /// <summary>
        /// Drops ends that were deleted or lost their association, before the package reloads
        /// its associations.
        /// </summary>
        internal void ValidateEnds()
        {
            // Runs from the end so RemoveAt does not skip the entry that moves into the freed
            // index.
            for (int i = _assocEnds.Count - 1; i >= 0; i--)
            {
                EcoAssociationEnd end = (EcoAssociationEnd)_assocEnds[i];
                if (end.Deleted || end.Association == null || end.Association.Deleted)
                    _assocEnds.RemoveAt(i);
            }
        }

        /// <summary>Makes this class the link class of the association, without writing code.</summary>
        internal void AddAssoc(EcoAssociation assoc)
        {
            // Sets the link association only; compare AssociationCreated, which also writes the
            // generated code again.
            AddAssociation(assoc);
        }

        /// <summary>
        /// Makes this class the link class of the association (null: no longer a link class) and
        /// writes its generated code again.
        /// </summary>
        internal void AssociationCreated(EcoAssociation assoc)
        {
            SetAssociation(assoc);
        }

        /// <summary>
        /// A property marked UmlElement(moniker) with the given name, type and access; its
        /// accessors are written later by the model element it backs.
        /// </summary>
        internal CodeMemberProperty CreateNewPropertyCodeDom(string name, string type, MemberAttributes attrs, string moniker)
        {
            // The property gets no accessor statements here; a moniker argument is added only when
            // the moniker is neither null nor empty.
            CodeMemberProperty newMember = new CodeMemberProperty();
            newMember.Name = name;
            CodeAttributeDeclaration ad = new CodeAttributeDeclaration("UmlElement");
            if (moniker != null && moniker != "")
                ad.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(moniker)));
            newMember.CustomAttributes.Add(ad);
            newMember.Type = new CodeTypeReference(type);
            newMember.Attributes = attrs;
            return newMember;
        }

        /// <summary>
        /// Same result as CreateNewPropertyCodeDom.
        /// </summary>
        internal CodeMemberProperty BuildPropertyCodeDom(string name, string type, MemberAttributes attrs, string moniker)
        {
            return CreateNewPropertyCodeDom(name, type, attrs, moniker);
        }

        /// <summary>
        /// Adds the property to this class's source and returns the SCI member the host made of
        /// it.
        /// </summary>
        internal Elrevia.SCI.SciCompoundMember CreateProperty(CodeMemberProperty property)
        {
            // Appends the property to the declaration and saves before looking it up, since the
            // SCI member exists only after the host reparses the saved source; GetCompoundMember
            // throws if none of that name appears.
            DomHelper helper = new DomHelper(this.GetSciClass(), Model.Project);
            helper.Decl().Members.Add(property);
            helper.Save();
            return GetCompoundMemberForCodeMember(property);
        }

        internal Elrevia.SCI.SciCompoundMember AddProperty(CodeMemberProperty property)
        {
            return CreateProperty(property);
        }

        /// <summary>
        /// The SCI member of the property of that name, which is written first when the class has
        /// none yet.
        /// </summary>
        internal Elrevia.SCI.SciCompoundMember CreateProperty(string name)
        {
            // Returns the first compound member with that name; otherwise writes a public final
            // System.Object property tagged "AssociationEnd" and returns its SCI member.
            foreach (Elrevia.SCI.SciObject obj in GetSciClass().Members)
            {
                if (obj is Elrevia.SCI.SciCompoundMember && obj.Name == name)
                    return (Elrevia.SCI.SciCompoundMember)obj;
            }
            return CreateProperty(CreateNewPropertyCodeDom(name, "System.Object", MemberAttributes.Public | MemberAttributes.Final, "AssociationEnd"));
        }

        /// <summary>
        /// A member name that cannot clash with user code: the kind followed by a new GUID.
        /// </summary>
        internal static string GetGUIDNameFor(string kind)
        {
            // The "N" format writes the GUID as 32 hex digits with no hyphens, so "Attribute"
            // yields "Attribute_" followed by those digits.
            return kind + "_" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Called for each subclass by NameChanged; the body does nothing.
        /// </summary>
        internal void SuperclassNameChanged(string oldname)
        {
        }

        /// <summary>
        /// Rewrites the code that depends on this class's name inside one transaction, so the
        /// MaintainAutoCode calls below are only queued with the model and run when EndTransaction
        /// is reached in the finally block. Affected are this class, the classes at the far ends of
        /// its associations, link classes of those associations, each subclass (whose FirstMember
        /// constant refers to this class's MemberCount constant) and, for a link class, the two end
        /// classes.
        /// </summary>
        internal override void NameChanged(string oldname)
        {
            Model.StartTransaction();
            try
            {
                // The link association is renamed after its link class.
                if (_association != null)
                    _association.SetName(Name);
                this.MaintainAutoCode();
                _owner.ClassRenamed(this, oldname);
                foreach (EcoAssociationEnd assocEnd in AssociationEnds)
                {
                    if (assocEnd.OtherEndClass != null)
                        assocEnd.OtherEndClass.MaintainAutoCode();
                    // The far end's multiplicity is reset after the rename, while the transaction
                    // is still open.
                    assocEnd.OtherAssociationEnd.ResetMultiplicity();
                    if (assocEnd.Association.LinkClass != null)
                        assocEnd.Association.LinkClass.MaintainAutoCode();

                }
                foreach (EcoClass subClass in SubClasses)
                {
                    subClass.SuperclassNameChanged(oldname);
                    subClass.MaintainAutoCode();
                }
                if (_association != null)
                {
                    _association.ClientEnd.Class.MaintainAutoCode();
                    _association.SupplierEnd.Class.MaintainAutoCode();
                }
            }
            finally
            {
                Model.EndTransaction();
            }
        }

        /// <summary>
        /// Removes the earlier generated members and returns the index where the new ones go. At
        /// the first generated member, a constructor that SciHelper.IsAutoConstructor reports, or a
        /// const field, it inserts two marker properties. For members [A, B(generated), C] this
        /// gives [A, end, start, B, C] and index 2; after B is removed the result is [A, end,
        /// start, C], so new members go before the start marker and stay where the old block began.
        /// With no generated member it returns 0.
        /// </summary>
        int CheckAutoCodeRegion(CodeTypeDeclaration decl)
        {
            CodeMemberProperty startMarker = new CodeMemberProperty();
            startMarker.Name = "___start_marker___";
            CodeMemberProperty endMarker = new CodeMemberProperty();
            endMarker.Name = "___end_marker___";
            int firstUserCode = -1;
            for (int i = 0; i < decl.Members.Count; i++)
            {
                if (SciHelper.IsAutoCode(decl.Members[i]) ||
                    (decl.Members[i] is CodeConstructor && SciHelper.IsAutoConstructor(decl.Members[i])) ||
                    (decl.Members[i].Attributes & MemberAttributes.Const) > 0 && decl.Members[i] is CodeMemberField)
                {
                    if (firstUserCode == -1)
                    {
                        // The start marker is inserted first and the end marker at the same index,
                        // so the end marker comes first in the list.
                        decl.Members.Insert(i, startMarker);
                        decl.Members.Insert(i, endMarker);
                        firstUserCode = i + 1;
                        break;
                    }
                }
            }
            if (firstUserCode == -1)
                firstUserCode = 0;
            // Runs from the end so RemoveAt does not shift members still to be checked; the
            // markers are not matched, so they survive.
            for (int i = decl.Members.Count-1; i >= 0; i--)
            {
                CodeTypeMember member = decl.Members[i];
                if (SciHelper.IsAutoCode(member) ||
                    (decl.Members[i].Attributes & MemberAttributes.Const) > 0 && decl.Members[i]is CodeMemberField)
                {
                    decl.Members.RemoveAt(i);
                } 
                else if ((decl.Members[i] is CodeConstructor && (SciHelper.IsAutoConstructor(decl.Members[i]))))
                {
                    // Records that an auto constructor was dropped, so MaintainAutoCode writes the
                    // service-provider constructor again.
                    _destructorRemoved = true;
                    decl.Members.RemoveAt(i);
                }
            }
            return firstUserCode;
        }

        /// <summary>
        /// Deletes both marker properties wherever they are; i is stepped back after each removal
        /// so the member that moved into place is checked too.
        /// </summary>
        private void RemoveStartEndMarker(CodeTypeDeclaration decl)
        {
            for (int i = 0; i < decl.Members.Count; i++)
            {
                if (decl.Members[i].Name == "___start_marker___" || decl.Members[i].Name == "___end_marker___")
                {
                    decl.Members.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Builds a method, or a constructor when isconstructor is set, in which case name is
        /// ignored because CodeDOM names constructors itself. Index -1 appends; any other value
        /// inserts at that position.
        /// </summary>
        static CodeMemberMethod AddNewMethod(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, bool autocodeAttribute, bool isconstructor)
        {
            CodeMemberMethod method;
            if (isconstructor)
                method = new CodeConstructor();
            else
            {
                method = new CodeMemberMethod();
                method.Name = name;
            }
            // Generated members are marked with EcoAutoGenerated through AssignAttributes; list
            // interface and adapter members pass false.
            if (autocodeAttribute)
                AssignAttributes(method);
            method.Attributes = attrs;
            if (index == -1)
                decl.Members.Add(method);
            else
                decl.Members.Insert(index, method);
            return method;
        }

        static CodeMemberMethod AddNewMethod(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, bool autocodeAttribute)
        {
            return AddNewMethod(decl, index, name, attrs, autocodeAttribute, false);
        }

        /// <summary>
        /// Same as the basic overload with a return type given by name.
        /// </summary>
        static CodeMemberMethod AddNewMethod(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, string returntype, bool autocodeAttribute)
        {
            CodeMemberMethod method = AddNewMethod(decl, index, name, attrs, autocodeAttribute);
            method.ReturnType = new CodeTypeReference(returntype);
            return method;
        }

        /// <summary>
        /// Same as the basic overload with a return type given as a Type.
        /// </summary>
        static CodeMemberMethod AddNewMethod(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, Type rett, bool autocodeAttribute)
        {
            CodeMemberMethod method = AddNewMethod(decl, index, name, attrs, autocodeAttribute);
            method.ReturnType = new CodeTypeReference(rett);
            return method;
        }

        /// <summary>
        /// Index -1 appends as in AddNewMethod; the type is set by the overloads below.
        /// </summary>
        static CodeMemberProperty AddNewProperty(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, bool autocodeAttribute)
        {
            CodeMemberProperty property = new CodeMemberProperty();
            if (autocodeAttribute)
                AssignAttributes(property);

            property.Name = name;
            property.Attributes = attrs;
            if (index == -1)
                decl.Members.Add(property);
            else
                decl.Members.Insert(index, property);
            return property;
        }

        static CodeMemberProperty AddNewProperty(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, Type propType, bool autocodeAttribute)
        {
            CodeMemberProperty property = AddNewProperty(decl, index, name, attrs, autocodeAttribute);
            property.Type = new CodeTypeReference(propType);
            return property;
        }

        static CodeMemberProperty AddNewProperty(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, string propType, bool autocodeAttribute)
        {
            CodeMemberProperty property = AddNewProperty(decl, index, name, attrs, autocodeAttribute);
            property.Type = new CodeTypeReference(propType);
            return property;
        }

        /// <summary>
        /// Always marks the field as generated and always inserts, so index must lie between 0 and
        /// the member count; there is no append case.
        /// </summary>
        CodeMemberField AddNewField(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs)
        {
            CodeMemberField field = new CodeMemberField();
            AssignAttributes(field);

            field.Name = name;
            field.Attributes = attrs;
            decl.Members.Insert(index, field);
            return field;
        }

        CodeMemberField AddNewField(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, Type type)
        {
            CodeMemberField field = this.AddNewField(decl, index, name, attrs);
            field.Type = new CodeTypeReference(type);

            return field;
        }

        CodeMemberField AddNewField(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, string type)
        {
            CodeMemberField field = this.AddNewField(decl, index, name, attrs);
            field.Type = new CodeTypeReference(type);

            return field;
        }

        /// <summary>
        /// Writes a constant: Const is added to attrs whatever the caller passes, and the
        /// EcoAutoGenerated mark is added only in C# projects.
        /// </summary>
        CodeMemberField AddNewField(CodeTypeDeclaration decl, int index, string name, MemberAttributes attrs, Type type, CodeExpression initExpr)
        {
            attrs |= MemberAttributes.Const;

            CodeMemberField field = new CodeMemberField();
            if (GetSciElement().Project.Language == "csharp")
                AssignAttributes(field);

                field.Name = name;
                field.Attributes = attrs;
                field.Type = new CodeTypeReference(type);

            decl.Members.Insert(index, field);

            // The value is set after insertion; for example the root class's FirstMember constant
            // gets the literal 0.
            field.InitExpression = initExpr;

            return field;
        }

        /// <summary>
        /// Numbers the members MaintainAutoCode writes and returns their count. Attributes take
        /// slots 0 to n-1; each navigable end takes the next slot, plus one more when it has a link
        /// role; non-navigable ends get -1; a link class adds two slots. With 2 attributes and ends
        /// [navigable with link role, non-navigable, navigable] the slots are 0, 1, then 2 and 3,
        /// -1, and 4, returning 5, or 7 for a link class, whose two ends use slots 5 and 6.
        /// </summary>
        int GetFirstMemberCount()
        {
            int firstMember=0;
            for (int i = 0; i < this.GetAttributeCount(); i++)
            {
                this.GetAttribute(i)._firstMemberIndex = i;
            }

            // With no attributes this starts at -1, so the first navigable end gets slot 0.
            firstMember = this.GetAttributeCount()-1;

            for (int i = 0; i < this.GetAssociationEndCount(); i++)
            {
                if (this.GetAssociationEnd(i).Navigable)
                {
                    firstMember++;
                    this.GetAssociationEnd(i)._firstMemberIndex = firstMember;
                    if (this.GetAssociationEnd(i).HasLinkRole)
                        firstMember++;
                }
                else
                    this.GetAssociationEnd(i)._firstMemberIndex = -1;
            }
            if (this.Association != null)
                firstMember += 2;

            return firstMember + 1;
        }

        /// <summary>
        /// Assigns the EcoAutoGenerated attribute. This has to be done for members that are generated by Together and should not be removed, when they
        /// are empty.
        /// </summary>
        /// <param name="member"></param>
        static void AssignAttributes(CodeTypeMember member)
        {
            // Marks a member as generated; the KeepInRegion user data goes with it on every member
            // built this way.
            member.CustomAttributes.Add(new CodeAttributeDeclaration("EcoAutoGenerated"));
            member.UserData["KeepInRegion"] = true;
        }

        private void AssignAutoMaintainedAttributes(CodeTypeMember member)
        {
            // Used for the service-provider constructor and the members written by AddMember, in
            // place of the generated mark.
            member.CustomAttributes.Add(new CodeAttributeDeclaration("EcoAutoMaintained"));
        }

        CodeTypeDeclaration CreateListInterface()
        {
            // The interface is named by ListName, for example "IOrderList" for class Order.
            CodeTypeDeclaration intDecl = new CodeTypeDeclaration(ListName);
            return FillListInterface(intDecl, this.Name, this.Model);
        }

        /// <summary>
        /// Turns the given declaration into an interface marked UmlCollection(typeof(Name)) with
        /// IList-style members typed to Name: Clear, RemoveAt, Count, Add, Contains, IndexOf,
        /// Insert and Remove. The indexer depends on the project language: a Delphi Item property
        /// with get and set, a C# snippet "this[int index] {get; set;}", and none for any other
        /// language.
        /// </summary>
        public static CodeTypeDeclaration FillListInterface(CodeTypeDeclaration listinterface, string Name, EcoModel Model)
        {
            CodeAttributeDeclarationCollection atts = listinterface.CustomAttributes;

            atts.Add(new CodeAttributeDeclaration("UmlCollection",
                new CodeAttributeArgument(new CodeTypeOfExpression(Name))));

            AssignAttributes(listinterface);

            listinterface.IsInterface = true;

            CodeParameterDeclarationExpression valueDecl = new CodeParameterDeclarationExpression(Name, "value");
            CodeParameterDeclarationExpression indexDecl =
                new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "index");

            // Attributes 0 leaves interface members with no modifiers.
            AddNewMethod(listinterface, -1, "Clear", 0, false);
            AddNewMethod(listinterface, -1, "RemoveAt", 0, false).Parameters.Add(indexDecl);
            AddNewProperty(listinterface, -1, "Count", 0, typeof(int), false).HasGet = true;
            AddNewMethod(listinterface, -1, "Add", 0, typeof(int), false).Parameters.Add(valueDecl);
            AddNewMethod(listinterface, -1, "Contains", 0, typeof(bool), false).Parameters.Add(valueDecl);
            AddNewMethod(listinterface, -1, "IndexOf", 0, typeof(int), false).Parameters.Add(valueDecl);
            CodeMemberMethod insert = AddNewMethod(listinterface, -1, "Insert", 0, false);
            insert.Parameters.Add(indexDecl);
            insert.Parameters.Add(valueDecl);
            AddNewMethod(listinterface, -1, "Remove", 0, false).Parameters.Add(valueDecl);

            switch (Model.SciProject.Language)
            {
                case "delphi":
                    CodeMemberProperty indexDef = AddNewProperty(listinterface, -1, "Item", 0, Name, false);
                    indexDef.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "index"));
                    indexDef.HasGet = true;
                    indexDef.HasSet = true;

                    break;
                case "csharp":
                    listinterface.Members.Add(new CodeSnippetTypeMember(Name + " this[int index] {get; set;}"));
                    break;
            }

            return listinterface;
        }

        /// <summary>
        /// Makes sure the namespace holds the list interface for the current class name. If no
        /// interface was found, a new one goes first in the namespace. If the cached one carries
        /// another name, as after a rename, every type of that old name is removed, a new interface
        /// is written, and csc is cleared so it is found again after saving. A cached interface
        /// with the right name is left untouched.
        /// </summary>
        void InsertListType(CodeNamespace ns)
        {
            if (csc == null || csc.IsDeleted)
            {
                foreach (SciClass cl in this.GetSciClass().ContainingNamespace.Classes)
                {
                    if (cl.Name == this.ListName)
                    {
                        csc = cl;
                        break;
                    }
                }
            }

            if (csc == null)
            {
                ns.Types.Insert(0, CreateListInterface());
            }
            else if (csc.Name != this.ListName)
            {
                // Runs from the end so removing a type does not skip the next one.
                for (int i = ns.Types.Count - 1; i >= 0; i--)
                {
                    CodeTypeDeclaration decl = ns.Types[i];
                    if (decl.Name == csc.Name)
                    {
                        ns.Types.Remove(decl);
                    }
                }
                ns.Types.Insert(0, CreateListInterface());
                csc = null;
            }
        }

        /// <summary>
        /// Builds the nested adapter class that presents an untyped IList as this class's list
        /// interface. A root class derives from ObjectListAdapter, a subclass from its superclass's
        /// adapter; the constructor passes source to the base, and Add, Contains, IndexOf, Insert
        /// and Remove forward to the Adaptee property.
        /// </summary>
        CodeTypeDeclaration CreateListAdapter()
        {
            CodeTypeDeclaration adapterDecl = new CodeTypeDeclaration(ListAdapterName);
            AssignAttributes(adapterDecl);
            if (this.IsRootClass)
            {
                adapterDecl.BaseTypes.Add(new CodeTypeReference("ObjectListAdapter"));
            }
            else
                adapterDecl.BaseTypes.Add(new CodeTypeReference(this.SuperClass.QualifiedListAdapterName));
            adapterDecl.BaseTypes.Add(new CodeTypeReference(this.ListName));


            adapterDecl.IsClass = true;
            adapterDecl.Attributes = MemberAttributes.Public;


            CodeParameterDeclarationExpression valueDecl = new CodeParameterDeclarationExpression(this.Name, "value");
            CodeParameterDeclarationExpression indexDecl =
                new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "index");

            // Every forwarding method below calls this same expression, this.Adaptee.
            CodePropertyReferenceExpression baseCollection = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Adaptee");
            CodeVariableReferenceExpression value = new CodeVariableReferenceExpression("value");

            CodeExpression[] valueArg = { value };

            CodeConstructor cons = new CodeConstructor();
            cons.Parameters.Add(new CodeParameterDeclarationExpression("IList", "source"));
            cons.Attributes = MemberAttributes.Public;
            cons.BaseConstructorArgs.Add(new CodeArgumentReferenceExpression("source"));
            adapterDecl.Members.Add(cons);

            MemberAttributes ma = MemberAttributes.Public | MemberAttributes.Final;
            CodeMemberMethod methodDef = AddNewMethod(adapterDecl, -1, "Add", ma, typeof(int), false);
            methodDef.Parameters.Add(valueDecl);
            methodDef.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(baseCollection, "Add", valueArg)));

            methodDef = AddNewMethod(adapterDecl, -1, "Contains", ma, typeof(bool), false);
            methodDef.Parameters.Add(valueDecl);
            methodDef.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(baseCollection, "Contains", valueArg)));

            methodDef = AddNewMethod(adapterDecl, -1, "IndexOf", ma, typeof(int), false);
            methodDef.Parameters.Add(valueDecl);
            methodDef.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(baseCollection, "IndexOf", valueArg)));


            CodeMemberMethod memberDef = AddNewMethod(adapterDecl, -1, "Insert", ma, false);
            memberDef.Parameters.Add(indexDecl);
            memberDef.Parameters.Add(valueDecl);
            memberDef.Statements.Add(new CodeMethodInvokeExpression(baseCollection,
                "Insert", new CodeVariableReferenceExpression("index"), value));


            memberDef = AddNewMethod(adapterDecl, -1, "Remove", ma, false);
            memberDef.Parameters.Add(valueDecl);
            memberDef.Statements.Add(new CodeMethodInvokeExpression(baseCollection, "Remove", valueArg));


            // A subclass adapter inherits an indexer from the superclass adapter, so its own is
            // declared with "new" in C#.
            string newMemberDef = "";
            if (!IsRootClass)
                newMemberDef = "new ";

            switch (Model.SciProject.Language)
            {
                case "csharp":
                    // The C# indexer casts the element from Adaptee to this class on get and
                    // stores the value unchanged on set.
                    adapterDecl.Members.Add(new CodeSnippetTypeMember(newMemberDef + "public " + Name + " this[int index] {get {return (" + Name + ")Adaptee[index];} set {Adaptee[index] = value;}}"));

                    break;
                case "delphi":
                    // Delphi gets get_Item and set_Item methods in place of an indexer.
                    memberDef = AddNewMethod(adapterDecl, -1, "get_Item", ma, Name, false);
                    memberDef.Parameters.Add(indexDecl);
                    memberDef.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression(this.Name + "(Adaptee[index])")));

                    CodeMemberMethod setMethod = AddNewMethod(adapterDecl, -1, "set_Item", ma, false);
                    setMethod.Parameters.Add(indexDecl);
                    setMethod.Parameters.Add(valueDecl);
                    setMethod.Statements.Add(new CodeSnippetStatement("Adaptee[index] := value;"));
                    break;
            }

            return adapterDecl;
        }

        /// <summary>
        /// Builds a public class NameEnumerator holding an adapter and a currentIndex starting at
        /// -1; Current returns adapter[currentIndex], and MoveNext steps currentIndex while it is
        /// below a local count and throws InvalidOperationException otherwise.
        /// </summary>
        private CodeTypeDeclaration CreateListAdapterEnumerator()
        {
            CodeTypeDeclaration enumDecl = new CodeTypeDeclaration(this.Name + "Enumerator");
            enumDecl.IsClass = true;
            enumDecl.Attributes = MemberAttributes.Public;

            enumDecl.Members.Add(new CodeMemberField(this.QualifiedListAdapterName, "adapter"));
            CodeMemberField indexDecl = new CodeMemberField("System.Int32", "currentIndex");
            indexDecl.InitExpression = new CodePrimitiveExpression(-1);
            enumDecl.Members.Add(indexDecl);



            CodeConstructor cons = new CodeConstructor();
            cons.Parameters.Add(new CodeParameterDeclarationExpression(this.QualifiedListAdapterName, "adapter"));
            cons.Attributes = MemberAttributes.Public;
            cons.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "adapter"),
                new CodeArgumentReferenceExpression("adapter")));
            enumDecl.Members.Add(cons);


            CodeMemberProperty property = AddNewProperty(enumDecl, -1, "Current", MemberAttributes.Public, this.Name, false);
            property.GetStatements.Add(new CodeMethodReturnStatement(new CodeIndexerExpression(new CodeFieldReferenceExpression(
                new CodeThisReferenceExpression(), "adapter"), new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "currentIndex"))));

            CodeMemberMethod method = AddNewMethod(enumDecl, -1, "MoveNext", MemberAttributes.Public, "System.Boolean", false);
            method.Statements.Add(new CodeVariableDeclarationStatement("System.Int32", "count", new CodePrimitiveExpression(-1)));

            method.Statements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "currentIndex"), CodeBinaryOperatorType.LessThan, new CodeVariableReferenceExpression("count")),
                new CodeStatement[] {new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "currentIndex"), new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "currentIndex"), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))),
                new CodeMethodReturnStatement(new CodeBinaryOperatorExpression(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "currentIndex"), CodeBinaryOperatorType.LessThan, new CodeVariableReferenceExpression("count"))) },
                new CodeStatement[] {new CodeThrowExceptionStatement(new CodeObjectCreateExpression("InvalidOperationException"))}));



            return enumDecl;
        }

        /// <summary>
        /// Writes a protected final Initialize(IEcoServiceProvider) that, when _content is null,
        /// gets the IInternalObjectContentFactory service and sets _content to
        /// factory.CreateContent(this); it is marked generated.
        /// </summary>
        private void AddInitializeMethod(int index, CodeTypeDeclaration decl)
        {
            CodeMemberMethod method = AddNewMethod(decl, index, "Initialize", MemberAttributes.Family | MemberAttributes.Final, true);
            method.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));


            CodeBinaryOperatorExpression conditionDef = new CodeBinaryOperatorExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                CodeBinaryOperatorType.IdentityEquality, new CodePrimitiveExpression(null));


            CodeMethodInvokeExpression getService = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("serviceProvider"),
                "GetEcoService", new CodeTypeOfExpression("IInternalObjectContentFactory"));

            CodeStatement ifStatement = new CodeVariableDeclarationStatement("IInternalObjectContentFactory", "factory",
                new CodeCastExpression(new CodeTypeReference("IInternalObjectContentFactory"), getService));

            CodeAssignStatement assignStatement = new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("factory"), "CreateContent", new CodeThisReferenceExpression()));

            CodeConditionStatement createContentStatement = new CodeConditionStatement(conditionDef, ifStatement, assignStatement);

            method.Statements.Add(createContentStatement);
        }

        /// <summary>
        /// Writes the matching Deinitialize: when _content is set it gets the same factory, calls
        /// CreateContentFailed(_content, this) and then sets _content to null.
        /// </summary>
        private void AddDeinitializeMethod(int index, CodeTypeDeclaration decl)
        {
            CodeMemberMethod method = AddNewMethod(decl, index, "Deinitialize", MemberAttributes.Family | MemberAttributes.Final, true);
            method.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));


            CodeBinaryOperatorExpression conditionDef = new CodeBinaryOperatorExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null));


            CodeMethodInvokeExpression getService = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("serviceProvider"),
                "GetEcoService", new CodeTypeOfExpression("IInternalObjectContentFactory"));

            CodeStatement ifStatement = new CodeVariableDeclarationStatement("IInternalObjectContentFactory", "factory",
                new CodeCastExpression(new CodeTypeReference("IInternalObjectContentFactory"), getService));


            CodeStatement updateStatement = new CodeExpressionStatement(new CodeMethodInvokeExpression(
                new CodeVariableReferenceExpression("factory"), "CreateContentFailed", new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                new CodeThisReferenceExpression()));


            CodeAssignStatement assignStatement = new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                new CodePrimitiveExpression(null));

            CodeConditionStatement createContentStatement = new CodeConditionStatement(conditionDef, ifStatement, updateStatement, assignStatement);

            method.Statements.Add(createContentStatement);
        }

        /// <summary>
        /// Builds "FirstMember + index"; for class Order and index 3, isLocal gives
        /// Order.OrderFirstMember + 3, used in attribute arguments and constants, and otherwise
        /// OrderFirstMember + 3 without the class name, used in method bodies.
        /// </summary>
        private CodeBinaryOperatorExpression GetIndexConstDef(int index, bool isLocal)
        {
            CodeExpression refExpr;
            if (isLocal)
            {
                refExpr = new CodeFieldReferenceExpression(
                    new CodeTypeReferenceExpression(Name), this.FirstMemberConstName);
            }
            else
            {
                refExpr = new CodeTypeReferenceExpression(this.FirstMemberConstName);
            }
            return new CodeBinaryOperatorExpression(refExpr, CodeBinaryOperatorType.Add,
                new CodePrimitiveExpression(index));
        }

        /// <summary>
        /// Builds this._content.get_MemberByIndex(FirstMember + index) or, for "set",
        /// set_MemberByIndex with the property's value cast to object as the second argument.
        /// </summary>
        private CodeMethodInvokeExpression GetMemberByIndex(string accessor, int index)
        {
            CodeMethodInvokeExpression memberCall = new CodeMethodInvokeExpression(
                new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                accessor + "_MemberByIndex", GetIndexConstDef(index, false));

            if (accessor == "set")
                memberCall.Parameters.Add(new CodeCastExpression(typeof(object), new CodePropertySetValueReferenceExpression()));

            return memberCall;
        }

        /// <summary>
        /// Only acts when a user-written property has the feature's name: its first UmlElement
        /// attribute is replaced by one placed first, carrying Index = Name.FirstMember + slot and,
        /// for an association end, the "AssociationEnd" argument. Features without such a property
        /// are skipped.
        /// </summary>
        private void AddAccessorMethods(Hashtable existingMembers, EcoStructuralFeature feature)
        {
            CodeMemberProperty accessor = (CodeMemberProperty)existingMembers[feature.Name];
            if (accessor != null)
            {
                foreach (CodeAttributeDeclaration decl in accessor.CustomAttributes)
                {
                    if (decl.Name == "UmlElement")
                    {
                        accessor.CustomAttributes.Remove(decl);
                        // Stops after the first removal; the loop must not go on over a collection
                        // that was just changed.
                        break;
                    }
                }

                CodeAttributeDeclaration attr = new CodeAttributeDeclaration("UmlElement");
                if (feature is EcoAssociationEnd)
                    attr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("AssociationEnd")));
                attr.Arguments.Add(new CodeAttributeArgument("Index", GetIndexConstDef(feature._firstMemberIndex, true)));

                accessor.CustomAttributes.Insert(0, attr);
            }

        }

        /// <summary>
        /// Updates the UmlElement tags on the user-written properties of the given declaration,
        /// using the slots set by GetFirstMemberCount.
        /// </summary>
        internal void MaintainAutoCode(CodeTypeDeclaration codedecl)
        {
            Hashtable existingMembers = new Hashtable();
            foreach (CodeTypeMember member in codedecl.Members)
            {
                // Members reported as generated or having an empty name are left out; for a
                // repeated name the first member wins.
                if (!SciHelper.IsAutoCode(member) && member.Name != "" &&
                    !existingMembers.ContainsKey(member.Name))
                {
                    existingMembers.Add(member.Name, member);
                }
            }

            for(int i = 0; i < this.GetAttributeCount(); i++)
                this.AddAccessorMethods(existingMembers, this.GetAttribute(i));

            // Non-navigable ends have slot -1 and no property, so they are skipped.
            for(int i = 0; i < this.GetAssociationEndCount(); i++)
            {
                if(this.GetAssociationEnd(i).Navigable)
                    this.AddAccessorMethods(existingMembers, this.GetAssociationEnd(i));
            }
        }

        /// <summary>
        /// Regenerates the whole generated block of the class and saves it. Inside a transaction it
        /// only queues the class with the model. Members go in at userCodeIdx, which is advanced
        /// after each insert so they keep their written order.
        /// </summary>
        internal override void MaintainAutoCode()
        {

            if (Model.InTransaction)
            {
                Model.MaintainAutoCode(this);
                return;
            }

            DomHelper helper = new DomHelper(this.GetSciClass(), Model.Project);
            CodeTypeDeclaration decl = helper.Decl();
            // Without a declaration there is nothing to rewrite.
            if (decl == null)
                return;

            // Base types are rewritten each time: a root class gets System.Object and ILoopBack, a
            // subclass only its superclass's name, which follows superclass renames.
            decl.BaseTypes.Clear();
            if (this.IsRootClass)
            {
                decl.BaseTypes.Add(new CodeTypeReference(typeof(System.Object)));
                decl.BaseTypes.Add(new CodeTypeReference("ILoopBack"));
            }
            else
                decl.BaseTypes.Add(new CodeTypeReference(SuperClass.Name));

            // update attributes of class; they will be automatically rewritten.
            // do not touch "normal" code
            _destructorRemoved = false;
            // The flag is cleared first so it reflects only this run's removals.
            int userCodeIdx = CheckAutoCodeRegion(decl);

            // Must run before any member is written, since the backing properties and switches
            // read the slots it assigns.
            int assocEndIndex = GetFirstMemberCount();

            // Subclasses override the index methods; a root class writes them Final when sealed
            // and otherwise with no extra modifier, so they stay overridable.
            MemberAttributes rootAltOverride = MemberAttributes.Override;

            if (IsRootClass)
            {
                if (GetSciElement().SciProperties[SciProperty.VM_IS_SEALED]==true)
                    rootAltOverride = MemberAttributes.Final;
                else
                    rootAltOverride = 0;
            }

            // A class with no methods in SCI counts as new: the region snippets are added around
            // the block and the block starts at index 1.
            bool needsnew = !GetSciClass().Methods.GetEnumerator().MoveNext();

            if (needsnew)
            {
                switch (Model.SciProject.Language)
                {
                    case "csharp":
                        decl.Members.Add(new CodeSnippetTypeMember(EcoSourceModelResources.GetString("sBeginECORegion")));
                        break;
                    case "delphi":
                        decl.Members.Add(new CodeSnippetTypeMember(EcoSourceModelResources.GetString("sBeginECORegionDelphi")));
                        break;
                }

                userCodeIdx = 1;
            }

            // The list interface must exist before the adapter that implements it.
            InsertListType(helper.Ns());
            decl.Members.Insert(userCodeIdx, CreateListAdapter());
            userCodeIdx++;

            // model access prop
            if (IsRootClass)
            {
                // Only the root class holds the _content field and AsIObject; subclasses reach
                // them by inheritance.
                CodeMemberMethod asIObject = AddNewMethod(decl, userCodeIdx, "AsIObject", MemberAttributes.Public | MemberAttributes.Final, "IObject", true);
                asIObject.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(
                    new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"), "AsIObject")));
                userCodeIdx++;
                AddNewField(decl, userCodeIdx, "_content", MemberAttributes.Family, "IContent");
                userCodeIdx++;
            }



            // Generated constructor taking IContent: the root stores it in _content, a subclass
            // passes it to its base constructor.
            CodeConstructor cons = new CodeConstructor();
            AssignAttributes(cons);
            cons.Parameters.Add(new CodeParameterDeclarationExpression("IContent", "content"));
            cons.Attributes = MemberAttributes.Public | MemberAttributes.Overloaded;

            if (IsRootClass)
                cons.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_content"),
                    new CodeVariableReferenceExpression("content")));
            else
                cons.BaseConstructorArgs.Add(new CodeArgumentReferenceExpression("content"));
            decl.Members.Insert(userCodeIdx, cons);

            userCodeIdx++;

            // A root class starts numbering at 0; a subclass starts at its superclass's
            // MemberCount, so its slots follow the inherited ones. With a superclass MemberCount
            // of 5 the subclass starts at 5, and with 2 own slots its MemberCount is FirstMember +
            // 2.
            if (IsRootClass)
                AddNewField(decl, userCodeIdx, FirstMemberConstName, MemberAttributes.FamilyOrAssembly | MemberAttributes.Const,
                    typeof(int), new CodePrimitiveExpression(0));
            else
                AddNewField(decl, userCodeIdx, FirstMemberConstName, MemberAttributes.FamilyOrAssembly | MemberAttributes.Const,
                    typeof(int), new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(this.Name), this.SuperClass.MemberCountConstName));
            userCodeIdx++;


            // MemberCount is FirstMember plus the slot count from GetFirstMemberCount.
            AddNewField(decl, userCodeIdx, MemberCountConstName, MemberAttributes.FamilyOrAssembly | MemberAttributes.Const,
                typeof(int), GetIndexConstDef(assocEndIndex, true));
            userCodeIdx++;

            //
            // attributes
            //

            for (int i = 0; i < GetAttributeCount(); i++)
            {
                // Each attribute gets a protected backing property "_Name" that casts the result
                // of get_MemberByIndex on _content; a setter is written only for settable
                // attributes.
                CodeMemberProperty attrProp = new CodeMemberProperty();
                AssignAttributes(attrProp);
                attrProp.Type = new CodeTypeReference(GetAttribute(i).ClrType);
                attrProp.Attributes = MemberAttributes.Family | MemberAttributes.Final;
                attrProp.Name = '_' + GetAttribute(i).Name;

                CodeMethodInvokeExpression memberCall = GetMemberByIndex("get", GetAttribute(i)._firstMemberIndex);
                attrProp.GetStatements.Add(new CodeMethodReturnStatement(
                    new CodeCastExpression(new CodeTypeReference(GetAttribute(i).ClrType), memberCall)));


                if (GetAttribute(i).IsSettable)
                    attrProp.SetStatements.Add(GetMemberByIndex("set", GetAttribute(i)._firstMemberIndex));
                decl.Members.Insert(userCodeIdx, attrProp);
                userCodeIdx++;

            }

            //
            // association ends
            //

            for (int i = 0; i < GetAssociationEndCount(); i++)
            {
                // Navigable ends get backing properties the same way, typed and cast by the end's
                // member type and declaration.
                EcoAssociationEnd assoc = GetAssociationEnd(i);

                if (assoc.Navigable)
                {
                    CodeMemberProperty assocProp = new CodeMemberProperty();
                    AssignAttributes(assocProp);
                    assocProp.Attributes = MemberAttributes.Family | MemberAttributes.Final;
                    assocProp.Name = '_' + assoc.Name;
                    assocProp.Type = new CodeTypeReference(assoc.GetMemberType());
                    assocProp.GetStatements.Add(new CodeMethodReturnStatement(
                        new CodeCastExpression(new CodeTypeReference(assoc.GetMemberDecl()),
                        GetMemberByIndex("get", assoc._firstMemberIndex))));
                    if (assoc.IsSettable)
                        assocProp.SetStatements.Add(GetMemberByIndex("set", assoc._firstMemberIndex));

                    decl.Members.Insert(userCodeIdx, assocProp);
                    userCodeIdx++;

                    // An end whose association has a link class gets a second backing property for
                    // the link object at the next slot.
                    if (assoc.Association.LinkClass != null)
                    {
                        CodeMemberProperty assocClassProp = new CodeMemberProperty();
                        AssignAttributes(assocClassProp);
                        assocClassProp.Attributes = MemberAttributes.Family | MemberAttributes.Final;
                        assocClassProp.Name = '_' + assoc.LinkName;
                        assocClassProp.Type = new CodeTypeReference(assoc.LinkDecl());
                        assocClassProp.GetStatements.Add(new CodeMethodReturnStatement(
                            new CodeCastExpression(new CodeTypeReference(assoc.LinkReturnDecl()),
                            GetMemberByIndex("get", assoc._firstMemberIndex + 1))));
                        decl.Members.Insert(userCodeIdx, assocClassProp);
                        userCodeIdx++;
                    }
                }
            }

            // A link class gets backing properties for the far end of each side: i = 0 takes
            // association end 1 at slot assocEndIndex - 2, i = 1 takes end 0 at assocEndIndex - 1;
            // with assocEndIndex 7 that is slots 5 and 6.
            if (Association != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    EcoAssociationEnd other = this.Association.GetAssociationEnd(1 - i);

                    CodeMemberProperty assocProp = new CodeMemberProperty();
                    AssignAttributes(assocProp);
                    assocProp.Attributes = MemberAttributes.Family | MemberAttributes.Final;
                    assocProp.Name = '_' + other.Name;
                    CodeTypeReference typeRef = new CodeTypeReference(other.OtherEndClass.Name);
                    assocProp.Type = typeRef;
                    assocProp.GetStatements.Add(new CodeMethodReturnStatement(
                        new CodeCastExpression(new CodeTypeReference(other.AssociationEnd), GetMemberByIndex("get", assocEndIndex - 2 + i))));

                    decl.Members.Insert(userCodeIdx, assocProp);
                    userCodeIdx++;
                }
            }

            // The getter body is emitted as one source snippet in the project's language rather
            // than built from CodeDOM statements.
            CodeMemberMethod getMemberByIndex = AddNewMethod(decl, userCodeIdx, "get_MemberByIndex",
                MemberAttributes.Public | rootAltOverride, typeof(object), true);
            getMemberByIndex.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "index"));


            string nextlevel = "            ";
            string caseindent = "                ";
            string valueindent = "                    ";
            // Delphi snippets use narrower indentation than C#.
            if (this.Model.SciProject.Language == "delphi")
            {
                nextlevel = "  ";
                caseindent = "    ";
                valueindent = "      ";
            }


            StringBuilder getterCode = new StringBuilder();
            switch (Model.SciProject.Language)
            {
                // Writes a C# switch with one case per slot, such as "case OrderFirstMember + 0:
                // return this.Name;", in slot order.
                case "csharp":
                    {
                        getterCode.AppendFormat("switch(index)\r\n");
                        getterCode.Append(nextlevel + "{");
                        getterCode.AppendFormat("\r\n");

                        for (int i = 0; i < GetAttributeCount(); i++)
                        {
                            getterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, this.GetAttribute(i)._firstMemberIndex);
                            getterCode.AppendFormat(valueindent + "  return this.{0};\r\n", GetAttribute(i).Name);
                        }

                        for (int i = 0; i < GetAssociationEndCount(); i++)
                        {
                            EcoAssociationEnd assoc = GetAssociationEnd(i);

                            if (assoc.Navigable)
                            {
                                getterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex);
                                getterCode.AppendFormat(valueindent + "  return this.{0};\r\n", assoc.Name);
                                if (assoc.HasLinkRole)
                                {
                                    getterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex + 1);
                                    getterCode.AppendFormat(valueindent + "  return this.{0};\r\n", assoc.LinkName);
                                }
                            }
                        }

                        if (Association != null)
                        {
                            getterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, assocEndIndex - 2);
                            getterCode.AppendFormat(valueindent + "  return this.{0};\r\n", this.Association.GetAssociationEnd(1).Name);
                            getterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, assocEndIndex - 1);
                            getterCode.AppendFormat(valueindent + "  return this.{0};\r\n", this.Association.GetAssociationEnd(0).Name);
                        }
                        // Slots not handled here belong to a superclass: a root class throws
                        // IndexOutOfRangeException, a subclass defers to base.get_MemberByIndex.
                        getterCode.AppendFormat(caseindent + "default:\r\n");
                        if (IsRootClass)
                            getterCode.AppendFormat(valueindent + "throw new System.IndexOutOfRangeException();\r\n");
                        else
                            getterCode.AppendFormat(valueindent + "return base.get_MemberByIndex(index);\r\n");

                        getterCode.Append(nextlevel + "}");
                        getterCode.AppendFormat("\r\n");
                    }
                    break;
                case "delphi":
                    // With nothing to list, only the fallback statement is written, without a case
                    // block.
                    if (this.GetAttributeCount() == 0 && this.GetNavigableAssociationEndCount() == 0 && this.Association == null)
                    {
                        if (this.IsRootClass)
                            getterCode.AppendFormat("raise System.IndexOutOfRangeException.Create();");
                        else
                            getterCode.AppendFormat("result := inherited get_MemberByIndex(index);");
                    }
                    else
                    {
                        // Same slots as the C# switch, with each attribute value cast to
                        // System.Object.
                        getterCode.AppendFormat("case index of\r\n");
                        for (int i = 0; i < GetAttributeCount(); i++)
                        {
                            getterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, this.GetAttribute(i)._firstMemberIndex);
                            string accessor = this.GetAttribute(i).Name;
                            getterCode.AppendFormat(valueindent + "  result := System.Object(self.{0});\r\n", accessor);
                        }

                        for (int i = 0; i < GetAssociationEndCount(); i++)
                        {
                            EcoAssociationEnd assoc = GetAssociationEnd(i);

                            if (assoc.Navigable)
                            {
                                getterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex);
                                getterCode.AppendFormat(valueindent + "  result := self.{0};\r\n", assoc.Name);
                                if (assoc.HasLinkRole)
                                {
                                    getterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex + 1);
                                    getterCode.AppendFormat(valueindent + "  result := self.{0};\r\n", assoc.LinkName);
                                }
                            }
                        }

                        if (Association != null)
                        {
                            getterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, assocEndIndex - 2);
                            getterCode.AppendFormat(valueindent + "  result := self.{0};\r\n", this.Association.GetAssociationEnd(1).Name);
                            getterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, assocEndIndex - 1);
                            getterCode.AppendFormat(valueindent + "  result := self.{0};\r\n", this.Association.GetAssociationEnd(0).Name);
                        }
                        getterCode.AppendFormat(caseindent + "else\r\n");
                        if (IsRootClass)
                            getterCode.AppendFormat(caseindent + "  raise System.IndexOutOfRangeException.Create();\r\n");
                        else
                            getterCode.AppendFormat(caseindent + "  result := inherited get_MemberByIndex(index);\r\n");

                        getterCode.Append(nextlevel + "end;");
                    }
                    break;
            }

            getMemberByIndex.Statements.Add(new CodeSnippetStatement(getterCode.ToString()));
            userCodeIdx++;


            // The setter lists only settable attributes and ends that are both settable and
            // navigable; other slots fall through to the default.
            CodeMemberMethod setMemberByIndex = AddNewMethod(decl, userCodeIdx, "set_MemberByIndex",
                MemberAttributes.Public | rootAltOverride, true);
            setMemberByIndex.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "index"));
            setMemberByIndex.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "value"));

            StringBuilder setterCode = new StringBuilder();
            switch (this.Model.SciProject.Language)
            {
                case "csharp":
                    {
                        setterCode.AppendFormat("switch(index)\r\n");
                        setterCode.Append(nextlevel + "{");
                        setterCode.AppendFormat("\r\n");

                        for (int i = 0; i < GetAttributeCount(); i++)
                        {
                            if (GetAttribute(i).IsSettable)
                            {
                                setterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, this.GetAttribute(i)._firstMemberIndex);
                                setterCode.AppendFormat(valueindent + "this.{0} = ({1})value;\r\n", GetAttribute(i).Name, GetAttribute(i).Type);
                                setterCode.AppendFormat(valueindent + "break;\r\n");
                            }
                        }

                        for (int i = 0; i < GetAssociationEndCount(); i++)
                        {
                            EcoAssociationEnd assoc = GetAssociationEnd(i);
                            if (assoc.IsSettable && assoc.Navigable)
                            {
                                setterCode.AppendFormat(caseindent + "case {0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex);
                                // When the far class is not known, the case is still written but
                                // only breaks.
                                if (assoc.OtherEndClass != null)
                                {
                                    setterCode.AppendFormat(valueindent + "this.{0} = ({1})value;\r\n",
                                        assoc.Name, assoc.AssociationEnd);
                                }
                                setterCode.AppendFormat(valueindent + "break;\r\n");
                            }
                        }
                        setterCode.AppendFormat(caseindent + "default:\r\n");
                        if (IsRootClass)
                            setterCode.AppendFormat(valueindent + "throw new System.IndexOutOfRangeException();\r\n");
                        else
                        {
                            setterCode.AppendFormat(valueindent + "base.set_MemberByIndex(index, value);\r\n");
                            setterCode.AppendFormat(valueindent + "break;\r\n");
                        }
                        setterCode.Append(nextlevel + "}");
                        setterCode.AppendFormat("\r\n");
                    }
                    break;
                case "delphi":

                    // Delphi writes a case block only when at least one settable attribute or
                    // settable navigable end exists.
                    bool settableExist = false;
                    for (int i = 0; i < GetAttributeCount(); i++)
                    {
                        if (GetAttribute(i).IsSettable)
                        {
                            settableExist = true;
                            break;
                        }
                    }

                    if (!settableExist)
                    {
                        for (int i = 0; i < GetAssociationEndCount(); i++)
                        {
                            if (this.GetAssociationEnd(i).IsSettable && this.GetAssociationEnd(i).Navigable)
                            {
                                settableExist = true;
                                break;
                            }
                        }
                    }

                    if (!settableExist)
                    {
                        if (IsRootClass)
                            setterCode.AppendFormat("raise System.IndexOutOfRangeException.Create();");
                        else
                            setterCode.AppendFormat("inherited set_MemberByIndex(index, value);");
                    }
                    else
                    {
                        setterCode.AppendFormat("case index of\r\n");
                        for (int i = 0; i < GetAttributeCount(); i++)
                        {
                            if (GetAttribute(i).IsSettable)
                            {
                                setterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, this.GetAttribute(i)._firstMemberIndex);
                                setterCode.AppendFormat(valueindent + "self.{0} := {1}(value);\r\n", GetAttribute(i).Name, GetAttribute(i).Type);
                            }
                        }

                        for (int i = 0; i < GetAssociationEndCount(); i++)
                        {
                            EcoAssociationEnd assoc = GetAssociationEnd(i);
                            if (assoc.IsSettable && assoc.Navigable)
                            {
                                setterCode.AppendFormat(caseindent + "{0} + {1}:\r\n", FirstMemberConstName, assoc._firstMemberIndex);
                                if (assoc.OtherEndClass != null)
                                {
                                    setterCode.AppendFormat(valueindent + "self.{0} := {1}(value);\r\n", assoc.Name, assoc.TClassType());
                                }
                            }
                        }
                        setterCode.AppendFormat(caseindent + "else\r\n");
                        if (IsRootClass)
                            setterCode.AppendFormat(valueindent + "raise System.IndexOutOfRangeException.Create();\r\n");
                        else
                            setterCode.AppendFormat(valueindent + "inherited set_MemberByIndex(index, value);\r\n");

                        setterCode.Append(nextlevel + "end;");
                    }
                    break;
            }

            setMemberByIndex.Statements.Add(new CodeSnippetStatement(setterCode.ToString()));

            userCodeIdx++;

            // Each navigable end with a link role gets a public property for its link object: a
            // multi-valued end wraps the backing property in a new list adapter of the end's type,
            // a single end returns it directly.
            for (int i = 0; i < GetAssociationEndCount(); i++)
            {
                EcoAssociationEnd assoc = GetAssociationEnd(i);
                if (assoc.HasLinkRole && assoc.Navigable)
                {
                    CodeMemberProperty assocClassProperty = new CodeMemberProperty();
                    AssignAttributes(assocClassProperty);
                    assocClassProperty.Name = assoc.LinkName;
                    assocClassProperty.Attributes = MemberAttributes.Public | MemberAttributes.Final;
                    CodePropertyReferenceExpression assocRef = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), '_' + assoc.LinkName);

                    CodeTypeReference typeRef = new CodeTypeReference(assoc.MemberDecl);
                    assocClassProperty.Type = typeRef;
                    if (assoc.IsMulti)
                    {
                        CodeTypeReference creator = new CodeTypeReference(assoc.ListAdapterDecl);
                        CodeExpression[] args = { assocRef };

                        CodeExpression creatorRef = new CodeObjectCreateExpression(creator, args);

                        CodeMethodReturnStatement returnStat = new CodeMethodReturnStatement(creatorRef);

                        assocClassProperty.GetStatements.Add(returnStat);
                    }
                    else
                        assocClassProperty.GetStatements.Add(new CodeMethodReturnStatement(assocRef));

                    decl.Members.Insert(userCodeIdx, assocClassProperty);
                    userCodeIdx++;
                }
            }
            // The link class's public properties return the two backing properties written above,
            // in the same order.
            if (Association != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    EcoAssociationEnd assoc = this.Association.GetAssociationEnd(1 - i);
                    CodeMemberProperty property = new CodeMemberProperty();
                    AssignAttributes(property);
                    property.Attributes = MemberAttributes.Public | MemberAttributes.Final;
                    property.Name = assoc.Name;
                    CodeTypeReference typeRef = new CodeTypeReference(assoc.AssociationEnd);
                    property.Type = typeRef;
                    CodePropertyReferenceExpression assocRef = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), '_' + assoc.Name);
                    property.GetStatements.Add(new CodeMethodReturnStatement(assocRef));
                    decl.Members.Insert(userCodeIdx, property);
                    userCodeIdx++;
                }
            }

            // Initialize and Deinitialize are written only in the root class, after the other
            // generated members.
            if (IsRootClass)
            {
                AddInitializeMethod(userCodeIdx, decl);
                userCodeIdx++;
            }

            if (IsRootClass)
            {
                AddDeinitializeMethod(userCodeIdx, decl);
                userCodeIdx++;
            }

            // Closes the region opened for a new class; it is appended at the end of the member
            // list, not at userCodeIdx.
            if (needsnew)
            {
                switch (Model.SciProject.Language)
                {
                    case "csharp":
                        decl.Members.Add(new CodeSnippetTypeMember(EcoSourceModelResources.GetString("sEndECORegion")));
                        break;
                    case "delphi":
                        decl.Members.Add(new CodeSnippetTypeMember(EcoSourceModelResources.GetString("sEndECORegionDelphi")));
                        break;
                }
            }

            // Written for a new class or when an auto constructor was removed: a public
            // constructor taking IEcoServiceProvider. The root calls Initialize, a subclass passes
            // the provider to its base constructor; the body is a try whose catch calls
            // Deinitialize and rethrows, and Delphi gets a second comment statement in the try.
            if (needsnew || _destructorRemoved)
            {
                CodeConstructor defaultConstr = new CodeConstructor();
                defaultConstr.Attributes = MemberAttributes.Public | MemberAttributes.Overloaded;
                defaultConstr.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));
                CodeVariableReferenceExpression attrValue = new CodeVariableReferenceExpression("serviceProvider");

                CodeExpression[] cubo = { attrValue };

                if (IsRootClass)
                    defaultConstr.Statements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "Initialize", cubo));
                else
                    defaultConstr.BaseConstructorArgs.Add(attrValue);



                CodeStatement before = new CodeCommentStatement(EcoSourceModelResources.GetString("sUserCodeHere"));
                CodeStatement after = new CodeCommentStatement(EcoSourceModelResources.GetString("sInterfaceSection"));

                CodeStatement[] tryStats;
                if (this.GetSciElement().Project.Language == "delphi")
                    tryStats = new CodeStatement[] { before, after };
                else
                    tryStats = new CodeStatement[] { before };

                CodeCatchClause catchClause = new CodeCatchClause();
                catchClause.Statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(
                    new CodeThisReferenceExpression(), "Deinitialize", cubo)));
                catchClause.Statements.Add(new CodeThrowExceptionStatement());
                defaultConstr.Statements.Add(new CodeTryCatchFinallyStatement(tryStats, new CodeCatchClause[] { catchClause }));

                // Marked as maintained rather than generated, and appended at the end of the
                // members.
                AssignAutoMaintainedAttributes(defaultConstr);
                decl.Members.Add(defaultConstr);

            }
            // The markers must go before saving, or they would be written into the source as
            // properties.
            RemoveStartEndMarker(decl);
            // Tags the user properties with their new slots only after all slots and constants
            // exist.
            MaintainAutoCode(decl);

            helper.Save();

            // update inheritance (names may have change due to renaming of superclasses
            if (SuperClass != null)
            {
                // Updates the inheritance entry that names the current superclass, since its name
                // may have changed with a superclass rename.
                foreach (SciElement base_ in GetSciClass().Inheritances)
                {
                    if (base_.Name == SuperClass.Name)
                    {
                        Generalization.Update(base_);
                    }
                }
            }

            // look up the list type again after saving
            if (csc == null || csc.IsDeleted)
            {
                foreach (SciClass cl in this.GetSciClass().ContainingNamespace.Classes)
                {
                    if (cl.Name == this.ListName)
                    {
                        csc = cl;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// For class Order this is "IOrderList".
        /// </summary>
        public string ListName
        {
            get { return "I" + this.Name + "List"; }
        }
        /// <summary>
        /// For class Order this is "OrderListAdapter", a class nested in Order.
        /// </summary>
        public string ListAdapterName
        {
            get { return Name + "ListAdapter"; }
        }

        /// <summary>
        /// For class Order this is "OrderFirstMember", the constant holding the class's first slot.
        /// </summary>
        public string FirstMemberConstName
        {
            get { return this.Name + "FirstMember"; }
        }

        /// <summary>
        /// For class Order this is "OrderMemberCount", the first slot after the class's own.
        /// </summary>
        public string MemberCountConstName
        {
            get { return this.Name + "MemberCount"; }
        }

        /// <summary>
        /// The list interface name without any namespace prefix.
        /// </summary>
        public string QualifiedListName
        {
            get { return this.ListName; }
        }

        /// <summary>
        /// The adapter is nested in the class, so its name is prefixed by the class's qualified
        /// name; subclasses derive their adapters from it.
        /// </summary>
        public string QualifiedListAdapterName
        {
            get
            {
                return this.QualifiedName + "." + this.ListAdapterName;
            }
        }

        /// <summary>
        /// Stores the generalization and regenerates the code, whose base types, constants and
        /// switch fallbacks depend on it.
        /// </summary>
        internal void SetGeneralization(EcoGeneralization gen)
        {
            _superClass = gen;
            this.MaintainAutoCode();
        }

        /// <returns>an <code>EcoAssociationEnd</code>, non null</returns>
        public EcoAssociationEnd GetAssociationEnd(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside the list.
            return (EcoAssociationEnd)_assocEnds[index];
        }

        public int GetAssociationEndCount()
        {
            return _assocEnds.Count;
        }

        /// <summary>
        /// Counts only ends that get a slot and generated properties.
        /// </summary>
        public int GetNavigableAssociationEndCount()
        {
            int result = 0;
            foreach (EcoAssociationEnd assoc in _assocEnds)
            {
                if (assoc.Navigable)
                    result++;
            }

            return result;
        }

        /// <summary>
        /// Update treats any such end present before a refresh as a change.
        /// </summary>
        public int GetNonNavigableAssociationEndCount()
        {
            int result = 0;
            foreach (EcoAssociationEnd assoc in _assocEnds)
            {
                if (!assoc.Navigable)
                    result++;
            }

            return result;
        }

        /// <summary>
        /// Sets the link association without regenerating code.
        /// </summary>
        internal void AddAssociation(EcoAssociation assoc)
        {
            _association = assoc;
        }

        /// <summary>
        /// Filled on first use from the SCI inheritances: for each one that points to a SciClass,
        /// the model makes sure an Eco class exists for it and builds a generalization, so the last
        /// such inheritance wins. When none is found, the scan repeats on each access.
        /// </summary>
        public EcoGeneralization Generalization
        {
            get
            {
                if (!_genEvaluated)
                {
                    SciClass thisClass = this.GetSciClass();
                    Elrevia.SCI.SciClass otherClass;
                    EcoClass sub;

                    foreach (SciInheritance inh in thisClass.Inheritances)
                    {
                        if (inh.ReferencedElement is SciClass)
                        {
                            otherClass = (inh.ReferencedElement as SciClass);

                            // The Eco class created or found here is the superclass, despite the
                            // local's name.
                            sub = Model.EnsuredEcoClassForSciClass(otherClass, null);

                            _superClass = new EcoGeneralization(inh, sub, this);
                        }
                    }
                    _genEvaluated = _superClass != null;
                }
                return _superClass;
            }
        }

        public EcoClass SuperClass
        {
            get
            {
                // A root class has no generalization, so this returns null; IsRootClass relies on
                // that.
                if (Generalization != null)
                    return Generalization.SuperClass;

                return null;
            }

            // Replaces the superclass inside a transaction, deleting any current generalization
            // first; a non-null value gets a new generalization over this class's element, and
            // SetGeneralization queues the code rewrite.
            set
            {
                this.Model.StartTransaction();
                try
                {
                    if (value == null)
                    {
                        if (this.Generalization != null)
                        {
                            Generalization.Delete();
                            this.SetGeneralization(Generalization);
                        }
                    }
                    else
                    {
                        if (this.Generalization != null)
                            Generalization.Delete();
                        _superClass = new EcoGeneralization(GetSciElement(), value, this);
                        this.SetGeneralization(Generalization);
                    }
                }
                finally
                {
                    this.Model.EndTransaction();
                }
            }
        }

        /// <summary>
        /// The same list that mFSubClasses exposes, for outside callers.
        /// </summary>
        public IEnumerable SubClasses
        {
            get { return _subClasses; }
        }

        /// <summary>
        /// The element wrapped by this class is always an SCI class, so the cast is expected to
        /// hold.
        /// </summary>
        public Elrevia.SCI.SciClass GetSciClass()
        {
            return ((Elrevia.SCI.SciClass)GetSciElement());
        }


        /// <summary>
        /// Deletes the class inside one transaction: its attributes, the associations of its ends
        /// unless already deleted, the generalizations of its subclasses, its own generalization
        /// and its link-class role. It then tells the package, deletes the list interface found by
        /// name, and finally deletes the element itself. The loops run from the end so indexes stay
        /// valid if a deletion removes entries from these lists.
        /// </summary>
        public override void Delete()
        {
            this.Model.StartTransaction();
            try
            {
                // delete relevant attrs/assoc ends
                for (int i = GetAttributeCount() - 1; i >= 0; i--)
                {
                    this.GetAttribute(i).Delete();
                }

                for (int i = GetAssociationEndCount() - 1; i >= 0; i--)
                {
                    EcoAssociation nassoc = this.GetAssociationEnd(i).Association;

                    if (!nassoc.Deleted)
                        nassoc.Delete();
                }

                // detach subclasses
                for (int i = _subClasses.Count - 1; i >= 0; i--)
                {
                    (_subClasses[i] as EcoClass).Generalization.Delete();
                }

                if (Generalization != null)
                {
                    Generalization.Delete();
                }

                if (Association != null)
                    Association.LinkClass = null;

                // Searched afresh rather than trusting the cache, so the interface deleted below
                // is the one that exists now.
                csc = null;
                foreach (SciClass cl in this.GetSciClass().ContainingNamespace.Classes)
                {
                    if (cl.Name == this.ListName)
                    {
                        csc = cl;
                        break;
                    }
                }

                Owner.ClassDeleted(this);
                if (csc != null)
                    csc.Delete();

                base.Delete();

            }
            finally
            {
                this.Model.EndTransaction();
            }
        }

        /// <returns>an EcoAttribute, non null</returns>
        public EcoAttribute GetAttribute(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside the list.
            return (EcoAttribute)_attributes[index];
        }

        public int GetAttributeCount()
        {
            return _attributes.Count;
        }

        internal CodeMemberProperty AddMember(string name, string type, MemberAttributes attrs)
        {
            // Passes no access value, so the UmlElement attribute gets no argument.
            return AddMember(name, type, attrs, null);
        }

        /// <summary>
        /// Appends a property marked EcoAutoMaintained and UmlElement(access), with accessors
        /// written by EcoAttribute.CreateAccessor, and saves; it returns the CodeDOM member, and
        /// callers look up the SCI member themselves.
        /// </summary>
        internal CodeMemberProperty AddMember(string name, string type, MemberAttributes attrs, string access)
        {
            DomHelper helper = new DomHelper(this.GetSciClass(), Model.Project);

            CodeMemberProperty newMember = new CodeMemberProperty();
            AssignAutoMaintainedAttributes(newMember);
            newMember.Name = name;

            CodeAttributeDeclaration ad = new CodeAttributeDeclaration("UmlElement");

            if (access != null)
                ad.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(access)));

            newMember.CustomAttributes.Add(ad);

            newMember.Type = new CodeTypeReference(type);
            newMember.Attributes = attrs;
            EcoAttribute.CreateAccessor(newMember, name, false, false, GetSciElement().Project.Language);
            helper.Decl().Members.Add(newMember);
            helper.Save();

            return newMember;
        }

        internal Elrevia.SCI.SciCompoundMember GetCompoundMemberForCodeMember(CodeMemberProperty memberProp)
        {
            // Looks up by the property's name after it has been saved.
            return GetCompoundMember(memberProp.Name);
        }

        internal Elrevia.SCI.SciCompoundMember GetCompoundMember(string name)
        {
            // Throws when no compound member of that name exists.
            return (Elrevia.SCI.SciCompoundMember)GetMember(name, typeof(Elrevia.SCI.SciCompoundMember));
        }

        /// <summary>
        /// Matches the parameter list text exactly, so "" finds the overload without parameters;
        /// throws when no method matches.
        /// </summary>
        internal Elrevia.SCI.SciMethod GetMethod(string name, string parameters)
        {
            Elrevia.SCI.SciMethod meth = null;

            foreach (Elrevia.SCI.SciObject obj in GetSciClass().Members)
            {
                if (typeof(Elrevia.SCI.SciMethod).IsInstanceOfType(obj) && obj.Name == name &&
                    ((Elrevia.SCI.SciFunction)obj).ParameterList.Text == parameters)
                {
                    meth = (Elrevia.SCI.SciMethod)obj;
                    break;
                }
            }

            if (meth == null)
            {
                throw new Exception("Internal: Unable to locate a method with the signature " + name + "(" + parameters + ")");
            }

            return meth;
        }

        internal Elrevia.SCI.SciMethod GetMethod(string name)
        {
            return (Elrevia.SCI.SciMethod)GetMember(name, typeof(Elrevia.SCI.SciMethod));
        }

        /// <summary>
        /// Returns the first member that has the requested element type and the name; throws when
        /// there is none.
        /// </summary>
        private Elrevia.SCI.SciElement GetMember(string name, System.Type element)
        {
            Elrevia.SCI.SciElement meth = null;

            foreach (Elrevia.SCI.SciObject obj in GetSciClass().Members)
            {
                if (element.IsInstanceOfType(obj) && obj.Name == name)
                {
                    meth = (Elrevia.SCI.SciElement)obj;
                    break;
                }
            }

            if (meth == null)
            {
                throw new Exception("Internal: Unable to locate a " + element.Name + "  with the name " + name);
            }

            return meth;
        }



        /// <summary>
        /// Adds a public Int32 property with a GUID name, saves it and finds its SCI member. If an
        /// attribute already wraps that member, that one is returned; otherwise a new attribute is
        /// listed and the generated code is rewritten so it gets a slot.
        /// </summary>
        public EcoAttribute AddNewAttribute()
        {
            CodeMemberProperty nmProp = AddMember(GetGUIDNameFor("Attribute"), "System.Int32", MemberAttributes.Public | MemberAttributes.Final);

            Elrevia.SCI.SciCompoundMember sciE = (Elrevia.SCI.SciCompoundMember)GetCompoundMemberForCodeMember(nmProp);

            foreach (EcoAttribute attr in _attributes)
            {
                if (attr.EffectiveSciElement() == sciE)
                {
                    return attr;
                }
            }

            EcoAttribute ecoA;

            ecoA = new EcoAttribute(sciE, nmProp, this);

            _attributes.Add(ecoA);

            this.MaintainAutoCode();

            return ecoA;
        }

        /// <summary>
        /// Adds a private final method with a GUID name and a UmlElement tag, saves, and finds its
        /// SCI method; an operation already wrapping it is returned instead of a second one,
        /// otherwise a new one is added and the code is rewritten.
        /// </summary>
        public EcoOperation AddNewOperation()
        {
            DomHelper helper = new DomHelper(this.GetSciClass(), Model.Project);

            string name = GetGUIDNameFor("Operation");
            CodeMemberMethod nmProp = AddNewMethod(helper.Decl(), -1, name, MemberAttributes.Private | MemberAttributes.Final, false);


            // create uml reference
            nmProp.CustomAttributes.Add(new CodeAttributeDeclaration("UmlElement"));

            helper.Save();

            Elrevia.SCI.SciMethod meth = GetMethod(name);

            EcoOperation ecoM;

            foreach (EcoOperation op in _operations)
            {
                if (op.EffectiveSciElement() == meth)
                {
                    return op;
                }
            }

            ecoM = new EcoOperation(meth, nmProp, this);

            _operations.Add(ecoM);

            this.MaintainAutoCode();

            return ecoM;
        }

        /// <summary>
        /// Adds a public constructor with no parameters; Delphi exposes it as Create, other
        /// languages under the class name, and the lookup uses the empty parameter list to pick
        /// that overload.
        /// </summary>
        public EcoOperation AddNewConstructor()
        {
            DomHelper helper = new DomHelper(this.GetSciClass(), Model.Project);

            CodeMemberMethod nmProp = AddNewMethod(helper.Decl(), -1, this.Name, MemberAttributes.Public | MemberAttributes.Final, false, true);


            // create uml reference
            nmProp.CustomAttributes.Add(new CodeAttributeDeclaration("UmlElement"));

            helper.Save();

            Elrevia.SCI.SciMethod meth = null;

            if (GetSciClass().Project.Language == "delphi")
                meth = GetMethod("Create", "");
            else
                meth = GetMethod(this.Name, "");

            EcoOperation ecoM;

            foreach (EcoOperation op in _operations)
            {
                if (op.EffectiveSciElement() == meth)
                {
                    return op;
                }
            }

            ecoM = new EcoOperation(meth, nmProp, this);

            _operations.Add(ecoM);

            this.MaintainAutoCode();

            return ecoM;
        }

        public IEnumerable Attributes
        {
            get { return _attributes; }
        }

        public IEnumerable AssociationEnds
        {
            get { return _assocEnds; }
        }

        public IEnumerable Operations
        {
            get { return _operations; }
        }

        /// <returns>an EcoOperation, non null</returns>
        public EcoOperation GetOperation(int index)
        {
            return (EcoOperation)_operations[index];
        }

        public int GetOperationCount()
        {
            return _operations.Count;
        }

        public EcoAssociation Association
        {
            get
            {
                return _association;
            }
        }

        /// <summary>
        /// Sets the link association and rewrites the code, which then gains two slots and their
        /// properties, or loses them when assoc is null.
        /// </summary>
        internal void SetAssociation(EcoAssociation assoc)
        {
            _association = assoc;
            this.MaintainAutoCode();
        }

        /// <summary>
        /// The first package is set without regenerating; moving to another package rewrites the
        /// code, and setting the same package again does nothing.
        /// </summary>
        internal void SetPackage(EcoPackage package)
        {
            if (this._owner == null)
            {
                _owner = package;
            }
            else if (this._owner != package)
            {
                this._owner = package;
                this.MaintainAutoCode();
            }
        }

        public EcoPackage Owner
        {
            get { return _owner; }
        }

        public override EcoElement SourceParent
        {
            get
            {
                return Owner;
            }
        }

        /// <summary>
        /// Collects features by name: attributes first, then ends and operations only under names
        /// not yet taken.
        /// </summary>
        public override Hashtable GetAllChildren()
        {
            Hashtable occ = new Hashtable();
            foreach (EcoAttribute attr in _attributes)
            {
                occ.Add(attr.Name, attr);
            }
            foreach (EcoAssociationEnd ae in _assocEnds)
            {
                // An association end or operation whose name is already present (an overload) is
                // not added.
                if (occ[ae.Name] == null)
                    occ.Add(ae.Name, ae);
            }

            foreach (EcoOperation eo in _operations)
            {
                if (occ[eo.Name] == null)
                    occ.Add(eo.Name, eo);
            }

            return occ;
        }

        /// <summary>
        /// Copies the base table before adding the class's SCI member names, so the base element's
        /// table is not changed; a name already present keeps its first entry.
        /// </summary>
        internal override Hashtable GetAllOccupiedNames()
        {
            Hashtable ht = base.GetAllOccupiedNames();
            ht = ht.Clone() as Hashtable;

            foreach (SciObject obj in this.GetSciClass().Members)
            {
                if (obj is SciMember)
                {
                    string name = ((SciMember)obj).Name;
                    if (ht[name] == null)
                    {
                        ht.Add(name, obj);
                    }
                }
            }
            return ht;
        }

        /// <summary>
        /// A class without a superclass is the root of its hierarchy: it holds _content, starts
        /// numbering at 0 and throws for unknown slots.
        /// </summary>
        public bool IsRootClass
        {
            get
            {
                return (this.SuperClass == null);
            }
        }

        public bool ContainsName(string name)
        {
            return (this.FindChildByName(name) != null);
        }

        public string Namespace
        {
            get
            {
                return this.GetSciClass().Namespace;
            }
        }

        /// <summary>
        /// A class counts as inheriting from itself; otherwise the check walks up the superclass
        /// chain until it finds c or reaches a root.
        /// </summary>
        public bool InheritsFrom(EcoClass c)
        {
            if (c == this)
                return true;
            if (this.SuperClass == null)
                return false;
            else
            {
                return this.SuperClass.InheritsFrom(c);
            }
        }

        public bool Sealed
        {
            get
            {
                return GetSciElement().SciProperties[Elrevia.SCI.SciProperty.VM_IS_SEALED];
            }
            // Rewrites the code after the change, because a root class's index methods are written
            // Final only when the class is sealed.
            set
            {
                GetSciElement().SciProperties[Elrevia.SCI.SciProperty.VM_IS_SEALED] = value;
                this.MaintainAutoCode();
            }
        }
    }
}
