/*
 * Provides design-time support for handle components in the IDE. A lookup service resolves an
 * EcoSpace type name by asking each project in the IDE's main project group for its type
 * resolution service, and stops at the first hit. A small family of component editors adds
 * context-menu verbs: each subclass appends its verbs after the ones counted by
 * base.GetVerbCount(), and the editors also open one chosen property's editor. A modal form builds
 * a tree of the types in a type system. SelectedTypeName holds a value only after SelectNode has
 * run, from the OK button or a double-click.
 */
namespace Eco.Vcl.Design {
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;
    using Eco.Handles;
    using Eco.Handles.Design;
    using Eco.UmlRt;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.EcoSpaceTypeLookupService")]
    public class TEcoSpaceTypeLookupService : Eco.Handles.IEcoSpaceTypeLookupService {
        
        /// <summary>
        /// Walks the projects in group order and returns the first non-null type found, or null if
        /// no project resolves the name. With ProjectCount 0, stopIndex is -1, the guard fails and
        /// the loop is skipped. With 3 projects, stopIndex goes from 2 to 3 and the do/while visits
        /// I = 0, 1, 2.
        /// </summary>
        public System.Type GetEcoSpaceType(string Name) {
            int I;
            System.Type result = null;
            int stopIndex;
            stopIndex = (ElreviaIDE.ModuleServices.MainProjectGroup.ProjectCount - 1);
            I = 0;
            if ((I <= stopIndex)) {
                stopIndex++;
                do {
                    // A project that does not offer an ITypeResolutionService yields null and is
                    // skipped, so result stays null for that iteration.
                    System.ComponentModel.Design.ITypeResolutionService LTypeResolver = ((System.ComponentModel.Design.ITypeResolutionService)(((IOTAServiceProvider)(ElreviaIDE.ModuleServices.MainProjectGroup[I])).GetService(typeof(System.ComponentModel.Design.ITypeResolutionService))));
                    if ((LTypeResolver != null)) {
                        result = LTypeResolver.GetType(Name);
                    }
                    if ((result != null)) {
                        break;
                    }
                    I++;
                } while (!(I == stopIndex));
            }
            return result;
        }
    }
    
    /// <summary>
    /// Editor for element handles that offers a single context-menu verb, index 0, which builds the
    /// default columns.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.HandleComponentEditors")]
    public class TElementHandleEditor : Elrevia.Vcl.Design.TDefaultEditor {
        
        /// <summary>
        /// Delegates the work to the edited component, so the columns are created by the handle
        /// itself.
        /// </summary>
        internal void CreateDefaultColumns() {
            TElementHandle Component = (this.Component as TElementHandle);
            ((TElementHandle)(Component)).CreateDefaultColumns();
        }
        
        public override void ExecuteVerb(int Index) {
            if ((Index == 0)) {
                this.CreateDefaultColumns();
            }
        }
        
        /// <summary>
        /// Any index other than 0 returns null; subclasses answer the higher indexes themselves.
        /// </summary>
        public override string GetVerb(int Index) {
            string result = default(string);
            if ((Index == 0)) {
                result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sCreateDefaultColumns");
            }
            return result;
        }
        
        /// <summary>
        /// Subclasses add to this count, so their own verbs start at index 1.
        /// </summary>
        public override int GetVerbCount() {
            int result = 1;
            return result;
        }
        
        public TElementHandleEditor(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }
    
    /// <summary>
    /// Adds an "edit expression" verb after the inherited verbs. It is matched by the literal index
    /// 1, which lines up with base.GetVerbCount() only while the base editor exposes exactly one
    /// verb.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.HandleComponentEditors")]
    public class THandleWithExpressionEditor : TElementHandleEditor {
        
        /// <summary>
        /// Passes the IDE help service and the project's rebuild state to the OCL editor. The
        /// component is cast directly to IHasEditableExpression, so a component that does not
        /// implement it throws here.
        /// </summary>
        internal void EditExpression() {
            System.ComponentModel.Design.IHelpService helpService = ((System.ComponentModel.Design.IHelpService)(ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService))));
            OclEditorSupport.ShowEditor(helpService, ((IHasEditableExpression)(this.GetComponent())), IdeHelper.ProjectNeedsRebuild());
        }
        
        /// <summary>
        /// Called once for each property of the component. When the name matches "Expression"
        /// exactly (ordinal, case-sensitive), its editor opens and Continue is set to false to stop
        /// further properties. Other names leave Continue untouched.
        /// </summary>
        protected internal override void EditProperty([System.Runtime.InteropServices.In()] Elrevia.Vcl.Design.IProperty PropertyEditor, ref bool Continue) {
            if ((string.CompareOrdinal(PropertyEditor.GetName(), "Expression") == 0)) {
                PropertyEditor.Edit();
                Continue = false;
            }
        }
        
        /// <summary>
        /// Indexes below the inherited count go to the base editor; index 1 opens the expression
        /// editor, and any other index does nothing.
        /// </summary>
        public override void ExecuteVerb(int Index) {
            if ((Index < base.GetVerbCount())) {
                base.ExecuteVerb(Index);
            }
            else {
                if ((Index == 1)) {
                    this.EditExpression();
                }
            }
        }
        
        public override string GetVerb(int Index) {
            string result = default(string);
            if ((Index < base.GetVerbCount())) {
                result = base.GetVerb(Index);
            }
            else {
                if ((Index == 1)) {
                    result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sEditExpression");
                }
            }
            return result;
        }
        
        public override int GetVerbCount() {
            // Example: the base count is 1, so this returns 2, covering verbs 0 and 1.
            int result = (base.GetVerbCount() + 1);
            return result;
        }
        
        public THandleWithExpressionEditor(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }
    
    /// <summary>
    /// Inherits both verbs and the Expression property handling unchanged.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.HandleComponentEditors")]
    public class TExpressionHandleEditor : THandleWithExpressionEditor {
        
        public TExpressionHandleEditor(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }
    
    /// <summary>
    /// Inherits both verbs and the Expression property handling unchanged.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.HandleComponentEditors")]
    public class TOclPsHandleEditor : THandleWithExpressionEditor {
        
        public TOclPsHandleEditor(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }
    
    /// <summary>
    /// Keeps the single inherited verb, but opens the StaticValueTypeName property editor instead
    /// of Expression.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.HandleComponentEditors")]
    public class TRootHandleEditor : TElementHandleEditor {
        
        protected internal override void EditProperty([System.Runtime.InteropServices.In()] Elrevia.Vcl.Design.IProperty PropertyEditor, ref bool Continue) {
            if ((string.CompareOrdinal(PropertyEditor.GetName(), "StaticValueTypeName") == 0)) {
                PropertyEditor.Edit();
                Continue = false;
            }
        }
        
        public TRootHandleEditor(System.ComponentModel.Component AComponent, Elrevia.Vcl.Design.IDesigner ADesigner) : 
                base(AComponent, ADesigner) {
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Vcl.Design.TypeNameSelector")]
    public partial class TTypeNameSelectorForm : Elrevia.Vcl.TForm {
        
        /// <summary>
        /// Attached to every tree node by AddNode, so the change handler can always read it. Group
        /// headings are created non-selectable and type entries selectable.
        /// </summary>
        internal class TNodeData {
            
            public bool IsSelectable;
            
            public TNodeData(bool selectable) {
                this.IsSelectable = selectable;
            }
        }
        
        public Elrevia.Vcl.TTreeView TreeView1;
        
        public Elrevia.Vcl.TButton btnOk;
        
        public Elrevia.Vcl.TButton btnCancel;
        
        public Elrevia.Vcl.TImageList ImageList1;
        
        /// <summary>
        /// Stays null until SelectNode runs. It becomes an empty string when the "None" entry is
        /// chosen.
        /// </summary>
        internal string FSelectedTypeName;
        
        /// <summary>
        /// Top-level entry that lets the user choose no type at all. It is selectable and is mapped
        /// to an empty string by SelectNode.
        /// </summary>
        internal Elrevia.Vcl.TTreeNode nullNode;
        
        /// <summary>
        /// Non-selectable parent under which every group heading (classes, lists, data types) is
        /// attached.
        /// </summary>
        internal Elrevia.Vcl.TTreeNode rootNode;
        
        public void btnOkClick(object Sender) {
            this.SelectNode();
        }
        
        public void TreeView1Change(object Sender, Elrevia.Vcl.TTreeNode Node) {
            // Enables OK only while the selected node is a type entry, so group headings cannot be
            // confirmed.
            this.btnOk.Enabled = ((TTypeNameSelectorForm.TNodeData)(TreeView1.Selected.Data)).IsSelectable;
        }
        
        /// <summary>
        /// Reuses the OK button's enabled state as the test, so double-clicking a heading does
        /// nothing. Setting ModalResult closes the modal form with mrOk.
        /// </summary>
        public void TreeView1DblClick(object Sender) {
            if (this.btnOk.Enabled) {
                this.SelectNode();
                base.ModalResult = Elrevia.Vcl.TModalResult.mrOk;
            }
        }
        
        /// <summary>
        /// The "Classes" heading is added only when there is at least one class. Each class becomes
        /// a selectable leaf with image 4. The enumerator is disposed in finally if it supports
        /// IDisposable.
        /// </summary>
        internal void AddClassNodes(Eco.UmlRt.IClassCollection classes) {
            if ((classes.Count > 0)) {
                Elrevia.Vcl.TTreeNode classesNode = this.AddNode(this.rootNode, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sClasses"), false, 5);
                System.Collections.IEnumerator classEnum = classes.GetEnumerator();
                Eco.UmlRt.IClass cls;
                try {
                    while (classEnum.MoveNext()) {
                        cls = (classEnum.Current as Eco.UmlRt.IClass);
                        this.AddNode(classesNode, cls.Name, true, 4);
                    }
                }
                finally {
                    System.IDisposable disposable = (classEnum as System.IDisposable);
                    if ((disposable != null)) {
                        disposable.Dispose();
                    }
                }
            }
        }
        
        /// <summary>
        /// Unlike classes, the "Data types" heading is added even when the collection is empty.
        /// Each data type becomes a selectable leaf with image 2.
        /// </summary>
        internal void AddDataTypeNodes(Eco.UmlRt.IClassifierCollection dataTypes) {
            Elrevia.Vcl.TTreeNode dataTypesNode = this.AddNode(this.rootNode, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sDataTypes"), false, 7);
            System.Collections.IEnumerator dataTypeEnum = dataTypes.GetEnumerator();
            Eco.UmlRt.IDataType dataType;
            try {
                while (dataTypeEnum.MoveNext()) {
                    dataType = (dataTypeEnum.Current as Eco.UmlRt.IDataType);
                    this.AddNode(dataTypesNode, dataType.Name, true, 2);
                }
            }
            finally {
                System.IDisposable disposable = (dataTypeEnum as System.IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Builds a "Lists" branch with two parts. Class lists get one entry per class, named after
        /// that class's collection type. Data type lists have four subgroups (Sets, Bags,
        /// Sequences, OrderedSets). Each data type adds one entry to each subgroup, so 2 data types
        /// give 8 leaves.
        /// </summary>
        internal void AddCollectionNodes(Eco.UmlRt.IEcoTypeSystem typeSystem) {
            Elrevia.Vcl.TTreeNode classListsNode;
            Elrevia.Vcl.TTreeNode dataTypeListsNode;
            Elrevia.Vcl.TTreeNode setsNode;
            Elrevia.Vcl.TTreeNode bagsNode;
            Elrevia.Vcl.TTreeNode seqsNode;
            Elrevia.Vcl.TTreeNode orderedSetsNode;
            Elrevia.Vcl.TTreeNode listsNode = this.AddNode(this.rootNode, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sLists"), false, 1);
            classListsNode = this.AddNode(listsNode, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sClassLists"), false, 1);
            System.Collections.IEnumerator classEnum = typeSystem.AllClasses.GetEnumerator();
            Eco.UmlRt.IClass cls;
            try {
                while (classEnum.MoveNext()) {
                    cls = (classEnum.Current as Eco.UmlRt.IClass);
                    this.AddNode(classListsNode, cls.CollectionType.Name, true, 1);
                }
            }
            finally {
                System.IDisposable classDisposable = (classEnum as System.IDisposable);
                if ((classDisposable != null)) {
                    classDisposable.Dispose();
                }
            }
            dataTypeListsNode = this.AddNode(listsNode, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sDataTypeLists"), false, 3);
            setsNode = this.AddNode(dataTypeListsNode, "Sets", false, 3);
            bagsNode = this.AddNode(dataTypeListsNode, "Bags", false, 3);
            seqsNode = this.AddNode(dataTypeListsNode, "Sequences", false, 3);
            orderedSetsNode = this.AddNode(dataTypeListsNode, "OrderedSets", false, 3);
            System.Collections.IEnumerator dataTypeEnum = typeSystem.AllDatatypes.GetEnumerator();
            Eco.UmlRt.IDataType dataType;
            Eco.UmlRt.ICollectionKinds setKinds;
            try {
                while (dataTypeEnum.MoveNext()) {
                    dataType = (dataTypeEnum.Current as Eco.UmlRt.IDataType);
                    // Reads the four collection variants of this data type's collection type; each
                    // variant's Name becomes a leaf.
                    setKinds = ((Eco.UmlRt.ICollectionKinds)(dataType.CollectionType.CollectionKinds));
                    this.AddNode(setsNode, setKinds.SetType.Name, true, 3);
                    this.AddNode(bagsNode, setKinds.BagType.Name, true, 3);
                    this.AddNode(seqsNode, setKinds.SequenceType.Name, true, 3);
                    this.AddNode(orderedSetsNode, setKinds.OrderedSetType.Name, true, 3);
                }
            }
            finally {
                System.IDisposable dataTypeDisposable = (dataTypeEnum as System.IDisposable);
                if ((dataTypeDisposable != null)) {
                    dataTypeDisposable.Dispose();
                }
            }
        }
        
        /// <summary>
        /// A null parent makes a top-level node. The same image is used for both the normal and
        /// selected states, so a node's icon does not change when it is selected.
        /// </summary>
        internal Elrevia.Vcl.TTreeNode AddNode(Elrevia.Vcl.TTreeNode parent, string text, bool selectable, int image) {
            Elrevia.Vcl.TTreeNode result = TreeView1.Items.AddChildObject(parent, text, new TTypeNameSelectorForm.TNodeData(selectable));
            result.ImageIndex = image;
            result.SelectedIndex = image;
            return result;
        }
        
        /// <summary>
        /// Stores the visible text of the selected node. If that text equals the localized "None"
        /// caption, it is replaced by an empty string; a type whose name matched that caption would
        /// map the same way.
        /// </summary>
        internal void SelectNode() {
            this.FSelectedTypeName = TreeView1.Selected.Text;
            if ((string.CompareOrdinal(this.FSelectedTypeName, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sNone")) == 0)) {
                this.FSelectedTypeName = "";
            }
        }
        
        /// <summary>
        /// ReadLayout is called before any AddNode call, which uses TreeView1. The top-level order
        /// is "None" first, then the types root. Under the root, classes come first, then
        /// collections only when IncludeCollections is true, then data types.
        /// </summary>
        public TTypeNameSelectorForm(Eco.UmlRt.IEcoTypeSystem typeSystem, bool IncludeCollections) : 
                base(((System.ComponentModel.Component)(null))) {
            this.ReadLayout();
            this.nullNode = this.AddNode(null, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sNone"), true, 9);
            this.rootNode = this.AddNode(null, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Vcl.Design.Units.Consts), "Eco.Vcl.Design.Consts:sTypesInTheSystem"), false, 0);
            this.AddClassNodes(typeSystem.AllClasses);
            if (IncludeCollections) {
                this.AddCollectionNodes(typeSystem);
            }
            this.AddDataTypeNodes(typeSystem.AllDatatypes);
        }
        
        /// <summary>
        /// Read after the modal form closes. It is null if neither OK nor a double-click ran
        /// SelectNode.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string SelectedTypeName {
            get {
                string result = this.FSelectedTypeName;
                return result;
            }
        }
        
        /// <summary>
        /// Loads the layout only, so the tree stays empty and nullNode and rootNode stay null.
        /// </summary>
        public TTypeNameSelectorForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            this.ReadLayout();
        }
        
        /// <summary>
        /// Passes straight to the base constructor without calling ReadLayout or filling the tree.
        /// </summary>
        [TIdentifierAttribute("CreateNew")]
        public TTypeNameSelectorForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(((Elrevia.Vcl.__n42ae3995bb5a27f8201ec102)(0)))] Elrevia.Vcl.__n42ae3995bb5a27f8201ec102 e) : 
                base(AOwner, Dummy, e) {
        }
    }
}
