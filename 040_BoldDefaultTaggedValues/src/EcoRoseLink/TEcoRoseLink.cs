/*
 * Imports a Rose model, reached through COM, into an Eco model layer space, turning Rose
 * categories, classes, attributes, operations, associations and state machines into Eco packages,
 * classes, features, associations and state machine elements. ImportModel drives three recursive
 * passes over the category tree. Pass 1 creates packages, classes, attributes and methods and
 * caches each element by its Rose unique id. Pass 2 links superclasses and builds associations,
 * which need both participant classes already cached. Pass 3 builds state machines, whose
 * transitions resolve vertices through the same cache. The option properties and the optional
 * progress bar and log list are shared by all passes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Rose98;
using Eco.ModelLayer;
using Eco.Persistence.ORMapping;
using Eco.Persistence.Configuration;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using RosePropertySupport;

namespace EcoRoseLink
{
    [TUnitName("EcoRoseLink")]
    public class TEcoRoseLink
    {
        /// <summary>
        /// Importers registered through AddTaggedValueImporter; ImportTaggedValues calls each of
        /// them for every element, after the default property set and the additional tool property
        /// sets have been applied.
        /// </summary>
        internal ArrayList fTaggedValueImporters = null;
        internal string fFileName = null;
        /// <summary>
        /// Maps Rose unique ids to the Eco elements created for them. AddToCache fills it, the
        /// GetXFromCache methods read it, and ImportModel clears it at the start of every import.
        /// </summary>
        internal Hashtable fCache;
        /// <summary>
        /// Set at the end of each successful ImportModel to the wall-clock time of that import.
        /// </summary>
        internal TimeSpan fTotalTime;
        /// <summary>
        /// Grows on every ImportTaggedValues call made by this instance, so it is a running sum
        /// over all elements and all imports.
        /// </summary>
        internal TimeSpan fTaggedValuesTime;
        /// <summary>
        /// Names of Rose tools whose property sets are copied onto each element as tagged values
        /// named "Tool.Property".
        /// </summary>
        internal TStrings fAdditionalTools;
        /// <summary>
        /// When it holds any names, only subcategories whose name is in this list are imported or
        /// counted; see IncludePackage.
        /// </summary>
        internal TStrings fLogicalPackages;
        /// <summary>
        /// Set by EnsureModel and set back to null at the end of ImportModel, or when EnsureModel
        /// rejects the model.
        /// </summary>
        internal IRoseModel fRoseModel;
        internal bool fMakeClassesPersistent;
        internal EcoModelLayerSpace fEcoSpace;
        internal bool fIgnoreBrokenAssociations;
        internal bool fIgnoreUseCaseAssociations;
        internal bool fIncludeSubPackages;
        /// <summary>
        /// Copied onto the root package and onto every subpackage created in pass 1.
        /// </summary>
        internal string fPluralSuffix;
        internal string fClassNamePrefix = null;
        /// <summary>
        /// Used by ImportRole when a navigable role has an empty or null cardinality; it stays null
        /// unless assigned.
        /// </summary>
        internal string fDefaultMultiplicity = null;
        /// <summary>
        /// Used by ImportRole when a non-navigable role has an empty or null cardinality; it stays
        /// null unless assigned.
        /// </summary>
        internal string fDefaultMultiplicityForNonNavigable = null;
        internal bool fImportDoc;
        protected internal ProgressBar fProgressBar;
        protected internal ListBox fLog;
        /// <summary>
        /// Passed to the name expansion in MapName, so its identifier character mode, set through
        /// AllowUnicodeNames, shapes every imported name.
        /// </summary>
        protected internal SqlDatabaseConfig fSqlDatabaseConfig;
        /// <summary>
        /// Maps Rose type names to the classifiers found for them. Only successful lookups are
        /// stored, so an unknown name is looked up again each time.
        /// </summary>
        internal Hashtable fDataTypeCache;

        /// <summary>
        /// Will look at FileName and figure out if we have already
        /// loaded this model
        /// </summary>
        internal void EnsureModel()
        {
            // Cleared first, so any exception below leaves RoseModel null rather than pointing at
            // a stale model.
            fRoseModel = null;
            IRoseApplication application = GetApplication();

            // A file name that is empty or only whitespace is an error; there is no fallback to
            // whatever model is already open.
            if (SysUtils.CompareStr(SysUtils.Trim(FileName), "") != 0)
            {
                // The file is opened only when it differs from the application's current model, so
                // repeated calls reuse a model that is already loaded.
                if (SysUtils.AnsiCompareFileName(FileName, application.CurrentModel.Name) != 0)
                {
                    // The returned model is checked only for null. The model used afterwards is
                    // read from CurrentModel.
                    var m = application.OpenModel(FileName);
                    if (m == null)
                        throw new Exception(SysUtils.Format("Failed to open model %s", new object[] { FileName }));
                }

                fRoseModel = application.CurrentModel;
            }
            else
            {
                throw new Exception("No model file name specified");
            }

            // Covers every category in the model, nested ones included, not only the top level.
            var categories = RoseModel.GetAllCategories();

            // Rose collections are walked from index 1 up to Count inclusive, as in every loop in
            // this class.
            for (int i = 1, count = categories.Count; count >= i; i++)
            {
                var category = categories.GetAt((short)i);
                // A controlled unit that is not loaded would leave part of the model missing, so
                // the whole import is refused and RoseModel is cleared again.
                if (category.IsControlled() && !category.IsLoaded())
                {
                    fRoseModel = null;
                    throw new Exception(SysUtils.Format("Model contains the non-loaded controlled unit:%s", new object[] { category.Name }));
                }
            }
        }

        /// <summary>
        /// Fills an Association that the caller has already created and placed in a package. It
        /// creates both ends and returns true. When an ignore option rejects the association, it
        /// deletes it and returns false instead, so the caller records and logs only associations
        /// that were kept.
        /// </summary>
        internal bool ImportAssociation(IRoseAssociation RoseAssociation, Association UMLAssociation)
        {
            AssociationEnd Ae = null;
            AssociationEnd Be = null;
            bool _result;
            IRoseItem RoseItem;
            IRoseClass LinkClass;
            IRoseRole role1;
            IRoseRole role2;
            RoseItem = (IRoseItem)RoseAssociation;
            role1 = RoseAssociation.Role1;
            role2 = RoseAssociation.Role2;
            if (IgnoreUseCaseAssociations)
            {
                // A role attached to a use case, on either side, rejects the whole association
                // when IgnoreUseCaseAssociations is set.
                if (role1.UseCase != null || role2.UseCase != null)
                {
                    UMLAssociation.AsIObject().Delete();
                    _result = false;
                    return _result;
                }
            }

            if (IgnoreBrokenAssociations)
            {
                // With IgnoreBrokenAssociations off, a role without a class is still imported;
                // ImportRole then leaves that end's Participant unset.
                if (role1.Class == null || role2.Class == null)
                {
                    UMLAssociation.AsIObject().Delete();
                    _result = false;
                    return _result;
                }
            }

            UMLAssociation.Name = MapName(RoseAssociation.Name);
            // The id must be assigned before AddToCache, because AddToCache reads the "id"
            // property to build its key.
            UMLAssociation.id = RoseAssociation.GetUniqueID();
            AddToCache(UMLAssociation);
            ImportTaggedValues(RoseItem, UMLAssociation);
            ImportDocumentation(RoseItem, UMLAssociation);
            UMLAssociation.Stereotype = RoseItem.Stereotype;
            // Rose's Derived flag becomes the standard Derived tagged value, stored as the
            // boolean's string form.
            UMLAssociation.SetTaggedValue(Eco.UmlRt.UmlTaggedValues.Derived.Tag, Eco.UmlRt.UmlTaggedValues.BoolAsString(RoseAssociation.Derived));
            ImportConstraints(RoseItem, UMLAssociation);
            // Each end is imported with its own role first and the opposite role second, because
            // GetContainment reads the aggregate flag from the opposite role.
            Ae = new AssociationEnd(EcoSpace);
            Ae.Association = UMLAssociation;
            ImportRole(role1, role2, Ae);
            Be = new AssociationEnd(EcoSpace);
            Be.Association = UMLAssociation;
            ImportRole(role2, role1, Be);
            // A link class becomes the association class. It is looked up in the cache, so it
            // stays null if that class was not imported in pass 1.
            LinkClass = RoseAssociation.LinkClass;
            if (LinkClass != null)
            {
                UMLAssociation.Class = GetClassFromCache(LinkClass.GetUniqueID());
            }

            // An end whose name equals the class at the other end gets "_" appended. For example,
            // an end named "Order" facing a class named "Order" becomes "Order_". The check is
            // repeated in mirror form below.
            if (SysUtils.CompareStr(Ae.Name, Be.Participant.Name) == 0)
            {
                Ae.Name = Ae.Name + "_";
            }

            if (SysUtils.CompareStr(Be.Name, Ae.Participant.Name) == 0)
            {
                Be.Name = Be.Name + "_";
            }

            _result = true;

            return _result;
        }

        /// <summary>
        /// The caller assigns Owner before calling, and the name clash check at the end depends on
        /// it.
        /// </summary>
        internal void ImportAttribute(IRoseAttribute RoseAttribute, Eco.ModelLayer.Attribute UMLAttribute)
        {
            IRoseItem RoseItem;
            RoseItem = (IRoseItem)RoseAttribute;
            UMLAttribute.Name = MapName(RoseAttribute.Name);
            UMLAttribute.id = RoseAttribute.GetUniqueID();
            AddToCache(UMLAttribute);
            ImportTaggedValues(RoseItem, UMLAttribute);
            ImportDocumentation(RoseItem, UMLAttribute);
            ImportConstraints(RoseItem, UMLAttribute);
            UMLAttribute.SetTaggedValue(Eco.UmlRt.UmlTaggedValues.Derived.Tag, Eco.UmlRt.UmlTaggedValues.BoolAsString(RoseAttribute.Derived));
            // An empty Rose type name gives a null Type; see GetDataType for the caching rules.
            UMLAttribute.Type = GetDataType(RoseAttribute.Type);
            UMLAttribute.Stereotype = RoseAttribute.Stereotype;
            UMLAttribute.InitialValue = RoseAttribute.InitValue;
            UMLAttribute.Visibility = RoseExportControlToVisibility(RoseAttribute.ExportControl);
            // An attribute named like its owning class gets "_" appended. For example, attribute
            // "Person" on class "Person" becomes "Person_".
            if (SysUtils.CompareStr(UMLAttribute.Name, UMLAttribute.Owner.Name) == 0)
            {
                UMLAttribute.Name = UMLAttribute.Name + "_";
            }
        }

        /// <summary>
        /// Sets the class's own details and persistence tag, then creates and imports one Attribute
        /// per Rose attribute and one Method per operation. Superclasses and state machines are
        /// left to passes 2 and 3.
        /// </summary>
        internal void ImportClass(IRoseClass RoseClass, Class UMLClass)
        {
            int i;
            Eco.ModelLayer.Attribute UMLAttribute;
            Method UMLMethod;
            int count;
            IRoseItem RoseItem;
            RoseItem = (IRoseItem)RoseClass;
            // A null ClassNamePrefix adds nothing, because concatenating null with a string yields
            // the other string.
            UMLClass.Name = ClassNamePrefix + MapName(RoseItem.Name);
            UMLClass.id = RoseClass.GetUniqueID();
            AddToCache(UMLClass);
            ImportTaggedValues(RoseItem, UMLClass);
            ImportDocumentation(RoseItem, UMLClass);
            UMLClass.Stereotype = RoseItem.Stereotype;
            ImportConstraints(RoseItem, UMLClass);
            UMLClass.IsAbstract = RoseClass.Abstract;
            // MakeClassesPersistent, which the constructor turns on, forces every class
            // persistent; only when it is off does Rose's own persistence flag decide.
            if (MakeClassesPersistent || (RoseClass.Persistence))
            {
                UMLClass.SetTaggedValue("persistence", "persistent");
            }
            else
            {
                UMLClass.SetTaggedValue("persistence", "transient");
            }

            IRoseAttribute RoseAttribute;
            IRoseOperation RoseOperation;
            for (i = 1, count = RoseClass.Attributes.Count; count >= i; i++)
            {
                RoseAttribute = RoseClass.Attributes.GetAt((short)i);
                UMLAttribute = new Eco.ModelLayer.Attribute(EcoSpace);
                // Owner is set before importing, because ImportAttribute compares the attribute
                // name with the owner's name.
                UMLAttribute.Owner = UMLClass;
                ImportAttribute(RoseAttribute, UMLAttribute);
            }

            for (i = 1, count = RoseClass.Operations.Count; count >= i; i++)
            {
                RoseOperation = RoseClass.Operations.GetAt((short)i);
                UMLMethod = new Method(EcoSpace);
                UMLMethod.Owner = UMLClass;
                ImportOperation(RoseOperation, UMLMethod);
            }
        }

        /// <summary>
        /// Creates one region and fills it with vertices first: Initial and Final states become a
        /// PseudoState and a FinalState with fixed names, and other states go through ImportState.
        /// Transitions are added afterwards, so their source and target vertices are already
        /// cached.
        /// </summary>
        internal void ImportStateMachine(IRoseStateMachine RoseStateMachine, StateMachine UMLStateMachine)
        {
            int i;
            State UMLState;
            IRoseState RoseState;
            Region Region;
            Transition UMLTransition;
            IRoseTransition transition;
            IRoseTransitionCollection alltransitions;
            Hashtable iss;
            PseudoState UMLini;
            FinalState UMLFin;
            int count;
            UMLStateMachine.Name = MapName(RoseStateMachine.Name);
            Region = new Region(EcoSpace);
            UMLStateMachine.Region.Add(Region);
            for (i = 1, count = RoseStateMachine.States.Count; count >= i; i++)
            {
                RoseState = RoseStateMachine.States.GetAt((short)i);
                // The state kind is matched by its exact, case-sensitive name.
                if (SysUtils.CompareStr(((IRoseRichType)RoseState.StateKind).Name, "Initial") == 0)
                {
                    UMLini = new PseudoState(EcoSpace);
                    UMLini.id = RoseState.GetUniqueID();
                    AddToCache(UMLini);
                    UMLini.Name = "InitialState";
                    // Region[0] is the region added above, the same object as Region.
                    UMLStateMachine.Region[0].Vertex.Add(UMLini);
                }
                else if (SysUtils.CompareStr(((IRoseRichType)RoseState.StateKind).Name, "Final") == 0)
                {
                    UMLFin = new FinalState(EcoSpace);
                    UMLFin.id = RoseState.GetUniqueID();
                    AddToCache(UMLFin);
                    UMLFin.Name = "FinalState";
                    UMLStateMachine.Region[0].Vertex.Add(UMLFin);
                }
                else
                {
                    UMLState = new State(EcoSpace);
                    Region.Vertex.Add(UMLState);
                    ImportState(RoseState, UMLState, UMLStateMachine);
                }
            }

            // Transitions are read only after all vertices exist, because ImportTransition
            // resolves source and target through the cache.
            alltransitions = RoseStateMachine.GetAllTransitions();
            iss = new Hashtable();
            for (i = 1, count = alltransitions.Count; count >= i; i++)
            {
                transition = alltransitions.GetAt((short)i);
                // iss holds the unique ids already imported, so a transition listed more than once
                // yields a single Transition.
                if (!iss.ContainsKey(transition.GetUniqueID()))
                {
                    UMLTransition = new Transition(EcoSpace);
                    Region.Transition.Add(UMLTransition);
                    // The machine's owner class is passed so that trigger actions can be matched
                    // to, or added as, methods of that class.
                    ImportTransition(transition, UMLTransition, UMLStateMachine.Owner);
                    iss[transition.GetUniqueID()] = transition;
                }
            }
        }

        /// <summary>
        /// Copies name, id and stereotype, then maps entry and exit actions and recurses into
        /// substates. All substates go into one nested region that is created only when there are
        /// substates.
        /// </summary>
        internal void ImportState(IRoseState RoseState, State UMLState, StateMachine UMLStateMachine)
        {
            State State;
            int I;
            IRoseActionCollection Actions;
            int count = 0;
            UMLState.Name = MapName(RoseState.Name);
            UMLState.id = RoseState.GetUniqueID();
            AddToCache(UMLState);
            UMLState.Stereotype = RoseState.Stereotype;
            Actions = RoseState.GetEntryActions();
            if (Actions.Count > 0)
            {
                UMLState.Entry = new Activity(EcoSpace);
                // Only the first action's name becomes the activity body; any further entry
                // actions are not imported.
                UMLState.Entry.Body = Actions.GetAt(1).Name;
            }

            Actions = RoseState.GetExitActions();
            if (Actions.Count > 0)
            {
                UMLState.Exit = new Activity(EcoSpace);
                // As with entry actions, only the first exit action's name is kept.
                UMLState.Exit.Body = Actions.GetAt(1).Name;
            }

            if (RoseState.SubStates.Count > 0)
            {
                UMLState.Region.Add(new Region(EcoSpace));
                for (I = 1, count = RoseState.SubStates.Count; count >= I; I++)
                {
                    State = new State(EcoSpace);
                    UMLState.Region[0].Vertex.Add(State);
                    ImportState(RoseState.SubStates.GetAt((short)I), State, UMLStateMachine);
                }
            }
        }

        /// <summary>
        /// Adds each of the state's own transitions to the region that contains the state, then
        /// repeats for every substate. Substates are found through the cache, so they must have
        /// been created and cached by ImportState first.
        /// </summary>
        internal void ImportStatePass2(IRoseState RoseState, State UMLState, StateMachine UMLStateMachine)
        {
            int i;
            Transition UMLTransition;
            IRoseTransition RoseTransition;
            IRoseState RoseState2;
            State State;
            int count;
            for (i = 1, count = RoseState.Transitions.Count; count >= i; i++)
            {
                RoseTransition = RoseState.Transitions.GetAt((short)i);
                UMLTransition = new Transition(EcoSpace);
                UMLState.Container.Transition.Add(UMLTransition);
                ImportTransition(RoseTransition, UMLTransition, UMLStateMachine.Owner);
            }

            for (i = 1, count = RoseState.SubStates.Count; count >= i; i++)
            {
                RoseState2 = RoseState.SubStates.GetAt((short)i);
                if (RoseState2 != null)
                {
                    State = (State)GetVertexFromCache(RoseState2);
                    ImportStatePass2(RoseState2, State, UMLStateMachine);
                }
            }
        }

        /// <summary>
        /// Resolves source and target vertices through the cache and, when the Rose transition has
        /// a trigger action with a non-empty name, binds a MethodTrigger to a method of the owner
        /// class.
        /// </summary>
        internal void ImportTransition(IRoseTransition RoseTransition, Transition UMLTransition, Class UMLClass)
        {
            string s = null;
            Feature Feature;
            UMLTransition.id = RoseTransition.GetUniqueID();
            UMLTransition.Source = GetVertexFromCache(RoseTransition.GetSourceState());
            UMLTransition.Target = GetVertexFromCache(RoseTransition.GetTargetState());
            if (RoseTransition.GetTriggerAction() != null)
            {
                s = ((IRoseAction)RoseTransition.GetTriggerAction()).Name;
                if (SysUtils.CompareStr(s, "") != 0)
                {
                    MethodTrigger MethodTrigger = new MethodTrigger(EcoSpace);
                    // Methods are matched against the raw action name, case-sensitively. If
                    // several features match, the last one wins.
                    foreach (var item in UMLClass.Feature)
                    {
                        Feature = item as Feature;
                        if (Feature is Method && SysUtils.CompareStr(Feature.Name, s) == 0)
                        {
                            MethodTrigger.Method = (Method)Feature;
                        }
                    }

                    // When no method matches, a public method named from the action is added to
                    // the class.
                    if (MethodTrigger.Method == null)
                    {
                        MethodTrigger.Method = new Method(EcoSpace);
                        MethodTrigger.Method.Name = MapName(s);
                        MethodTrigger.Method.Visibility = VisibilityKind.Public;
                        UMLClass.Feature.Add(MethodTrigger.Method);
                    }

                    // The tag is set on the method whether it was found or newly created.
                    MethodTrigger.Method.SetTaggedValue(Eco.UmlRt.EcoTaggedValues.IsTrigger.Tag, "True");
                    UMLTransition.Trigger = MethodTrigger;
                }
            }
        }

        /// <summary>
        /// Copies Rose documentation into the "Rose.Documentation" tagged value, only when
        /// ImportDoc is set and the text is neither null nor empty.
        /// </summary>
        internal void ImportDocumentation(IRoseItem RoseItem, ModelElement UMLModelElement)
        {
            string s;
            if (ImportDoc)
            {
                s = RoseItem.Documentation;
                if (s != null && s != "")
                {
                    UMLModelElement.SetTaggedValue("Rose.Documentation", s);
                }
            }
        }

        internal void ImportSuperClass(IRoseClass RoseClass, Class UMLClass)
        {
            // Only single inheritance is supported. No superclass leaves Superclass unset, one is
            // resolved through the cache, and more than one throws with the class name.
            switch (RoseClass.GetSuperclasses().Count)
            {
                case 0:
                    break;

                case 1:
                    // The lookup yields null when the superclass was not imported, for example
                    // when its package was filtered out.
                    UMLClass.Superclass = GetClassFromCache(((IRoseClass)RoseClass.GetSuperclasses().GetAt(1)).GetUniqueID());
                    break;

                default:
                    throw new Exception(SysUtils.Format("Class %s has multiple super classes", new object[] { UMLClass.Name }));

            }
        }

        /// <summary>
        /// Copies the package's details, creates and imports every class, then recurses into each
        /// subcategory that IncludePackage accepts. It is also called with the Rose root category
        /// and the model's root package.
        /// </summary>
        internal void ImportPackagePass1(IRoseCategory RosePackage, Package UMLPackage)
        {
            int i;
            IRoseClass RoseClass;
            Class UMLClass;
            IRoseCategory RosePackage1;
            Package UMLPackage1;
            IRoseItem RoseItem;
            int count;
            RoseItem = (IRoseItem)RosePackage;
            UMLPackage.Name = MapName(RoseItem.Name);
            UMLPackage.id = RosePackage.GetUniqueID();
            AddToCache(UMLPackage);
            ImportTaggedValues(RoseItem, UMLPackage);
            ImportDocumentation(RoseItem, UMLPackage);
            UMLPackage.Stereotype = RoseItem.Stereotype;
            ImportConstraints(RoseItem, UMLPackage);
            for (i = 1, count = RosePackage.Classes.Count; count >= i; i++)
            {
                RoseClass = RosePackage.Classes.GetAt((short)i);
                UMLClass = new Class(EcoSpace);
                UMLClass.Package_ = UMLPackage;
                ImportClass(RoseClass, UMLClass);
                // One of the three progress steps per class that CountClassesAndAssocs budgets.
                Stepit();
                Log("Imported class " + UMLClass.Name);
            }

            for (i = 1, count = RosePackage.Categories.Count; count >= i; i++)
            {
                RosePackage1 = RosePackage.Categories.GetAt((short)i);
                // The LogicalPackages filter applies to subcategories at every depth, but never to
                // the root category.
                if (IncludePackage(RosePackage1))
                {
                    UMLPackage1 = new Package(EcoSpace);
                    UMLPackage1.PluralSuffix = PluralSuffix;
                    UMLPackage1.Package_ = UMLPackage;
                    ImportPackagePass1(RosePackage1, UMLPackage1);
                }
                else
                {
                    Log("Skipping package " + RosePackage1.Name);
                }
            }
        }

        /// <summary>
        /// Links superclasses, imports the package's associations, then recurses into subpackages
        /// found in the cache. Packages skipped in pass 1 are therefore skipped here too.
        /// </summary>
        internal void ImportPackagePass2(IRoseCategory RosePackage, Package UMLPackage)
        {
            int i = 0;
            IRoseClass RoseClass;
            Class UMLClass;
            IRoseAssociation RoseAssociation;
            Association UMLAssociation;
            IRoseCategory RosePackage1;
            Package UMLPackage1;
            Class classA;
            Class classB;
            Hashtable ii;
            int count;
            for (i = 1, count = RosePackage.Classes.Count; count >= i; i++)
            {
                RoseClass = RosePackage.Classes.GetAt((short)i);
                UMLClass = GetClassFromCache(RoseClass.GetUniqueID());
                if (UMLClass != null)
                {
                    ImportSuperClass(RoseClass, UMLClass);
                }

                // The second progress step for each class.
                Stepit();
                Log("Imported class " + UMLClass.Name);
            }

            // ii holds the ids of associations imported from this package, so an association
            // listed twice is imported once.
            ii = new Hashtable();
            for (i = 1, count = RosePackage.Associations.Count; count >= i; i++)
            {
                // Each association takes one step, even when it is skipped, which matches the
                // count in CountClassesAndAssocs.
                Stepit();
                RoseAssociation = RosePackage.Associations.GetAt((short)i);
                classA = null;
                classB = null;
                // A role with no class is logged and the association is skipped here, before
                // IgnoreBrokenAssociations is ever consulted.
                if (((IRoseRole)RoseAssociation.Role1).Class != null)
                {
                    classA = GetClassFromCache(((IRoseClass)((IRoseRole)RoseAssociation.Role1).Class).GetUniqueID());
                }
                else
                {
                    Log("Warning: Association \"" + RoseAssociation.Name + "\" [" + RoseAssociation.GetUniqueID() + "] has no class for role1");
                    continue;
                }

                if (((IRoseRole)RoseAssociation.Role2).Class != null)
                {
                    classB = GetClassFromCache(((IRoseClass)((IRoseRole)RoseAssociation.Role2).Class).GetUniqueID());
                }
                else
                {
                    Log("Warning: Association \"" + RoseAssociation.Name + "\" [" + RoseAssociation.GetUniqueID() + "] has no class for role2");
                    continue;
                }

                // A participant class can be missing from the cache when it belongs to a package
                // that was not imported.
                if (classA == null || classB == null)
                {
                    Log("Skipping association " + RoseAssociation.Name + " [" + ((IRoseClass)((IRoseRole)RoseAssociation.Role1).Class).Name + "." + ((IRoseRole)RoseAssociation.Role2).Name + " - " + ((IRoseClass)((IRoseRole)RoseAssociation.Role2).Class).Name + "." + ((IRoseRole)RoseAssociation.Role1).Name + "]");
                }
                else if (!ii.ContainsKey(RoseAssociation.GetUniqueID()))
                {
                    UMLAssociation = new Association(EcoSpace);
                    UMLAssociation.Package_ = UMLPackage;
                    // Only associations kept by ImportAssociation are recorded in ii; a rejected
                    // one has already been deleted.
                    if (ImportAssociation(RoseAssociation, UMLAssociation))
                    {
                        ii[RoseAssociation.GetUniqueID()] = RoseAssociation;
                        // Logged in the form "ClassA.endName - ClassB.endName", each class paired
                        // with the role name at the far end.
                        Log("Imported association " + UMLAssociation.Name + " [" + UMLAssociation.AssociationEnd[0].Participant.Name + "." + UMLAssociation.AssociationEnd[1].RuntimeName + " - " + UMLAssociation.AssociationEnd[1].Participant.Name + "." + UMLAssociation.AssociationEnd[0].RuntimeName + "]");
                    }
                }
            }

            for (i = 1, count = RosePackage.Categories.Count; count >= i; i++)
            {
                RosePackage1 = RosePackage.Categories.GetAt((short)i);
                UMLPackage1 = GetPackageFromCache(RosePackage1.GetUniqueID());
                if (UMLPackage1 != null)
                {
                    ImportPackagePass2(RosePackage1, UMLPackage1);
                }
            }
        }

        /// <summary>
        /// For every cached class with a Rose state machine, adds one StateMachine and fills it.
        /// Then it recurses into cached subpackages, as pass 2 does.
        /// </summary>
        internal void ImportPackagePass3(IRoseCategory RosePackage, Package UMLPackage)
        {
            Class UMLClass;
            int i;
            IRoseCategory RosePackage1;
            Package UMLPackage1;
            IRoseClass RoseClass;
            int count;
            for (i = 1, count = RosePackage.Classes.Count; count >= i; i++)
            {
                RoseClass = RosePackage.Classes.GetAt((short)i);
                UMLClass = GetClassFromCache(RoseClass.GetUniqueID());
                if (UMLClass != null && RoseClass.StateMachine != null)
                {
                    UMLClass.StateMachine.Add(new StateMachine(EcoSpace));
                    ImportStateMachine(RoseClass.StateMachine, UMLClass.StateMachine[0]);
                }

                // The third and last progress step for each class.
                Stepit();
                Log("Imported class " + UMLClass.Name);
            }

            for (i = 1, count = RosePackage.Categories.Count; count >= i; i++)
            {
                RosePackage1 = RosePackage.Categories.GetAt((short)i);
                UMLPackage1 = GetPackageFromCache(RosePackage1.GetUniqueID());
                if (UMLPackage1 != null)
                {
                    ImportPackagePass3(RosePackage1, UMLPackage1);
                }
            }
        }

        /// <summary>
        /// Copies the operation's details and parameters. A return parameter, named "return" and
        /// typed from the return type string, is created only when the Rose return type is
        /// non-empty.
        /// </summary>
        internal void ImportOperation(IRoseOperation RoseOperation, Method UMLMethod)
        {
            IRoseItem RoseItem;
            RoseItem = (IRoseItem)RoseOperation;
            UMLMethod.Name = MapName(RoseOperation.Name);
            UMLMethod.id = RoseOperation.GetUniqueID();
            AddToCache(UMLMethod);
            ImportTaggedValues(RoseItem, UMLMethod);
            ImportDocumentation(RoseItem, UMLMethod);
            UMLMethod.Stereotype = RoseOperation.Stereotype;
            UMLMethod.Visibility = RoseExportControlToVisibility(RoseOperation.ExportControl);
            ImportConstraints(RoseItem, UMLMethod);
            ImportSignature(RoseOperation, UMLMethod);
            if (SysUtils.CompareStr(RoseOperation.ReturnType, "") != 0)
            {
                UMLMethod.ReturnParameter = new Parameter(EcoSpace);
                UMLMethod.ReturnParameter.Name = "return";
                UMLMethod.ReturnParameter.Kind = ParameterDirectionKind.Return;
                UMLMethod.ReturnParameter.SetParameterType(RoseOperation.ReturnType);
            }
        }

        /// <summary>
        /// Fills one association end from RoseRole. OtherRole is read only to decide the
        /// aggregation kind.
        /// </summary>
        internal void ImportRole(IRoseRole RoseRole, IRoseRole OtherRole, AssociationEnd UMLAssociationEnd)
        {
            int i;
            IRoseItem RoseItem;
            int count;
            RoseItem = (IRoseItem)RoseRole;
            UMLAssociationEnd.Name = MapName(RoseRole.Name);
            UMLAssociationEnd.id = RoseRole.GetUniqueID();
            AddToCache(UMLAssociationEnd);
            ImportTaggedValues(RoseItem, UMLAssociationEnd);
            ImportDocumentation(RoseItem, UMLAssociationEnd);
            if (RoseRole.Class != null)
            {
                UMLAssociationEnd.Participant = GetClassFromCache(((IRoseClass)RoseRole.Class).GetUniqueID());
            }

            UMLAssociationEnd.IsNavigable = RoseRole.Navigable;
            ImportConstraints(RoseItem, UMLAssociationEnd);
            // Aggregation depends on both roles; see GetContainment.
            UMLAssociationEnd.Aggregation = GetContainment(RoseRole, OtherRole);
            UMLAssociationEnd.Visibility = RoseExportControlToVisibility(RoseRole.ExportControl);
            UMLAssociationEnd.Multiplicity = RoseRole.Cardinality;
            // An empty or null cardinality falls back to a default chosen by navigability. For
            // example, a navigable end with no cardinality gets DefaultMultiplicity.
            if (SysUtils.CompareStr(UMLAssociationEnd.Multiplicity, "") == 0 || SysUtils.CompareStr(UMLAssociationEnd.Multiplicity, null) == 0)
            {
                if (UMLAssociationEnd.IsNavigable)
                {
                    UMLAssociationEnd.Multiplicity = DefaultMultiplicity;
                }
                else
                {
                    UMLAssociationEnd.Multiplicity = DefaultMultiplicityForNonNavigable;
                }
            }

            // Each Rose key attribute on the role is passed to ImportQualifier.
            for (i = 1, count = RoseRole.Keys.Count; count >= i; i++)
            {
                ImportQualifier(RoseRole.Keys.GetAt((short)i), UMLAssociationEnd);
            }
        }

        internal void ImportQualifier(IRoseAttribute RoseAttribute, AssociationEnd UMLAssociationEnd)
        {
        }

        /// <summary>
        /// Creates one Parameter per Rose parameter and reads a direction keyword from the
        /// parameter name. "var" gives InOut, "out" gives Out, "const" leaves Kind unassigned, and
        /// anything else gives In; the keyword and its trailing space are removed from the name.
        /// </summary>
        internal void ImportSignature(IRoseOperation RoseOperation, Method UMLMethod)
        {
            int i;
            IRoseParameter RoseParameter;
            Parameter UMLParameter;
            string p;
            int count;
            for (i = 1, count = RoseOperation.Parameters.Count; count >= i; i++)
            {
                RoseParameter = RoseOperation.Parameters.GetAt((short)i);
                UMLParameter = new Parameter(EcoSpace);
                UMLMethod.Parameter.Add(UMLParameter);
                p = RoseParameter.Name;
                // Pos returns a 1-based position, or 0 when absent. The search runs on an
                // uppercased copy, but the deletion uses the same position in the original string.
                // For example, "Var Count" matches at 1, and deleting 4 characters leaves "Count".
                if (Elrevia.Delphi.Units.System.Pos("VAR ", SysUtils.UpperCase(p)) > 0)
                {
                    UMLParameter.Kind = ParameterDirectionKind.InOut;
                    Elrevia.Delphi.Units.System.Delete(ref p, Elrevia.Delphi.Units.System.Pos("VAR ", SysUtils.UpperCase(p)), 4);
                }
                else if (Elrevia.Delphi.Units.System.Pos("OUT ", SysUtils.UpperCase(p)) > 0)
                {
                    UMLParameter.Kind = ParameterDirectionKind.Out;
                    Elrevia.Delphi.Units.System.Delete(ref p, Elrevia.Delphi.Units.System.Pos("OUT ", SysUtils.UpperCase(p)), 4);
                }
                else if (Elrevia.Delphi.Units.System.Pos("CONST ", SysUtils.UpperCase(p)) > 0)
                {
                    // The keyword "CONST " is 6 characters long, so 6 are removed.
                    Elrevia.Delphi.Units.System.Delete(ref p, Elrevia.Delphi.Units.System.Pos("CONST ", SysUtils.UpperCase(p)), 6);
                }
                else
                {
                    UMLParameter.Kind = ParameterDirectionKind.In;
                }

                // The name is mapped only after the keyword has been removed.
                UMLParameter.Name = MapName(p);
                ImportTaggedValues((IRoseItem)RoseParameter, UMLParameter);
                ImportDocumentation((IRoseItem)RoseParameter, UMLParameter);
                UMLParameter.Stereotype = RoseParameter.Stereotype;
                UMLParameter.SetParameterType(RoseParameter.Type);
            }
        }

        internal void ImportConstraints(IRoseItem RoseItem, ModelElement UMLElement)
        {
        }

        internal void SetLogicalPackages(TStrings Value)
        {
            fLogicalPackages.Assign(Value);
        }

        internal void SetAdditionalTools(TStrings Value)
        {
            AdditionalTools.Assign(Value);
        }

        /// <summary>
        /// Applies tagged values from three sources in order: the default property set for the
        /// element's metaclass, then every tool in AdditionalTools, then every registered importer.
        /// The time spent is added to TaggedValuesTime.
        /// </summary>
        internal void ImportTaggedValues(IRoseItem RoseItem, ModelElement UMLElement, bool force = false)
        {
            DateTime t;
            TStringsEnumerator tools;
            IEnumerator e;
            ITaggedValueImporter Importer;
            string s;
            t = DateTime.Now;
            // The default set is chosen by the element's Eco metaclass name, so classes,
            // attributes, roles and other elements each get their own defaults.
            TRosePropertySupport.ImportDefaultedTaggedValues(TRosePropertySupport.MetaClass.Instance, RoseItem, UMLElement, Eco.UmlRt.Impl.DefaultTaggedValues.GetDefaultForUmlClassName(UMLElement.AsIObject().UmlClass.Name), "EcoStdUML", false, force);
            tools = AdditionalTools.GetEnumerator();
            try
            {
                while (tools.MoveNext())
                {
                    s = tools.Current;
                    ImportTaggedValuesForTool(RoseItem, UMLElement, s);
                }
            }
            finally
            {
                (tools as IDisposable)?.Dispose();
                tools = null;
            }

            // Each importer receives the same force flag as the default import.
            e = fTaggedValueImporters.GetEnumerator();
            try
            {
                while (e.MoveNext())
                {
                    Importer = e.Current as ITaggedValueImporter;
                    Importer.ImportTaggedValues(RoseItem, UMLElement, force);
                }
            }
            finally
            {
                (e as IDisposable)?.Dispose();
                e = null;
            }

            fTaggedValuesTime += DateTime.Now - t;
        }

        /// <summary>
        /// Rose export control value 0 maps to Public, 1 to Protected and 2 to Private; any other
        /// value falls back to Public.
        /// </summary>
        internal VisibilityKind RoseExportControlToVisibility(IRoseRichType ExportControl)
        {
            VisibilityKind _result;
            switch (ExportControl.Value)
            {
                case 0:
                    _result = VisibilityKind.Public;
                    break;

                case 1:
                    _result = VisibilityKind.Protected;
                    break;

                case 2:
                    _result = VisibilityKind.Private;
                    break;

                default:
                    _result = VisibilityKind.Public;
                    break;

            }
            return _result;
        }

        internal Eco.UmlRt.AggregationKind GetContainment(IRoseRole RoseRole, IRoseRole OtherRole)
        {
            Eco.UmlRt.AggregationKind _result = Eco.UmlRt.AggregationKind.None;
            /*The AggregationKind used by UML is stored on the opposite role since this holds the containment*/
            if (OtherRole.Aggregate)
            {
                // Reached only when the opposite role is an aggregate. Containment value 1 gives
                // Composite, 0 and 2 give Aggregate, and any other value keeps None.
                switch (RoseRole.Containment.Value)
                {
                    case 0:
                        _result = Eco.UmlRt.AggregationKind.Aggregate;
                        break;

                    case 1:
                        _result = Eco.UmlRt.AggregationKind.Composite;
                        break;

                    case 2:
                        _result = Eco.UmlRt.AggregationKind.Aggregate;
                        break;

                }
            }

            return _result;
        }

        /// <summary>
        /// Attaches to a running Rose application registered as "Rose.Application", or starts a new
        /// one and makes it visible. Any failure is rethrown as an Exception whose message starts
        /// with a fixed prefix.
        /// </summary>
        internal static IRoseApplication GetApplication()
        {
            IRoseApplication _result;
            object rap;
            try
            {
                try
                {
                    // GetActiveObject throws a COMException when no such instance is running; that
                    // case falls through to creating one.
                    rap = Marshal.GetActiveObject("Rose.Application");
                }
                catch (COMException)
                {
                    rap = null;
                }
                catch (NotImplementedException)
                {
                    // A runtime without the running object table (mono) finds no active server either.
                    rap = null;
                }

                // A null object from the catch blocks casts to null, which selects the launch path
                // below.
                _result = (IRoseApplication)rap;
                if (_result == null)
                {
                    _result = new RoseApplicationClass();
                    _result.Visible = true;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Failed to launch Rational Rose: " + e.Message);
            }
            return _result;
        }

        /// <summary>
        /// Copies every property of the named tool's property set onto the element. For example,
        /// property "Y" of tool "X" becomes tagged value "X.Y".
        /// </summary>
        internal void ImportTaggedValuesForTool(IRoseItem RoseItem, ModelElement UMLElement, string Tool)
        {
            int i;
            IRoseProperty RoseProperty;
            IRosePropertyCollection Properties;
            int count;
            Properties = RoseItem.GetToolProperties(Tool);
            for (i = 1, count = Properties.Count; count >= i; i++)
            {
                RoseProperty = Properties.GetAt((short)i);
                UMLElement.SetTaggedValue(Tool + "." + RoseProperty.Name, RoseProperty.Value);
            }
        }

        /// <summary>
        /// An empty LogicalPackages list accepts every category. Otherwise a category is accepted
        /// only if its name is found in the list.
        /// </summary>
        internal bool IncludePackage(IRoseCategory p)
        {
            bool _result;
            _result = !((LogicalPackages.Count > 0) && (LogicalPackages.IndexOf(p.Name) == -1));
            return _result;
        }

        internal IRoseModel RoseModel
        {
            get
            {
                return fRoseModel;
            }
        }

        internal TStrings GetLogicalPackages()
        {
            TStrings _result;
            _result = fLogicalPackages;
            return _result;
        }

        /// <summary>
        /// Returns null for an unknown id. The cast throws if that id was cached for an element
        /// that is not a Class.
        /// </summary>
        internal Class GetClassFromCache(string id)
        {
            Class _result;
            _result = (Class)fCache[id];
            return _result;
        }

        /// <summary>
        /// Keyed by the state's unique id; returns null when the state was never cached.
        /// </summary>
        internal Vertex GetVertexFromCache(IRoseState RoseState)
        {
            Vertex _result;
            _result = (Vertex)fCache[RoseState.GetUniqueID()];
            return _result;
        }

        internal Package GetPackageFromCache(string UniqueId)
        {
            Package _result;
            _result = (Package)fCache[UniqueId];
            return _result;
        }

        /// <summary>
        /// The key is the element's "id" property, so callers set id first. A second element with
        /// the same id replaces the first one.
        /// </summary>
        internal void AddToCache(ModelElement me)
        {
            fCache[me.AsIObject().Properties["id"].AsObject] = me;
        }

        /// <summary>
        /// Sizes the progress bar as three steps per class, one per pass, plus one per association,
        /// counted over the accepted packages. For example, 4 classes and 2 associations give 14.
        /// </summary>
        internal int CountClassesAndAssocs(IRoseCategory RosePackage)
        {
            int _result;
            int i;
            _result = RosePackage.Classes.Count * 3 + RosePackage.Associations.Count;
            {
                int count;
                for (i = 1, count = RosePackage.Categories.Count; count >= i; i++)
                {
                    if (IncludePackage(RosePackage.Categories.GetAt((short)i)))
                    {
                        _result += CountClassesAndAssocs(RosePackage.Categories.GetAt((short)i));
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Does nothing when no progress bar is assigned. Refresh repaints the bar immediately
        /// during the long-running import.
        /// </summary>
        internal void Stepit()
        {
            if (ProgressBar != null)
            {
                ProgressBar.PerformStep();
                ProgressBar.Refresh();
            }
        }

        /// <summary>
        /// Appends the message and selects it so the list scrolls to the newest line. DoEvents
        /// pumps the message queue even when no list is assigned, which keeps the UI responsive.
        /// </summary>
        internal void Log(string msg)
        {
            if (fLog != null)
            {
                fLog.Items.Add(msg);
                fLog.SelectedIndex = fLog.Items.Count - 1;
                fLog.Refresh();
            }

            Application.DoEvents();
        }

        /// <summary>
        /// All Rose names pass through this method, so the identifier mode in fSqlDatabaseConfig
        /// affects every imported name.
        /// </summary>
        internal string MapName(string name)
        {
            string _result;
            _result = Common.ExpandName(name, "", int.MaxValue, fSqlDatabaseConfig, "");
            return _result;
        }

        /// <summary>
        /// An empty name gives null. Otherwise the cache is checked before TypeDictionary, and only
        /// non-null results are cached.
        /// </summary>
        internal Classifier GetDataType(string name)
        {
            Classifier _result;
            if (SysUtils.CompareStr(name, "") == 0)
            {
                _result = null;
            }
            else if (fDataTypeCache.ContainsKey(name))
            {
                _result = (Classifier)fDataTypeCache[name];
            }
            else
            {
                _result = TypeDictionary.LookupDatatype(name, EcoSpace);
                if (_result != null)
                {
                    fDataTypeCache[name] = _result;
                }
            }
            return _result;
        }

        protected internal EcoModelLayerSpace EcoSpace
        {
            get
            {
                return fEcoSpace;
            }
        }

        /// <summary>
        /// Sets the defaults: classes persistent, broken and use-case associations ignored.
        /// ImportDoc and IncludeSubPackages start false, and the name and multiplicity strings
        /// start null.
        /// </summary>
        public TEcoRoseLink()
        {
            fCache = new Hashtable();
            fAdditionalTools = new TStringList();
            fLogicalPackages = new TStringList();
            fMakeClassesPersistent = true;
            fIgnoreBrokenAssociations = true;
            fIgnoreUseCaseAssociations = true;
            fTaggedValueImporters = new ArrayList();
            fSqlDatabaseConfig = new SqlDatabaseConfig();
            fDataTypeCache = new Hashtable();
        }

        /// <summary>
        /// Entry point that runs the whole import into the given space. It returns true on
        /// completion; every failure is reported by an exception instead of a false result.
        /// </summary>
        public bool ImportModel(EcoModelLayerSpace EcoSpace)
        {
            bool _result;
            Package Model;
            IRoseItem RoseItem;
            DateTime startTime;
            startTime = DateTime.Now;
            // Both caches are cleared so that ids and types from a previous import cannot leak
            // into this one.
            fCache.Clear();
            fDataTypeCache.Clear();
            if (EcoSpace == null)
            {
                throw new Exception(SysUtils.Format("%s.ImportModel: Must have an UMLModel to import to.", new object[] { GetType().Name }));
            }
            else
            {
                fEcoSpace = EcoSpace;
            }

            // Opens or reuses the Rose model and fails early when the file name is missing or a
            // controlled unit is not loaded.
            EnsureModel();
            RoseItem = (IRoseItem)RoseModel;
            // The root package stands for the whole model. Pass 1 names it after the Rose root
            // category.
            Model = new Package(EcoSpace);
            Model.PluralSuffix = PluralSuffix;
            ImportDocumentation(RoseItem, Model);
            if (ProgressBar != null)
            {
                // The maximum must be computed with the same package filter that the passes use,
                // so the steps reach the end of the bar exactly.
                ProgressBar.Maximum = CountClassesAndAssocs(RoseModel.RootCategory);
                ProgressBar.Value = 0;
                ProgressBar.Step = 1;
            }

            Log("=== Pass 1 ===");
            ImportPackagePass1(RoseModel.RootCategory, Model);
            // Model-level tagged values are applied after pass 1, with force set; this is the only
            // call that sets force.
            ImportTaggedValues(RoseItem, Model, true);
            Log("=== Pass 2 ===");
            // Passes 2 and 3 resolve classes and packages through the cache that pass 1 filled, so
            // they must run after it and in this order.
            ImportPackagePass2(RoseModel.RootCategory, Model);
            Log("=== Pass 3 ===");
            ImportPackagePass3(RoseModel.RootCategory, Model);
            /*We dont want any caching of this model when running the same importer again*/
            fRoseModel = null;
            fTotalTime = DateTime.Now - startTime;
            _result = true;
            return _result;
        }

        public void AddTaggedValueImporter(ITaggedValueImporter importer)
        {
            // Importers run in the order they were added, and they stay registered for every later
            // import.
            fTaggedValueImporters.Add(importer);
        }

        [Browsable(true)]
        public bool AllowUnicodeNames
        {
            get
            {
                bool _result;
                // True only in AllowUnicodeNames mode; any other mode reads as false.
                _result = fSqlDatabaseConfig.IdentifierCharacterMode == IdentifierCharacterMode.AllowUnicodeNames;
                return _result;
            }

            set
            {
                if (value)
                {
                    fSqlDatabaseConfig.IdentifierCharacterMode = IdentifierCharacterMode.AllowUnicodeNames;
                }
                else
                {
                    // Turning the option off always selects FilterNames, whatever mode was set
                    // before.
                    fSqlDatabaseConfig.IdentifierCharacterMode = IdentifierCharacterMode.FilterNames;
                }
            }
        }

        /// <summary>
        /// Returns the sorted names of the top-level categories. It calls EnsureModel and, unlike
        /// ImportModel, leaves RoseModel set afterwards.
        /// </summary>
        public TStrings PackageNames()
        {
            TStrings _result;
            int i;
            IRoseCategory RosePackage;
            _result = new TStringList();
            EnsureModel();
            {
                int count;
                for (i = 1, count = ((IRoseCategory)RoseModel.RootCategory).Categories.Count; count >= i; i++)
                {
                    RosePackage = ((IRoseCategory)RoseModel.RootCategory).Categories.GetAt((short)i);
                    _result.Add(RosePackage.Name);
                }
            }
            ((TStringList)_result).Sort();
            return _result;
        }

        [Browsable(true)]
        public string FileName
        {
            get
            {
                return fFileName;
            }

            set
            {
                fFileName = value;
            }
        }

        [Browsable(true)]
        public bool IncludeSubPackages
        {
            get
            {
                return fIncludeSubPackages;
            }

            set
            {
                fIncludeSubPackages = value;
            }
        }

        [Browsable(true)]
        public TStrings LogicalPackages
        {
            get
            {
                TStrings _result;
                _result = GetLogicalPackages();
                return _result;
            }

            set
            {
                // Routed through SetLogicalPackages, which calls Assign on the list the
                // constructor created rather than replacing the field.
                SetLogicalPackages(value);
            }
        }

        [Browsable(true)]
        public TStrings AdditionalTools
        {
            get
            {
                TStrings _result;
                _result = fAdditionalTools;
                return _result;
            }

            set
            {
                // Routed through SetAdditionalTools, which calls Assign on the existing list
                // rather than replacing the field.
                SetAdditionalTools(value);
            }
        }

        [Browsable(true)]
        public bool MakeClassesPersistent
        {
            get
            {
                return fMakeClassesPersistent;
            }

            set
            {
                // When true, every imported class is tagged persistent, whatever its Rose
                // persistence flag says.
                fMakeClassesPersistent = value;
            }
        }

        [Browsable(true)]
        public bool IgnoreBrokenAssociations
        {
            get
            {
                return fIgnoreBrokenAssociations;
            }

            set
            {
                // When true, ImportAssociation deletes an association if either role has no class.
                fIgnoreBrokenAssociations = value;
            }
        }

        [Browsable(true)]
        public bool IgnoreUseCaseAssociations
        {
            get
            {
                return fIgnoreUseCaseAssociations;
            }

            set
            {
                // When true, ImportAssociation deletes an association if either role is attached
                // to a use case.
                fIgnoreUseCaseAssociations = value;
            }
        }

        [Browsable(true)]
        public bool ImportDoc
        {
            get
            {
                return fImportDoc;
            }

            set
            {
                // When false, ImportDocumentation copies no Rose documentation.
                fImportDoc = value;
            }
        }

        [Browsable(true)]
        public string PluralSuffix
        {
            get
            {
                return fPluralSuffix;
            }

            set
            {
                fPluralSuffix = value;
            }
        }

        [Browsable(true)]
        public string ClassNamePrefix
        {
            get
            {
                return fClassNamePrefix;
            }

            set
            {
                // Prepended to each class name after name mapping, not to package or feature
                // names.
                fClassNamePrefix = value;
            }
        }

        [Browsable(true)]
        public string DefaultMultiplicity
        {
            get
            {
                return fDefaultMultiplicity;
            }

            set
            {
                fDefaultMultiplicity = value;
            }
        }

        [Browsable(true)]
        public string DefaultMultiplicityForNonNavigable
        {
            get
            {
                return fDefaultMultiplicityForNonNavigable;
            }

            set
            {
                fDefaultMultiplicityForNonNavigable = value;
            }
        }

        [Browsable(true)]
        public TimeSpan TotalTime
        {
            get
            {
                // Measured from the start of ImportModel to just before it returns true.
                return fTotalTime;
            }
        }

        [Browsable(true)]
        public TimeSpan TaggedValuesTime
        {
            get
            {
                // A running sum across imports; it is never reset by ImportModel.
                return fTaggedValuesTime;
            }
        }

        [Browsable(true)]
        public ProgressBar ProgressBar
        {
            get
            {
                return fProgressBar;
            }

            set
            {
                // Optional; when null, Stepit and the progress setup in ImportModel do nothing.
                fProgressBar = value;
            }
        }

        [Browsable(true)]
        public ListBox LogList
        {
            get
            {
                return fLog;
            }

            set
            {
                // Optional; when null, Log still pumps UI messages but records nothing.
                fLog = value;
            }
        }
    }
}
